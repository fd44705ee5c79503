/*
 * Wraps the bytes of the file named by the first argument in a terminal record and passes it, with
 * a blank record, to RunTest.
 */
using System.IO;

namespace HeartlandCreditApplication1
{
    class Program
    {
        static void Main(string[] args)
        {
            TerminalRecord.CTerminalRec tr = new TerminalRecord.CTerminalRec(File.ReadAllBytes(args[0]));
            TerminalRecord.CTerminalRec trr = new TerminalRecord.CTerminalRec();
            new Test().RunTest(tr, trr);
        }
    }
}
