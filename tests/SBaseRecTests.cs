/*
 * Checks CSBaseRec over a 256-byte record: a 24-character index at the start, then text read as
 * 24- or 12-byte slots, with slots past the end giving an empty string.
 */
using System.Text;
using SBaseRec;
using Xunit;

namespace Tests
{
    public class SBaseRecTests
    {
        /// <summary>
        /// Pads the index to 24 bytes so the text starts at byte 24; bytes after it stay zero.
        /// </summary>
        static byte[] Record(string index, string text)
        {
            byte[] b = new byte[256];
            Encoding.ASCII.GetBytes(index.PadRight(24) + text).CopyTo(b, 0);
            return b;
        }

        [Fact]
        public void WrappedRecordGivesIndexAndSlotsAndTakesANewIndex()
        {
            CSBaseRec r = new CSBaseRec(Record("IDX-0001", "FIRST SLOT".PadRight(24) + "SECOND"));
            Assert.Equal("IDX-0001".PadRight(24), r.GetIndex());
            Assert.Equal("FIRST SLOT".PadRight(24), r.GetAlpha24(0));
            Assert.Equal("FIRST SLOT  ", r.GetAlpha12(0));
            Assert.Equal("SECOND", r.GetAlpha24(1).TrimEnd('\0'));
            // Slot 1 of 24 and slot 2 of 12 both start at byte 48, so both give SECOND once the
            // zero fill is trimmed.
            Assert.Equal("SECOND", r.GetAlpha12(2).TrimEnd('\0'));

            r.PutIndex("NEW");
            Assert.Equal("NEW".PadRight(24), r.GetIndex());
            r.PutIndex(new string('x', 30));
            Assert.Equal(new string('x', 24), r.GetIndex());
        }

        [Fact]
        public void EachRecordKeepsItsOwnBytes()
        {
            CSBaseRec a = new CSBaseRec(Record("A", ""));
            CSBaseRec b = new CSBaseRec();
            b.PutIndex("B");
            Assert.Equal("A".PadRight(24), a.GetIndex());
            Assert.Equal("B".PadRight(24), b.GetIndex());
        }

        [Fact]
        public void SlotsOutsideTheRecordGiveEmpty()
        {
            CSBaseRec r = new CSBaseRec(new byte[256]);
            Assert.Equal("", r.GetAlpha24(-1));
            // After the index 232 bytes remain: 24-byte slot 9 would span 240 to 263 and 12-byte
            // slot 19 252 to 263, both past 256, while 12-byte slot 18 ends at 251.
            Assert.Equal("", r.GetAlpha24(9));
            Assert.Equal("", r.GetAlpha12(-1));
            Assert.Equal("", r.GetAlpha12(19));
            Assert.Equal(new string('\0', 12), r.GetAlpha12(18));
        }
    }
}
