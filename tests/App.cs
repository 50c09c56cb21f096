using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FaxControl.Tests
{
    /// <summary>
    /// Drives FaxControl as a user does: its settings, its windows and the dialogs they open, the
    /// SQL Server stand-in and the fax queue.
    /// </summary>
    static class App
    {
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        public static readonly string Work = Path.Combine(Path.GetTempPath(), "FaxControlTests");
        public static readonly string FaxPath = Path.Combine(Work, "fax") + "/";
        public static readonly string Queue = Path.Combine(Path.GetTempPath(), "FaxDotNetQueue");
        const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        static Process sql;
        static System.Windows.Forms.Timer watcher;

        static App()
        {
            if (Directory.Exists(Work))
                Directory.Delete(Work, true);
            Directory.CreateDirectory(Path.Combine(Work, "log"));
            Directory.CreateDirectory(FaxPath);
            AppDomain.CurrentDomain.DomainUnload += (s, e) => Database(false);
        }

        /// <summary>What the windows that Watch answered said, or their titles.</summary>
        public static List<string> Seen;

        /// <summary>Writes valid settings for this machine into the config file, one key changed if asked.</summary>
        public static void Settings(string key = null, string value = null)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            KeyValueConfigurationCollection settings = config.AppSettings.Settings;
            settings.Clear();
            settings.Add("RISConnectionString", "Data Source=.;Initial Catalog=Instar NET;User ID=CONNECTAPP;Password=test");
            settings.Add("LogPath", Path.Combine(Work, "log", "fax.log"));
            settings.Add("FaxPath", FaxPath);
            settings.Add("TXFileConverterPath", Path.Combine(Root, "stubs", "TXFileConverter", "TXFileConverter"));
            settings.Add("FaxServerName", "localhost");
            settings.Add("FaxDeviceName", "Fax");
            settings.Add("ConvertPath", "/usr/bin/convert");
            settings.Add("LogDays", "30");
            if (key != null)
                settings[key].Value = value;
            config.Save();
            ReadAgain();
        }

        /// <summary>
        /// Mono's ConfigurationManager keeps the settings that it read first (its RefreshSection does
        /// nothing): they are dropped, so that the next read takes the file as a new start would.
        /// </summary>
        public static void ReadAgain()
        {
            object system = typeof(ConfigurationManager).GetField("configSystem", Members).GetValue(null);
            system.GetType().GetField("cfg", Members).SetValue(system, null);
        }

        /// <summary>
        /// Opens the main window as Program does, on valid settings, with the database up and the
        /// timers stopped; a window that it opens unasked is cancelled.
        /// </summary>
        public static FaxControlPanel Start(string key = null, string value = null)
        {
            Watch();
            Database(true);
            Sql("DELETE FROM MessageEngineDeliveryQueue");
            if (Directory.Exists(Queue))
                Directory.Delete(Queue, true);
            Settings(key, value);
            var panel = new FaxControlPanel();
            panel.Show();
            panel.StopTimer();
            return panel;
        }

        /// <summary>
        /// Answers the windows that open from now on, in turn: a message box is closed and any other
        /// window gets the next answer (or is cancelled). Returns the list of their texts.
        /// </summary>
        public static List<string> Watch(params Action<Form>[] answers)
        {
            var seen = Seen = new List<string>();
            var next = new Queue<Action<Form>>(answers);
            var handled = new HashSet<Form>();
            if (watcher != null)
                watcher.Dispose();
            watcher = new System.Windows.Forms.Timer { Interval = 50 };
            watcher.Tick += (s, e) =>
            {
                handled.RemoveWhere(form => !form.Visible);
                foreach (Form form in new ArrayList(Application.OpenForms))
                {
                    if (!form.Modal || !form.Visible || !handled.Add(form))
                        continue;
                    FieldInfo message = form.GetType().GetField("msgbox_text", Members);
                    seen.Add(message != null ? (string)message.GetValue(form) : form.Text);
                    if (message == null && next.Count > 0)
                        next.Dequeue()(form);
                    else
                        form.DialogResult = DialogResult.Cancel;
                }
            };
            watcher.Start();
            return seen;
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, Members).GetValue(owner);
        }

        public static void Set(object owner, string field, object value)
        {
            owner.GetType().GetField(field, Members).SetValue(owner, value);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, Members).Invoke(owner, args);
        }

        public static void Println(string line)
        {
            typeof(Config).Assembly.GetType("FaxControl.Program").GetMethod("Println").Invoke(null, new object[] { line });
        }

        public static void Click(object owner, string button)
        {
            Get<Button>(owner, button).PerformClick();
        }

        /// <summary>Starts or stops the SQL Server stand-in on a database of this test run.</summary>
        public static void Database(bool up)
        {
            if (up == (sql != null))
                return;
            // A pool that failed to connect fails fast for a while: a new one is taken after a change.
            SqlConnection.ClearAllPools();
            if (!up)
            {
                sql.Kill();
                sql.WaitForExit();
                sql = null;
                return;
            }
            sql = Process.Start(new ProcessStartInfo("dotnet", string.Format("\"{0}\" \"{1}\" \"{2}\"",
                Path.Combine(Root, "stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll"), Path.Combine(Work, "queue.db"),
                Path.Combine(Root, "src/MessageEngineDeliveryQueue.sql"))) { UseShellExecute = false });
            for (int i = 0; ; i++)
                try
                {
                    new TcpClient("127.0.0.1", 1433).Close();
                    return;
                }
                catch (SocketException)
                {
                    if (i == 100)
                        throw;
                    Thread.Sleep(200);
                }
        }

        public static DataTable Sql(string text)
        {
            var table = new DataTable();
            using (var connection = new SqlConnection("Data Source=.;Initial Catalog=Instar NET;User ID=CONNECTAPP;Password=test"))
                new SqlDataAdapter(text, connection).Fill(table);
            return table;
        }
    }
}
