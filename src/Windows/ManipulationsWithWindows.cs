using System.Diagnostics;
using System.Windows.Forms;

namespace FendaBex.Windows;

public static class ManipulationsWithWindows
{
    public static void SetWindowForegroung(Process process)
    {
    }
}
