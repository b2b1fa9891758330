using System;
using Common;

namespace Example
{
    static class Program
    {
        /// <summary>
        /// Opens the temperature-rise-slope dialog and prints how it was closed.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Console.WriteLine(new TRCConfig().ShowDialog());
        }
    }
}
