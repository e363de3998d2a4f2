using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace FendaBex.Windows;

public static class ManipulationsWithWindows
{
    [DllImport("user32.dll")]
    private static extern bool SetForegroundWindow(System.IntPtr hWnd);

    /// <summary>
    /// Выводит главное окно процесса на передний план
    /// </summary>
    public static void BringWindowToFront(Process process)
    {
        // MainWindowHandle is zero when the process has no main window; no exception follows.
        SetForegroundWindow(process.MainWindowHandle);
    }
}
