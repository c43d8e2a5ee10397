/*
 * Gets the size of a window's client area from user32's client rectangle.
 */
using System.Drawing;
using System.Runtime.InteropServices;

namespace AntiOut;

internal static class Clicker
{
    private struct RECT { public int Left, Top, Right, Bottom; }

    [DllImport("user32.dll")]
    private static extern bool GetClientRect(nint h, out RECT r);

    public static Size ClientSize(nint h)
    {
        GetClientRect(h, out var r);
        // Width and height are the rectangle's extents, so 0,0,800,600 gives 800x600.
        return new Size(r.Right - r.Left, r.Bottom - r.Top);
    }
}
