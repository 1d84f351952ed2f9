using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using PrintHistoryConsole;

namespace Tests
{
    /// <summary>
    /// Answers the windows the console opens, as a user would: a timer on the UI thread closes each
    /// message box (keeping its text) and hands the other windows, in order, to the steps given.
    /// </summary>
    public class Ui : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        public string Failure;
        readonly Queue<KeyValuePair<Func<Form, bool>, Action<Form>>> steps = new Queue<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        readonly Timer timer = new Timer { Interval = 50 };
        readonly Stopwatch clock = Stopwatch.StartNew();
        bool pending;
        TimeSpan settled;

        public Ui()
        {
            timer.Tick += Tick;
            timer.Start();
        }

        public Ui On<T>(Action<T> act) where T : Form
        {
            return On(f => f is T, f => act((T)f));
        }

        public Ui On(Func<Form, bool> match, Action<Form> act)
        {
            steps.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(match, act));
            return this;
        }

        public bool Done { get { return steps.Count == 0; } }

        void Tick(object sender, EventArgs e)
        {
            List<Form> forms = Application.OpenForms.Cast<Form>().Where(f => !f.IsDisposed && f.Visible).ToList();
            if (clock.Elapsed.TotalSeconds > 60)
            {
                Failure = "timed out with " + steps.Count + " steps left; open: " + string.Join(", ", forms.Select(f => f.GetType().Name + " '" + f.Text + "'"));
                timer.Stop();
                Application.Exit();
                return;
            }
            if (pending || clock.Elapsed < settled) return;
            Form box = forms.FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
            if (box != null)
            {
                Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                box.DialogResult = DialogResult.OK;
                return;
            }
            if (steps.Count == 0) return;
            Form form = forms.AsEnumerable().Reverse().FirstOrDefault(f => steps.Peek().Key(f));
            if (form == null) return;
            Action<Form> act = steps.Dequeue().Value;
            pending = true;
            // run from a timer of its own, so that a window the step opens runs its own loop outside this tick
            Timer once = new Timer { Interval = 1 };
            once.Tick += delegate
            {
                once.Stop();
                once.Dispose();
                pending = false;
                act(form);
                // a window that the step closed is gone before the next step looks
                settled = clock.Elapsed + TimeSpan.FromMilliseconds(200);
            };
            once.Start();
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static void Click(Control parent, string buttonName)
        {
            Find<Button>(parent, buttonName).PerformClick();
        }

        public static T Field<T>(object owner, string name)
        {
            Type type = owner.GetType();
            while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) == null) type = type.BaseType;
            return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static void Menu(Form form, string itemName)
        {
            Field<ToolStripMenuItem>(form, itemName).PerformClick();
        }

        /// <summary>Signs in with the user and password given.</summary>
        public Ui SignIn(string user, string password)
        {
            return On<LoginDialogForm>(f =>
            {
                Find<TextBox>(f, "textBoxUserId").Text = user;
                Find<TextBox>(f, "textBoxPassword").Text = password;
                Click(f, "buttonOK");
            });
        }

        /// <summary>Answers Mono's file dialog with the file given, or cancels it when null.</summary>
        public Ui SaveFile(string path)
        {
            return On(f => f.GetType().Name == "DialogForm" && f.Text.Contains("Save"), f =>
            {
                FileDialog dialog = Field<FileDialog>(f, "owner");
                if (path == null)
                {
                    Field<Button>(dialog, "cancelButton").PerformClick();
                    return;
                }
                Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Field<Button>(dialog, "openSaveButton").PerformClick();
            });
        }
    }

    /// <summary>
    /// The console as a user starts it: a database made from the schema script on the SQL Server
    /// stand-in, its connection string saved, and the users file of the sign-in stand-in.
    /// </summary>
    public static class Setup
    {
        public static readonly string Server = "127.0.0.1," + (Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "14330");
        public static readonly string UsersFile = Path.Combine(Path.GetTempPath(), "phc-users.txt");
        public static readonly string JobsFile = Path.Combine(Path.GetTempPath(), "phc-labeljobs.txt");

        static Setup()
        {
            File.WriteAllText(UsersFile, "admin secret 255\nviewer view 4\nclerk clerk 1\n");
            Environment.SetEnvironmentVariable("PHC_USERS_FILE", UsersFile);
            Environment.SetEnvironmentVariable("PHC_LABEL_JOBS_FILE", JobsFile);
        }

        public static string ConnectionString(string database)
        {
            return "Data Source=" + Server + ";Initial Catalog=" + database + ";User ID=sa;Password=standin";
        }

        /// <summary>A new database from the schema script; returns its connection string.</summary>
        public static string NewDatabase()
        {
            string name = "T" + Guid.NewGuid().ToString("N").Substring(0, 12);
            Execute(ConnectionString("master"), "CREATE DATABASE " + name);
            string script = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sql", "PrintHistory.sql"));
            Execute(ConnectionString(name), script);
            return ConnectionString(name);
        }

        public static object Execute(string connectionString, string sql, params object[] nameValues)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand command = new SqlCommand(sql, connection);
                for (int i = 0; i < nameValues.Length; i += 2) command.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value);
                return command.ExecuteScalar();
            }
        }

        /// <summary>Adds a job with one label and its fields; returns the JobId.</summary>
        public static int AddJob(string cs, string name, string user, string computer, string printer, DateTime queued, byte[] format, params string[] fieldNameValues)
        {
            int job = Convert.ToInt32(Execute(cs, "insert into Jobs(Name, Batches, BatchSize, PrinterName, QTime, Status, FormatFile, TimeStamp, ELUserId, WinUserName, ComputerName, JobDesc) " +
                "values (@name, 1, 1, @printer, @queued, 0, @format, @queued, @user, @user, @computer, @name); select max(JobId) from Jobs",
                "@name", name, "@printer", printer, "@queued", queued, "@format", format ?? new byte[0], "@user", user, "@computer", computer));
            int label = Convert.ToInt32(Execute(cs, "insert into JobLabels(JobId, JobNumber, LabelNumber, BatchTime) values (@job, 1, 1, @queued); select max(LabelId) from JobLabels",
                "@job", job, "@queued", queued));
            for (int i = 0; i < fieldNameValues.Length; i += 2)
                Execute(cs, "insert into LabelFields(LabelId, FieldName, FieldType, FieldValue, MD5, MsgTime, CodePage) values (@label, @name, 'T', @value, '', @queued, 65001)",
                    "@label", label, "@name", fieldNameValues[i], "@value", fieldNameValues[i + 1], "@queued", queued);
            return job;
        }

        /// <summary>Saves the connection string as a later start finds it, and settings as given.</summary>
        public static void Saved(string connectionString)
        {
            Registry.CurrentUser.DeleteSubKeyTree("software\\briverix\\PrintHistoryConsole", false);
            if (connectionString == null) return;
            RegistryKey key = Registry.CurrentUser.CreateSubKey("software\\briverix\\PrintHistoryConsole");
            key.SetValue("ConnectionString", connectionString);
            key.Close();
        }

        /// <summary>Signs in as admin, opens the viewer, runs the steps, then closes the viewer and the console.</summary>
        public static Ui InViewer(Func<Ui, Ui> steps)
        {
            Ui ui = Run(steps(new Ui().SignIn("admin", "secret").On<LandingPage>(f => Ui.Click(f, "buttonPHC")))
                .On<Form1>(f => f.Close())
                .On<LandingPage>(f => Ui.Click(f, "buttonClose")));
            Xunit.Assert.Null(ui.Failure);
            Xunit.Assert.True(ui.Done);
            return ui;
        }

        /// <summary>Starts the console through LandingPage.Main with the steps given; returns when it ends.</summary>
        public static Ui Run(Ui ui)
        {
            using (ui)
            {
                LandingPage.Main();
            }
            return ui;
        }
    }
}
