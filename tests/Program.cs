using System;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// The console in a process of its own, for the sign-in endings that end the process:
    /// Tests.exe cancel (Cancel at sign-in) or Tests.exe USER PASSWORD (sign in, then close the landing window).
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            Ui ui = new Ui();
            if (args[0] == "cancel")
                ui.On<PrintHistoryConsole.LoginDialogForm>(f => Ui.Click(f, "buttonCancel"));
            else
                ui.SignIn(args[0], args[1]).On<PrintHistoryConsole.LandingPage>(f => Ui.Click(f, "buttonClose"));
            Setup.Run(ui);
            System.Console.WriteLine("messages: " + string.Join(" | ", ui.Messages));
            System.Console.WriteLine("returned");
        }
    }
}
