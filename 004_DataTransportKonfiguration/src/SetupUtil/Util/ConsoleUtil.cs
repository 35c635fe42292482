using System;

namespace SetupUtil.Util
{
    /// <summary>The console printing of the wizard's state; the console is the wizard's log file.</summary>
    public static class ConsoleUtil
    {
        public static void PrintOverskrift(string overskrift)
        {
            Console.WriteLine("----- {0} -----", overskrift);
        }

        public static void PrintVaerdi(string navn, object vaerdi)
        {
            Console.WriteLine("  {0}: '{1}'", navn, vaerdi);
            Console.Out.Flush();
        }
    }
}
