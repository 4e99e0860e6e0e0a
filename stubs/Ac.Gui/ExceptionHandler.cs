// Stand-in for Ac.Gui.Forms of the maker's framework (not served by any registry): its exception
// dialog. Here the exception is shown on standard error.
using System;

namespace Ac.Gui.Forms
{
    public static class ExceptionHandler
    {
        public static void Show(Exception exception)
        {
            Console.Error.WriteLine("Error: " + exception);
        }
    }
}
