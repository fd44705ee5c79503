/*
 * Gives named access to a 256-byte terminal record in which each field sits at a fixed offset and
 * length. Bytes 0 to 21 hold the terminal header and bytes 22 and 23 the message status. From byte
 * 24 on, the Req_ and Rsp_ methods describe two different layouts over the same bytes, so writing
 * a response field can overwrite request fields; for example, the response message at 27 covers
 * the request transaction code and account number. Text fields go through PutString and GetString,
 * while the transaction ID is kept as a little-endian integer in bytes 251 to 254.
 */
using System;
using System.Text;




namespace TerminalRecord
{
    public class CTerminalRec
    {

        /// <summary>
        /// Every accessor indexes straight into this buffer, so an array shorter than the highest
        /// offset a field uses makes that field's accessors throw IndexOutOfRangeException.
        /// </summary>
        private byte[] trec;

        public CTerminalRec(byte[] tr)
        {

            // The caller's array is used directly.
            trec = tr;

       }

        public CTerminalRec()
        {
            int i;

            trec = new byte[256];
            for (i=0; i<256; i++)
            {
                // Unset fields read back as empty strings, because GetString trims trailing
                // spaces.
                trec[i] = 32;  // Set to spaces
            }

        }

        public byte[] GetTerminalRecord()
        {
            return trec;
        }

        /// <summary>
        /// Counts bytes up to the first NUL within the field, decodes that many as ASCII and trims
        /// trailing whitespace; for example, "AP" followed by NULs gives "AP", and an all-space
        /// field gives "".
        /// </summary>
        public string GetString(int nStart, int nLength)
        {
            System.Text.Encoding encTr   = System.Text.Encoding.ASCII;
            int i;
 
            for (i = 0; i < nLength; i++)
                if (trec[nStart + i] == '\0') break;
            if (i == 0) return "";
            
            return encTr.GetString(trec, nStart, i).TrimEnd();
        }

        public void PutString(string ss, int nStart, int nLength)
        {
            if (ss == null) return;
            System.Text.Encoding encTr   = System.Text.Encoding.ASCII;
            // Padding with NULs lets GetString stop at the end of the value; GetBytes takes
            // exactly nLength characters, so longer input is cut to the field width.
            string s = ss.PadRight(nLength, '\0');
            encTr.GetBytes(s, 0, nLength, trec, nStart);
        }

        /// <summary>
        /// Byte 24 is also the request and response UC type.
        /// </summary>
        public void PutMessageType(int t)
        {
            trec[24] = (byte)t;
        }

        public int GetMessageType()
        {
        return trec[24];
        }

 
        public void PutMessageStatus(int s)
        {
            trec[22] = (byte)s;
            trec[23] = 0;
        }

        public int GetMessageStatus()
        {
            return trec[22];
        }

        public int GetTerminalNumber()
        {
            // The header starts with "21", and the terminal number follows as three digits at
            // bytes 2 to 4.
            return Int32.Parse(this.GetString(2,3));

        }

        public void PutTerminalNumber(int n)
        {
            // Space padding to 22 overwrites the whole header. A number above 999 yields more
            // digits, and only the first three are read back, so 1234 reads as 123.
            string s = "21" + n.ToString().PadLeft(3,'0');
            s = s.PadRight(22,' ');
            this.PutString(s,0,22);
        }



        ////////  The Record /////////////

        public int Req_GetTxID()
        {

            // Reads byte 254 first and shifts it up, so byte 251 ends up lowest; bytes 01 02 00 00
            // at 251 to 254 give 513.
            int i,a;
            a = 0;
            for (i = 0; i < 4; i++)
            {
                a = (a << 8) + trec[254 - i];
            }

            return a;
        }



        public void Req_PutTxID(int nID)
        {
            trec[251] = (byte)((nID & 0x000000ff) >> 0);
            trec[252] = (byte)((nID & 0x0000ff00) >> 8);
            trec[253] = (byte)((nID & 0x00ff0000) >> 16);
            // The mask 0xff000000 exceeds int.MaxValue, so it needs an unchecked cast to int.
            trec[254] = (byte)((nID & unchecked((int)0xff000000)) >> 24);
        }


        /// <summary>
        /// Function to get gratuity amount as decimal value    
        /// </summary>
        public decimal Req_GetDecimalGratuityAmt()
        {
            string sAmt = this.GetString(172, 8);
            if (sAmt == null) return 0;
            if (sAmt.Length < 3) return 0;
            // The third character from the end, the decimal separator, is dropped and the last two
            // digits are kept, so "12.50" becomes "1250" and then 12.50.
            string sAmtpr = sAmt.Substring(0, sAmt.Length - 3) + sAmt.Substring(sAmt.Length - 2, 2);
            long lAmount = long.Parse(sAmtpr);
            return lAmount / 100m;
        }

