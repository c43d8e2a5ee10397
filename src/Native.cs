/*
 * Declares user32 calls that find the window under a screen point, its ancestor, its owning
 * process and its client coordinates, plus helpers that read a window's title and process name.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace AntiOut;

internal static class Native
{
    public struct POINT { public int X, Y; }

    [DllImport("user32.dll")]
    public static extern nint WindowFromPoint(POINT p);

    [DllImport("user32.dll")]
    public static extern nint GetAncestor(nint h, uint flags);

    [DllImport("user32.dll")]
    public static extern uint GetWindowThreadProcessId(nint h, out uint pid);

    [DllImport("user32.dll")]
    public static extern bool ScreenToClient(nint h, ref POINT p);

    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    private static extern int GetWindowText(nint h, StringBuilder s, int n);

    public static string Title(nint h)
    {
        // GetWindowText copies at most 255 characters plus a terminator into this buffer, so
        // longer titles come back cut short.
        var s = new StringBuilder(256);
        GetWindowText(h, s, s.Capacity);
        return s.ToString();
    }

    public static string ProcessName(nint h)
    {
        // Only the process id output is used; the thread id it returns is dropped.
        GetWindowThreadProcessId(h, out uint pid);
        return System.Diagnostics.Process.GetProcessById((int)pid).ProcessName;
    }
}
