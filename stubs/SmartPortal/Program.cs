// Stand-in for the client app SmartPortal.exe that the launcher installs and starts:
// a window that shows the arguments it was started with and stays open until it is closed.
using System;
using System.Windows.Forms;

public static class Program
{
    [STAThread]
    public static void Main(string[] args)
    {
        Form form = new Form { Text = "SmartPortal", Width = 640, Height = 160 };
        form.Controls.Add(new Label { Dock = DockStyle.Fill, UseMnemonic = false, Text = "Started with:\n" + string.Join("\n", args) });
        Application.Run(form);
    }
}
