// Stand-in for the Lorvator host: its log, written to standard output.
using System;

namespace Lorvator.Logging
{
    public static class Trace
    {
        public static void WriteLine(string line)
        {
            Console.WriteLine(line);
        }
    }
}