        /// <summary>
        /// Stored here as a raw byte, while Rsp_PutUCtype stores an ASCII digit in the same byte.
        /// </summary>
        public void Req_PutUCType(int n)
        {
            trec[24] = (byte)n;
        }

        public int Req_GetUCType()
        {
            return trec[24];
        }

        public void Req_PutCardUse(bool b)
        {
            if (b) trec[25] = 1;
            else trec[25] = 0;
        }

        public bool Req_GetCardUse()
        {
            // The default constructor fills the record with spaces, so an unset card-use byte
            // reads as true.
            if (trec[25] == 0) return false;
            return true;
        }

        public void Req_PutTransactionCode(int n)
        {
            // Zero-padded to three digits at bytes 27 to 29, so 5 is stored as "005"; the getter
            // returns 0 for an empty field.
            string s = n.ToString().PadLeft(3, '0');
            PutString(s, 27, 3);
        }

        public int Req_GetTransactionCode()
        {
            string s = GetString(27, 3);
            if (s.Length > 0)
                return Int32.Parse(s);
            else
                return 0;
        }

        /// <summary>
        /// Request fields follow one another: account 30–50, expiration 51–55, track 2 56–96,
        /// amount 97–105, authorization code 106–112, merchant code 113–114, order 115–121 and
        /// employee 122–126.
        /// </summary>
        public void Req_PutAccountNumber(string acctn)
        {
            PutString(acctn,30,21);
        }

        public string Req_GetAccountNumber()
        {
            return GetString(30, 21);
        }

        public void Req_PutExpirationDate(string expDate)
        {
            PutString(expDate, 51, 5);
        }

        public string Req_GetExpirationDate()
        {
            return GetString(51, 5);
        }

        public void Req_PutTrack2(string track2)
        {
            PutString(track2, 56, 41);
        }

        public string Req_GetTrack2()
        {
            return GetString(56, 41);
        }

        public void Req_PutAmount(string amount)
        {
            PutString(amount, 97, 9);
        }

        public string Req_GetAmount()
        {
            return GetString(97, 9);
        }

        /// <summary>
        /// Function to get amount as decimal value  and will be referenced the amount in terminal record  
        /// </summary>
        public decimal Req_GetDecimalAmount()
        {
            string sAmt = this.GetString(97, 9);
            if (sAmt.Length < 3) return 0;
            // A minus sign becomes a space that long.Parse skips as leading whitespace, so
            // "-12.50" yields 12.50. Fewer than three characters, including an empty field, gives
            // 0.
            string sAmount = sAmt.Replace('-', ' ');
            string sAmtpr = sAmount.Substring(0, sAmount.Length - 3) + sAmount.Substring(sAmount.Length - 2, 2);
            long lAmount = long.Parse(sAmtpr);
            return lAmount / 100m;
        }

        public void Req_PutAuthorizationCode(string AuthCode)
        {
            PutString(AuthCode, 106, 7);
        }

        public string Req_GetAuthorizationCode()
        {
            return GetString(106, 7);
        }

        public void Req_PutAlternateMerchantCode(string cd)
        {
            PutString(cd, 113, 2);
        }
        public string Req_GetAlternateMerchantCode()
        {
            return GetString(113, 2);
        }

        public void Req_PutOrderNumber(string orderNumber)
        {
            PutString(orderNumber, 115, 7);
        }

        public string Req_GetOrderNumber()
        {
            return GetString(115, 7);
        }

        public void Req_PutEmployeeNumber(string empNo)
        {
            PutString(empNo, 122, 5);
        }

        public string Req_GetEmployeeNumber()
        {
            return GetString(122, 5);
        }

        public void Req_PutAuthorizationType(char t)
        {
            string s = t.ToString();
            PutString(s, 127, 1);
        }

        public char Req_GetAuthorizationType()
        {
            string s = GetString(127, 1);
            // An empty field, whether NUL or space, comes back as '\0'.
            if (s == "") return '\0';
            return s[0];
        }

        public void Req_PutCashOutFlag(char t)
        {
            string s = new string(t, 1);
            PutString(s, 128, 1);
        }

        public char Req_GetCashOutFlag()
        {
            string s = GetString(128, 1);
            if (s == "") return '\0';
            return s[0];
        }

        public void Req_PutPinPadKsn(byte[] ppk)
        {
            // Cut at 16 bytes and NUL-padded, like PutString.
            Array.Clear(trec, 129, 16);
            Array.Copy(ppk, 0, trec, 129, Math.Min(ppk.Length, 16));
        }

