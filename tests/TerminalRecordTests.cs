/*
 * Checks CTerminalRec as a fixed byte image of request and response fields: values set through
 * puts are read back from a new record built on GetTerminalRecord's bytes, blank fields read as
 * zero or empty, and over-long values are cut to their field width.
 */
using System.Text;
using TerminalRecord;
using Xunit;

namespace Tests
{
    public class TerminalRecordTests
    {
        [Fact]
        public void RequestComposedWithPutsReadsBack()
        {
            CTerminalRec tr = new CTerminalRec();
            tr.PutTerminalNumber(7);
            tr.PutMessageStatus(2);
            // Only the UC type is put, yet GetMessageType is expected to read 3 as well, so this
            // put also sets the message type.
            tr.Req_PutUCType(3);
            tr.Req_PutCardUse(true);
            tr.Req_PutTransactionCode(5);
            tr.Req_PutAccountNumber("4111111111111111");
            tr.Req_PutExpirationDate("1228");
            tr.Req_PutTrack2(";4111111111111111=2812?");
            tr.Req_PutAmount("00012.34");
            tr.Req_PutAuthorizationCode("A1B2C3");
            tr.Req_PutAuthorizationType('C');
            tr.Req_PutAlternateMerchantCode("07");
            tr.Req_PutOrderNumber("ORD0001");
            tr.Req_PutEmployeeNumber("00042");
            tr.Req_PutCashOutFlag('N');
            tr.Req_PutPinPadKsn(Encoding.ASCII.GetBytes("FFFF9876543210E0"));
            // No put is used for the PIN block, so PutString writes it directly at offset 146, 16
            // wide, and Req_GetPinPadBlock must read that same span.
            tr.PutString("PINBLOCK", 146, 16);
            tr.Req_PutMoneyBack("00005.00");
            // The gratuity is placed the same way at offset 172, eight wide, and
            // Req_GetDecimalGratuityAmt is expected to parse "00002.50" to 2.50.
            tr.PutString("00002.50", 172, 8);
            tr.Req_PutZipCode("12345");
            tr.Req_PutCVV("123");
            // Each byte of 0x01020304 differs, so any change of byte order between put and get
            // would fail the check.
            tr.Req_PutTxID(0x01020304);

            // Reading through a new record built from the bytes shows every field lives in the
            // byte image, not in other state of tr.
            CTerminalRec rd = new CTerminalRec(tr.GetTerminalRecord());
            Assert.Equal(7, rd.GetTerminalNumber());
            Assert.Equal(2, rd.GetMessageStatus());
            Assert.Equal(3, rd.GetMessageType());
            Assert.Equal(3, rd.Req_GetUCType());
            Assert.True(rd.Req_GetCardUse());
            Assert.Equal(5, rd.Req_GetTransactionCode());
            Assert.Equal("4111111111111111", rd.Req_GetAccountNumber());
            // The expiry field is five wide, as the cut test shows, yet "1228" comes back without
            // fill, so getters drop the padding.
            Assert.Equal("1228", rd.Req_GetExpirationDate());
            Assert.Equal(";4111111111111111=2812?", rd.Req_GetTrack2());
            Assert.Equal("00012.34", rd.Req_GetAmount());
            Assert.Equal(12.34m, rd.Req_GetDecimalAmount());
            Assert.Equal("A1B2C3", rd.Req_GetAuthorizationCode());
            Assert.Equal('C', rd.Req_GetAuthorizationType());
            Assert.Equal("07", rd.Req_GetAlternateMerchantCode());
            Assert.Equal("ORD0001", rd.Req_GetOrderNumber());
            Assert.Equal("00042", rd.Req_GetEmployeeNumber());
            Assert.Equal('N', rd.Req_GetCashOutFlag());
            Assert.Equal("FFFF9876543210E0", rd.Req_GetPinPadKsn());
            Assert.Equal("PINBLOCK", rd.Req_GetPinPadBlock());
            Assert.Equal(5.00m, rd.Req_GetMoneyBack());
            Assert.Equal(2.50m, rd.Req_GetDecimalGratuityAmt());
            Assert.Equal("12345", rd.Req_GetZipCode());
            Assert.Equal("123", rd.Req_GetCVV());
            Assert.Equal(0x01020304, rd.Req_GetTxID());
        }

