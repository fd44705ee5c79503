/*
 * Wraps a 256-byte record whose first 24 bytes hold an index string and whose later bytes are read
 * as fixed-width text slots, either 24 or 12 characters wide, both starting at offset 24. Each
 * byte becomes one character, with no trimming.
 */
using System;

namespace SBaseRec
{
    public class CSBaseRec
    {
        byte[] sbrec;
        string s;

        public CSBaseRec(byte[] sb)
        {
            // The caller's array is used directly.
            sbrec = sb;

        }

        public CSBaseRec()
        {
            sbrec = new byte[256];
            for (int i = 0; i<256; i++)
            {
                sbrec[i] = 0;
            }
        }

        public string GetIndex()
        {

            s = "";
            for (int i = 0; i < 24; i++)
            {
                s += (char)sbrec[i];
            }
            return s;
        }

        public void PutIndex(string ss)
        {
            int i;
            char[] c;
            string S=ss;
            // Padding then taking 24 characters space-fills short input and cuts long input; the
            // byte cast keeps only the low 8 bits of each character.
            S = S.PadRight(24, ' ');
            c = S.ToCharArray(0, 24);
            for (i=0; i<24; i++)
            {
                sbrec[i] = (byte)c[i];
            }
        }


        public string GetAlpha24(int n) 
        {

            int i, nLast = 8;
            // Slots 0 to 8 cover bytes 24 to 239; slot 2, for example, is bytes 72 to 95.
            if ((n > nLast) || (n < 0)) return "";
            s = "";
            for (i = 0; i < 24; i++)
            {
                  s += (char)sbrec[24+24*n + i];
            }
            return s;
        }




        public string GetAlpha12(int n)
        {

            // Slots 0 to 18 cover bytes 24 to 251, so 12-character slots 2n and 2n+1 read the same
            // bytes as 24-character slot n.
            int i, nLast = 18;

            if ((n > nLast) || (n < 0)) 
            {
                return "";
            }   

            s = "";


            for (i = 0; i < 12; i++)
            {

                s += (char)sbrec[24 + 12 * n + i];
            }


            return s;
        }
    }
}
