/*
 * Shows a form, starts a click capture once it appears, prints the picked result or "nothing
 * picked", then closes the form.
 */
namespace AntiOut;

internal static class Program
{
    [STAThread]
    private static void Main()
    {
        var form = new Form { Text = "AntiOut" };
        ClickCapture? capture = null;
        form.Shown += (_, _) => capture = new ClickCapture(r =>
        {
            Console.WriteLine(r?.ToString() ?? "nothing picked");
            form.Close();
        });
        // Closing the form before a pick cancels a capture still in progress.
        form.FormClosed += (_, _) => capture?.Cancel();
        Application.Run(form);
    }
}
