// Stand-in for the AHU selection program that the add-in starts through the registry (a whole
// program, not rebuilt): it prints the arguments it got and exits. "--register <root name>"
// registers it as the program of that root name, under HKEY_CLASSES_ROOT\<root name>\shell\open\command,
// where the add-in looks for it.
using System;
using System.Reflection;
using Microsoft.Win32;

namespace AhuSelection
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 2 && args[0] == "--register")
            {
                using (RegistryKey command = Registry.ClassesRoot.CreateSubKey(args[1] + @"\shell\open\command"))
                {
                    command.SetValue("", "\"" + Assembly.GetExecutingAssembly().Location + "\" \"%1\"");
                }
                Console.WriteLine("Registered as " + args[1] + ".");
                return 0;
            }
            Console.WriteLine("AHU selection program started with: " + string.Join(" ", args));
            return 0;
        }
    }
}