        public string Req_GetPinPadKsn()
        {
            // The raw KSN bytes are read back as ASCII text, stopping at the first zero byte and
            // dropping trailing spaces.
            return GetString(129, 16);
        }

        public string Req_GetPinPadBlock()
        {
            return GetString(146, 16);
        }

        public void Req_PutMoneyBack(string money)
        {
            PutString(money, 164, 8);
        }

        /// <summary>
        /// Function to get money back as decimal value  and will be referenced the amount in terminal record  
        /// </summary>
        public decimal Req_GetMoneyBack()
        {
            string sAmt = this.GetString(164, 8);
            if (sAmt.Length < 3) return 0;
            string sAmount = sAmt.Replace('-', ' ');
            string sAmtpr = sAmount.Substring(0, sAmount.Length - 3) + sAmount.Substring(sAmount.Length - 2, 2);
            long lAmount = long.Parse(sAmtpr);
            return lAmount / 100m;
        }

        public string Req_GetZipCode()
        {
            return GetString(180, 9);
        }

        public void Req_PutZipCode(string sZipCode)
        {
            PutString(sZipCode, 180, 9);
        }

        public string Req_GetCVV()
        {
            return GetString(189, 6);
        }

        public void Req_PutCVV(string sCVV)
        {
            PutString(sCVV, 189, 6);
        }
        ////////////////  Res Position //////////////////////////////

        public void Rsp_PutUCtype(int uctype)
        {
            // Stores the ASCII digit, so 1 becomes byte 49; Rsp_GetUCtype returns that raw byte,
            // 49, not 1.
            trec[24] = (byte)(48 + uctype);
        }

        public int Rsp_GetUCtype()
        {
            return trec[24];
        }

        /// <summary>
        /// The response layout is: code 25–26, message 27–56, number 57–62, date 63–68, time 69–72,
        /// input type 73, card type 74–75, action code 76–78 and image 79–198.
        /// </summary>
        public void Rsp_PutAuthorizationCode(string s)
        {
            PutString(s, 25, 2);
        }

        public string Rsp_GetAuthorizationCode()
        {
            return GetString(25, 2);
        }

        public void Rsp_PutAuthorizationMessage(string s)
        {
            PutString(s, 27, 30);
        }

        public string Rsp_GetAuthorizationMessage()
        {
            return GetString(27, 30);
        }

        public void Rsp_PutAuthorizationNumber(string s)
        {
            PutString(s, 57, 6);
        }

        public string Rsp_GetAuthorizationNumber()
        {
            return GetString(57, 6);
        }

        public void Rsp_PutDate(string s)
        {
            PutString(s, 63, 6);
        }

        public string Rsp_GetDate()
        {
            return GetString(63, 6);
        }

        public void Rsp_PutTime(string s)
        {
            PutString(s, 69, 4);
        }

        public string Rsp_GetTime()
        {
            return GetString(69, 4);
        }

        public void Rsp_PutInputType(int n)
        {

            switch (n)
            {
                case 1:
                    PutString("1", 73, 1);
                    break;
                case 2:
                    PutString("2", 73, 1);
                    break;
                default:
                    break;
            }
        }

        public int Rsp_GetInputType()
        {
            // An empty field gives 0; any other single character that is not a digit makes
            // Int32.Parse throw.
            string s = GetString(73, 1);
            if (s.Length > 0)
                return Int32.Parse(s);
            else
                return 0;
        }

        public void Rsp_PutCreditCardType(string s)
        {
            PutString(s, 74, 2);
        }

        public string Rsp_GetCreditCardType()
        {
            return GetString(74, 2);
        }

        public void Rsp_PutActionCode(string s)
        {
            PutString(s, 76, 3);
        }

        public string Rsp_GetActionCode()
        {
            return GetString(76, 3);
        }

        public void Rsp_PutAuthResponseImage(string s)
        {
            // The 120-byte image runs through byte 198, over the request gratuity, zip code and
            // CVV positions.
            PutString(s, 79, 120);
        }

        public string Rsp_GetAuthResponseImage()
        {
            return GetString(79, 120);
        }


      
        public void Rsp_PutTxID(int id)
        {
            // Writes the same bytes as Req_PutTxID, using division instead of shifts; for 513 it
            // writes 01 02 00 00 at bytes 251 to 254.
            trec[251] = (byte)(id & 0xff);
            trec[252] = (byte)((id / 0x100) & 0xff);
            trec[253] = (byte)((id / 0x10000) & 0xff);
            trec[254] = (byte)((id / 0x1000000) & 0xff);
        }



    }
}
