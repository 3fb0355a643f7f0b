// Stand-in for the host platform's MessageManager library. The platform shows message boxes;
// this writes the title and message (or the code and the exception's message) to standard
// error and returns at once, so nothing waits for a click.
using System;

namespace MessageManager
{
    public enum NormalManagerButtons
    {
        OK
    }

    public static class NormalManagerBox
    {
        public static void Show(string title, string message, NormalManagerButtons buttons)
        {
            Console.Error.WriteLine(title + ": " + message);
        }
    }

    public static class ErrorManagerBox
    {
        public static void Show(string code, Exception ex)
        {
            Console.Error.WriteLine(code + ": " + ex.Message);
        }
    }
}
