/*
 * Tests for the main control panel, each driving a panel from App.Start inside a using block so it
 * is disposed when the test ends. They check how start-up and the setup dialog fill the static
 * Config values, how the poll countdown is shown and how the window moves to and from the tray.
 * One test instead launches the built program as a separate Mono process against an empty
 * configuration file, to see the defaults it writes.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace FaxControl.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void StartLoadsValidSettingsWithoutSetup()
        {
            // The extra pair overrides one setting at start, so LogDays must come back as 45 while
            // the other values keep what App.Start supplies.
            using (var panel = App.Start("LogDays", "45"))
            {
                Assert.Equal(App.FaxPath, Config.FaxPath);
                Assert.Equal("/usr/bin/convert", Config.ConvertPath);
                Assert.Equal("Fax", Config.FaxDeviceName);
                Assert.Equal(45, Config.LogDays);
                // An empty App.Seen shows that start-up with valid settings raised no window, in
                // particular no setup dialog.
                Assert.Empty(App.Seen);
            }
        }

        [Fact]
        public void FirstRunWritesTheTenDefaults()
        {
            // The build output is copied to its own folder so the program under test reads and
            // writes a private config file, not the test host's.
            string folder = Path.Combine(App.Work, "firstrun");
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)), true);
            string configFile = Path.Combine(folder, "FaxControl.exe.config");
            // A configuration element with no appSettings makes the program take the first-run
            // path.
            File.WriteAllText(configFile, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration></configuration>");
            // UseShellExecute must be false for the process to start directly in WorkingDirectory,
            // where the copied config is found.
            using (Process program = Process.Start(new ProcessStartInfo("mono", "FaxControl.exe") { WorkingDirectory = folder, UseShellExecute = false }))
            {
                // Polls for up to 300 × 200 ms = 60 s until the file mentions LogDays, taken as
                // the sign that the defaults were saved.
                for (int i = 0; i < 300 && !File.ReadAllText(configFile).Contains("LogDays"); i++)
                    Thread.Sleep(200);
                // The program keeps running with its window open, so it is killed once the file
                // has been written.
                if (!program.HasExited)
                    program.Kill();
            }
            // A mapped exe configuration reads the copied file directly rather than the config of
            // this test process.
            var settings = ConfigurationManager.OpenMappedExeConfiguration(
                new ExeConfigurationFileMap { ExeConfigFilename = configFile }, ConfigurationUserLevel.None).AppSettings.Settings;
            Assert.Equal(10, settings.Count);
            Assert.Equal("localhost", settings["FaxServerName"].Value);
            Assert.Equal("Fax", settings["FaxDeviceName"].Value);
            Assert.Equal("false", settings["DebugLog"].Value);
            Assert.Equal("30", settings["LogDays"].Value);
        }

        [Fact]
        public void SetupSavesWhatWasTypedAndChecksIt()
        {
            // The expected FaxPath ends in a slash, while the text box below gets it without one,
            // so saving must add the separator back.
            string otherFaxPath = Path.Combine(App.Work, "fax2") + "/";
            Directory.CreateDirectory(otherFaxPath);
            string logFolder = Path.Combine(App.Work, "log2");
            Directory.CreateDirectory(logFolder);
            using (var panel = App.Start())
            {
                var seen = App.Watch(setup =>
                {
                    App.Get<TextBox>(setup, "txtServerName").Text = "faxhost";
                    App.Get<TextBox>(setup, "txtLogDays").Text = "12";
                    // The folder browser puts the chosen folders there.
                    App.Get<TextBox>(setup, "txtFaxPath").Text = otherFaxPath.TrimEnd('/');
                    App.Get<TextBox>(setup, "txtLogPath").Text = logFolder;
                    setup.DialogResult = DialogResult.OK;
                });
                App.Click(panel, "btnConfig");
                Assert.Equal(new[] { "Fax Configuration" }, seen);

                // Settings are reloaded from disk so the asserts see what was saved, not what is
                // still in memory.
                App.ReadAgain();
                Config.ReadAppSettings();
                Assert.Equal("faxhost", Config.FaxServerName);
                Assert.Equal(otherFaxPath, Config.FaxPath);
                Assert.Equal(12, Config.LogDays);
                // Only the folder of MESSAGE_LOG is compared, because the file name inside it is
                // built from the date.
                Assert.Equal(logFolder, Path.GetDirectoryName(Config.MESSAGE_LOG));

                seen = App.Watch(setup =>
                {
                    App.Get<TextBox>(setup, "txtTXFileConverter").Text = "/nonexistent/TXFileConverter.exe";
                    setup.DialogResult = DialogResult.OK;
                });
                App.Click(panel, "btnConfig");
                // The titles show the order: setup, an error for the missing converter, then setup
                // again, whose close ends the exchange.
                Assert.Equal(new[] { "Fax Configuration", "Invalid path to TXFileConverter", "Fax Configuration" }, seen);
                // Cancel keeps the converter that the polls run.
                Assert.Equal(Path.Combine(App.Root, "stubs", "TXFileConverter", "TXFileConverter"), Config.TXFileConverterPath);
                // Stops the poll timer before the settings file is edited below.
                panel.StopTimer();

                // A non-numeric LogDays falls back to 30, the same value the first run writes.
                App.Settings("LogDays", "many");
                Config.ReadAppSettings();
                Assert.Equal(30, Config.LogDays);
            }
        }

        [Fact]
        public void CountdownShowsTheSecondsToTheNextPoll()
        {
            using (var panel = App.Start())
            {
                panel.StartTimer();
                TextBox countdown = App.Get<TextBox>(panel, "tbCountdown");
                // Waits at most 40 × 50 ms = 2 s; DoEvents pumps the message loop so timer events
                // can reach the form on this thread.
                for (int i = 0; i < 40 && countdown.Text == ""; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                panel.StopTimer();
                // With a 30-second interval, the first tick leaves 29 seconds to the next poll.
                Assert.Equal("29", countdown.Text);
                Assert.Equal("30", App.Get<TextBox>(panel, "tbInterval").Text);
            }
        }

        [Fact]
        public void MinimizeHidesInTheTrayRestoreShowsAndExitCloses()
        {
            using (var panel = App.Start())
            {
                bool iconDisposed = false;
                // The handler records that the tray icon itself was disposed on exit, not just the
                // form.
                App.Get<NotifyIcon>(panel, "notifyIcon").Disposed += (s, e) => iconDisposed = true;
                panel.WindowState = FormWindowState.Minimized;
                // Hiding happens after the resize is handled, so the loop pumps messages for up to
                // 2 s until the form is invisible.
                for (int i = 0; i < 40 && panel.Visible; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                Assert.False(panel.Visible);
                Assert.False(panel.ShowInTaskbar);
                App.Get<ToolStripMenuItem>(panel, "restoreMenuItem").PerformClick();
                Assert.True(panel.Visible);
                Assert.Equal(FormWindowState.Normal, panel.WindowState);
                App.Get<ToolStripMenuItem>(panel, "exitMenuItem").PerformClick();
                Assert.True(panel.IsDisposed);
                Assert.True(iconDisposed);
            }
        }
    }
}
