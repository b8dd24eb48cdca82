// Stand-in for MessageBoxManager, the outside class that re-captions the buttons of standard
// message boxes through Win32 window hooks. Mono has no such hooks, so this plain stand-in only
// keeps the captions Program.Main sets; Register does nothing and message boxes show the
// runtime's own button texts.
namespace System.Windows.Forms
{
    public static class MessageBoxManager
    {
        public static string OK = "OK";
        public static string Cancel = "Cancel";
        public static string Yes = "Yes";
        public static string No = "No";

        public static void Register()
        {
        }
    }
}
