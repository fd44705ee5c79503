/*
 * Prints the request fields of one terminal record, waits for a key, then writes a fixed set of
 * response values into a second record and prints them back, waiting for keys again at the end.
 * The request record is only read, and the response record is written and then read, so the second
 * half shows how each Rsp_ setter round-trips through its getter.
 */
using System;


namespace HeartlandCreditApplication1
{
    class Test
    {
        public void RunTest(TerminalRecord.CTerminalRec tr, TerminalRecord.CTerminalRec trr )
        {
            Console.WriteLine("Terminal number {0}", tr.GetTerminalNumber());
            Console.WriteLine("Transaction code {0}", tr.Req_GetTransactionCode());
            Console.WriteLine("Account number {0}", tr.Req_GetAccountNumber());
            Console.WriteLine("Alternate Merchant code {0}", tr.Req_GetAlternateMerchantCode());
            Console.WriteLine("Amount {0}", tr.Req_GetAmount());
            Console.WriteLine("Authorization code {0}", tr.Req_GetAuthorizationCode());
            char ct = tr.Req_GetAuthorizationType();
            // Req_GetAuthorizationType returns '\0' for an empty field, which would print as
            // nothing, so an 'x' is shown in its place.
            Console.WriteLine ("Authoization type {0}", ct == '\0' ? 'x' : ct );
            Console.WriteLine("Card Use {0}", tr.Req_GetCardUse());
            Console.WriteLine("Cash out flag {0}", tr.Req_GetCashOutFlag());
            Console.WriteLine("Employee number {0}", tr.Req_GetEmployeeNumber());
            Console.WriteLine("Expiration Date {0}", tr.Req_GetExpirationDate());
            Console.WriteLine("Money Back {0}", tr.Req_GetMoneyBack());
            Console.WriteLine("Order number {0}", tr.Req_GetOrderNumber());
            Console.WriteLine("Track2 {0}", tr.Req_GetTrack2());
            Console.WriteLine("Transaction code {0}", tr.Req_GetTransactionCode());
            Console.WriteLine("UCType {0}", tr.Req_GetUCType());

            Console.ReadKey();

            // Writes "21123" padded with spaces across bytes 0 to 21, so GetTerminalNumber below
            // reads back 123 from the three digits after "21".
            trr.PutTerminalNumber(123);
            trr.Rsp_PutActionCode("12");
            // The 29 characters are NUL-padded to fill the 120-byte field, and the getter stops at
            // the first NUL, so the same 29 characters come back.
            trr.Rsp_PutAuthResponseImage("12345678901234567890123456789");
            trr.Rsp_PutCreditCardType("MC");
            trr.Rsp_PutAuthorizationCode("AP");
            trr.Rsp_PutAuthorizationMessage("Approved");
            trr.Rsp_PutAuthorizationNumber("123456");
            trr.Rsp_PutDate("030107");
            trr.Rsp_PutTime("1235");
            // Only 1 and 2 are stored; any other value would leave the input-type byte as it was.
            trr.Rsp_PutInputType(1);

            Console.WriteLine("Terminal {0}", trr.GetTerminalNumber());
            Console.WriteLine("Action Code {0}", trr.Rsp_GetActionCode());
            Console.WriteLine("Authorization Response Image {0}", trr.Rsp_GetAuthResponseImage());
            Console.WriteLine("Credit Card Type {0}", trr.Rsp_GetCreditCardType());
            Console.WriteLine("Authorization Code {0}", trr.Rsp_GetAuthorizationCode());
            Console.WriteLine("Authorization Message {0}", trr.Rsp_GetAuthorizationMessage());
            Console.WriteLine("Authorization Number {0}", trr.Rsp_GetAuthorizationNumber());
            Console.WriteLine("Date {0}", trr.Rsp_GetDate());
            Console.WriteLine("Time {0}", trr.Rsp_GetTime());
            Console.WriteLine("Input Type {0}", trr.Rsp_GetInputType());


            Console.ReadKey();

            Console.ReadKey();


        }
    }
}
