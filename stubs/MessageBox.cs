// Stand-in for WPF's message box, compiled into the tests alone: Linux has no WPF, and
// ModelFile.cs reports its errors through MessageBox.Show. It keeps the last text shown so that
// a test can read what the program would have told the user. The empty namespaces below are the
// ones ModelFile.cs names in its usings.
namespace System.Windows
{
    public static class MessageBox
    {
        public static string LastText { get; set; }

        public static void Show(string text, string caption)
        {
            LastText = text;
        }
    }
}

namespace System.Windows.Controls { }
namespace System.Windows.Media { }
namespace System.Windows.Shapes { }
