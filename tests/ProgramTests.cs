/*
 * Runs the console program end to end: a request composed with puts is written to a temp file, the
 * executable runs on that file with console output captured, and the printed text is checked.
 * Terminal 123, the Approved message and input type 1 are never put here, so they must come from
 * the program itself.
 */
using System;
using System.IO;
using TerminalRecord;
using Xunit;

namespace Tests
{
    public class ProgramTests
    {
        [Fact]
        public void PrintsTheRequestFieldsThenTheResponseSample()
        {
            CTerminalRec tr = new CTerminalRec();
            tr.PutTerminalNumber(7);
            tr.Req_PutUCType(3);
            tr.Req_PutTransactionCode(5);
            tr.Req_PutAccountNumber("4111111111111111");
            tr.Req_PutAmount("00012.34");
            tr.Req_PutCashOutFlag('N');
            tr.Req_PutMoneyBack("00005.00");
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, tr.GetTerminalRecord());
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                // ExecuteAssembly runs the executable's entry point in this process with the temp
                // file path as args[0], so its Console writes reach the captured writer.
                AppDomain.CurrentDomain.ExecuteAssembly(
                    Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HeartlandCreditApplication1.exe"), new[] { file });
            }
            finally
            {
                // Being in finally, the console is restored and the file removed even when the run
                // throws.
                Console.SetOut(console);
                File.Delete(file);
            }

            string s = output.ToString();
            Assert.Contains("Terminal number 7", s);
            Assert.Contains("Transaction code 5", s);
            Assert.Contains("Account number 4111111111111111", s);
            Assert.Contains("Amount 00012.34", s);
            Assert.Contains("Authoization type x", s);
            Assert.Contains("Money Back 5", s);
            Assert.Contains("UCType 3", s);
            Assert.Contains("Terminal 123", s);
            Assert.Contains("Authorization Message Approved", s);
            Assert.Contains("Input Type 1", s);
        }
    }
}
