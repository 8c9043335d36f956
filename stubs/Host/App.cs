/*
 * Stand-in for the host program's App: the forms to translate and the debug output.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsalin
{
    public static class App
    {
        public static List<Form> TranslateForms { get; } = new List<Form>();

        public static void Debug(string message, string source)
        {
            Console.WriteLine($"{source}: {message}");
        }
    }
}
