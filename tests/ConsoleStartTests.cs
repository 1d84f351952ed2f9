/*
 * Drives the console's start-up path end to end: reading or asking for a SQL connection string,
 * saving it in the current user's registry, signing in, and opening the landing page. Each test
 * builds a chain of window handlers on Ui, runs it with Setup.Run, and then checks the message
 * boxes shown, whether the run finished, and the registry. Setup.Saved sets or clears the stored
 * string before a run, so every test starts from a known registry state. Sharing the "console"
 * collection keeps xUnit from running these tests in parallel with the other window tests, which
 * use the same registry value.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Data.ConnectionUI;
using Microsoft.Win32;
using PrintHistoryConsole;
using Xunit;

namespace Tests
{
    [Collection("console")]
    public class ConsoleStartTests
    {
        static string SavedConnectionString()
        {
            // Returns null when the key is missing as well as when the value is, so the cancel and
            // failure cases can assert that nothing was stored.
            RegistryKey key = Registry.CurrentUser.OpenSubKey("software\\briverix\\PrintHistoryConsole");
            return key == null ? null : (string)key.GetValue("ConnectionString");
        }

        [Fact]
        public void FirstStartAsksForTheConnectionTestsItAndSavesIt()
        {
            string cs = Setup.NewDatabase();
            Setup.Saved(null);
            string[] captions = null;
            Ui ui = Setup.Run(new Ui()
                .On<DataConnectionDialog>(f => { f.ConnectionString = cs; Ui.Click(f, "okButton"); })
                .SignIn("admin", "secret")
                .On<LandingPage>(f =>
                {
                    captions = new[] { f.Text, Ui.Find<Button>(f, "buttonPHC").Text, Ui.Find<Button>(f, "buttonUA").Text, Ui.Find<Button>(f, "buttonFCH").Text, Ui.Find<Button>(f, "buttonClose").Text };
                    Ui.Click(f, "buttonClose");
                }));
            Assert.Null(ui.Failure);
            Assert.True(ui.Done);
            // With no stored string, the first message box must be this notice, shown before the
            // connection dialog opens.
            Assert.Equal("Bad SQL Connection String, Please manually construct a connection string and continue", ui.Messages[0]);
            // The string is saved only after it opens a connection and the sign-in succeeds.
            Assert.Equal(cs, SavedConnectionString());
            Assert.Equal(new[] { "EASYLABEL Logs", "Print History Console", "User Activities", "Format Change History", "Close All" }, captions);
            // a later start reads the saved string and goes straight to the sign-in
            ui = Setup.Run(new Ui().SignIn("admin", "secret").On<LandingPage>(f => Ui.Click(f, "buttonClose")));
            Assert.True(ui.Done);
            // No message at all means the stored string was used without showing the notice or the
            // dialog.
            Assert.Empty(ui.Messages);
        }

        [Fact]
        public void AStringThatFailsToOpenOrCancelClosesTheWindowAndSavesNothing()
        {
            Setup.Saved(null);
            Ui ui = Setup.Run(new Ui().On<DataConnectionDialog>(f => { f.ConnectionString = Setup.ConnectionString("NoSuchDatabase"); Ui.Click(f, "okButton"); }));
            // Index 0 is the missing-string notice; the connection failure is the second message
            // box.
            Assert.StartsWith("Unable to connect to the database", ui.Messages[1]);
            Assert.Null(SavedConnectionString());

            ui = Setup.Run(new Ui().On<DataConnectionDialog>(f => Ui.Click(f, "cancelButton")));
            // A cancelled dialog gives exactly two messages, the notice and this one, and leaves
            // the registry empty.
            Assert.Equal("No SQL connection string exists.", ui.Messages[1]);
            Assert.Equal(2, ui.Messages.Count);
            Assert.Null(SavedConnectionString());
        }

        [Fact]
        public void AWrongPasswordIsToldAndAskedAgainAndReprintFollowsBit128()
        {
            string cs = Setup.NewDatabase();
            Setup.Saved(cs);
            bool[] reprint = new bool[2];
            // Two SignIn steps: the wrong password produces the message and the sign-in window
            // comes back for the second attempt.
            Ui ui = Setup.Run(new Ui().SignIn("admin", "wrong").SignIn("admin", "secret")
                .On<LandingPage>(f => Ui.Click(f, "buttonPHC"))
                .On<Form1>(f => { reprint[0] = Ui.Field<ToolStripMenuItem>(f, "reprintJobToolStripMenuItem").Enabled; f.Close(); })
                .On<LandingPage>(f => Ui.Click(f, "buttonClose")));
            Assert.True(ui.Done);
            Assert.Equal(new[] { "Wrong UserID or Password, please re-enter the userid and the password" }, ui.Messages);

            ui = Setup.Run(new Ui().SignIn("viewer", "view")
                .On<LandingPage>(f => Ui.Click(f, "buttonPHC"))
                .On<Form1>(f => { reprint[1] = Ui.Field<ToolStripMenuItem>(f, "reprintBatchToolStripMenuItem").Enabled; f.Close(); })
                .On<LandingPage>(f => Ui.Click(f, "buttonClose")));
            Assert.True(ui.Done);
            // For admin the job reprint item is enabled; for viewer the batch reprint item is
            // disabled.
            Assert.Equal(new[] { true, false }, reprint);
        }

        static string RunInOwnProcess(params string[] args)
        {
            // Runs the program under mono in its own process, because cancelling or refusing
            // access ends the program, which must not end the test host; args become its command
            // line.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + typeof(Program).Assembly.Location + "\" " + string.Join(" ", args));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            using (Process process = Process.Start(start))
            {
                // Waits at most 60 seconds and kills a program that is still running.
                if (!process.WaitForExit(60000)) process.Kill();
                string output = process.StandardOutput.ReadToEnd();
                Assert.Equal(0, process.ExitCode);
                return output;
            }
        }

        [Fact]
        public void CancelAtSignInOrAUserWithoutBit4EndsTheProgram()
        {
            Setup.Saved(Setup.NewDatabase());
            // Cancelling at sign-in must end the program before its output contains "returned".
            Assert.DoesNotContain("returned", RunInOwnProcess("cancel"));
            string output = RunInOwnProcess("clerk", "clerk");
            // A user without access gets this text on standard output, and the process still exits
            // with code 0.
            Assert.Contains("You don't have access to view Print History Console. Please contact the administrator.", output);
        }
    }
}