        [Fact]
        public void ResponseComposedWithPutsReadsBackFromItsBytes()
        {
            CTerminalRec trr = new CTerminalRec();
            // The UC type goes in as the number 3 but Rsp_GetUCtype returns the character '3'.
            trr.Rsp_PutUCtype(3);
            trr.Rsp_PutAuthorizationCode("AP");
            trr.Rsp_PutAuthorizationMessage("Approved");
            trr.Rsp_PutAuthorizationNumber("123456");
            trr.Rsp_PutDate("030107");
            trr.Rsp_PutTime("1235");
            trr.Rsp_PutInputType(2);
            trr.Rsp_PutCreditCardType("MC");
            trr.Rsp_PutActionCode("12");
            trr.Rsp_PutAuthResponseImage("AUTH RESPONSE IMAGE");
            trr.Rsp_PutTxID(0x01020304);

            CTerminalRec rd = new CTerminalRec(trr.GetTerminalRecord());
            Assert.Equal('3', rd.Rsp_GetUCtype());
            Assert.Equal("AP", rd.Rsp_GetAuthorizationCode());
            Assert.Equal("Approved", rd.Rsp_GetAuthorizationMessage());
            Assert.Equal("123456", rd.Rsp_GetAuthorizationNumber());
            Assert.Equal("030107", rd.Rsp_GetDate());
            Assert.Equal("1235", rd.Rsp_GetTime());
            Assert.Equal(2, rd.Rsp_GetInputType());
            Assert.Equal("MC", rd.Rsp_GetCreditCardType());
            Assert.Equal("12", rd.Rsp_GetActionCode());
            Assert.Equal("AUTH RESPONSE IMAGE", rd.Rsp_GetAuthResponseImage());
            // The TxID set by the response put is read with Req_GetTxID, so request and response
            // expect it at one position.
            Assert.Equal(0x01020304, rd.Req_GetTxID());
        }

        [Fact]
        public void BlankRecordFieldsReadAsEmpty()
        {
            // Nothing is put, so every byte is blank; numeric and decimal getters must give 0
            // rather than fail to parse, chars give '\0' and strings empty.
            CTerminalRec tr = new CTerminalRec();
            Assert.Equal(0, tr.Req_GetTransactionCode());
            Assert.Equal(0, tr.Rsp_GetInputType());
            Assert.Equal(0m, tr.Req_GetDecimalAmount());
            Assert.Equal(0m, tr.Req_GetMoneyBack());
            Assert.Equal(0m, tr.Req_GetDecimalGratuityAmt());
            Assert.Equal('\0', tr.Req_GetAuthorizationType());
            Assert.Equal('\0', tr.Req_GetCashOutFlag());
            Assert.Equal("", tr.Req_GetAccountNumber());
        }

        [Fact]
        public void AmountReadsAllNineCharacters()
        {
            CTerminalRec tr = new CTerminalRec();
            tr.Req_PutAmount("000123.45");
            Assert.Equal("000123.45", tr.Req_GetAmount());
            Assert.Equal(123.45m, tr.Req_GetDecimalAmount());
        }

        [Fact]
        public void InputTypeStoresOnlyOneAndTwo()
        {
            CTerminalRec trr = new CTerminalRec();
            trr.Rsp_PutInputType(2);
            // A put of 3 after 2 leaves the 2 in place, so 3 is not stored.
            trr.Rsp_PutInputType(3);
            Assert.Equal(2, trr.Rsp_GetInputType());
        }

        [Fact]
        public void LongerValuesAreCutToTheirField()
        {
            CTerminalRec tr = new CTerminalRec();
            tr.Req_PutTrack2("TRACK2");
            // Six characters go into the five-wide expiry field and keep 12289; the 18-byte KSN
            // keeps its first 16 bytes, while TRACK2, shorter than its field, is unchanged.
            tr.Req_PutExpirationDate("122899");
            tr.Req_PutPinPadKsn(Encoding.ASCII.GetBytes("FFFF9876543210E0ZZ"));
            Assert.Equal("12289", tr.Req_GetExpirationDate());
            Assert.Equal("TRACK2", tr.Req_GetTrack2());
            Assert.Equal("FFFF9876543210E0", tr.Req_GetPinPadKsn());
        }
    }
}
