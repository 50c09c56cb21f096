/*
 * Tests for the poll that sends queued faxes, the phone number check and the message log. Each
 * test starts a panel, fills the MessageEngineDeliveryQueue table through App.Sql and calls the
 * panel's private handlers, such as Tick and CheckPhoneNumber, through App.Call instead of waiting
 * for timers. Results are read back from the FaxServer jobs, from files under App.FaxPath, from
 * the queue table's status columns and from the panel's text boxes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Tourreau.Gilles.FaxDotNet;
using Xunit;

namespace FaxControl.Tests
{
    public class SendTests
    {
        [Fact]
        public void QueuedRowIsFaxedArchivedAndMarkedSent()
        {
            using (var panel = App.Start())
            {
                // The row has queue status 'Q' and document number 1001, so the poll looks for
                // 1001 files in the fax folder.
                App.Sql("INSERT INTO MessageEngineDeliveryQueue VALUES (1, 1001, 'John Doe', '(212) 555-1234', NULL, 'Q', 'FX')");
                // One direct Tick runs a single poll synchronously, so everything it does is
                // finished before the asserts.
                App.Call(panel, "Tick", null, null);

                FaxJob job = Assert.Single(App.Get<FaxServer>(panel, "server").Jobs);
                Assert.Equal("John Doe", job.RecipientName);
                // "(212) 555-1234" becomes 9 for the outside line, 1 for long distance and then
                // 2125551234.
                Assert.Equal("912125551234", job.RecipientNumber);
                Assert.Equal(1, job.PageCount);
                // The sent TIFF is moved into Archive, while the PDF it was made from stays where
                // it was.
                Assert.True(File.Exists(App.FaxPath + "Archive/1001.tif"));
                Assert.False(File.Exists(App.FaxPath + "1001.tif"));
                Assert.True(File.Exists(App.FaxPath + "1001.pdf"));
                Assert.Equal("P", App.Sql("SELECT DeliveryQueueStatusID FROM MessageEngineDeliveryQueue").Rows[0][0]);
                Assert.Equal("John Doe", App.Get<TextBox>(panel, "txtName").Text);
                Assert.Equal("912125551234", App.Get<TextBox>(panel, "txtNumber").Text);
                Assert.Equal("Complete", App.Get<TextBox>(panel, "txtStatus").Text);

                // A converter that leaves a helper holding its error stream does not hold the poll.
                string converter = Path.Combine(App.Work, "converter");
                // The script starts a 20-second sleep in the background with stdout redirected but
                // stderr inherited, so the error stream stays open after the script itself exits.
                File.WriteAllText(converter, "#!/bin/sh\nsleep 20 >/dev/null &\n");
                Process.Start("chmod", "+x " + converter).WaitForExit();
                Config.TXFileConverterPath = converter;
                App.Sql("INSERT INTO MessageEngineDeliveryQueue VALUES (2, 1002, 'Jane Roe', '(212) 555-1234', NULL, 'Q', 'FX')");
                var poll = Stopwatch.StartNew();
                App.Call(panel, "Tick", null, null);
                // The poll must return well before the 20-second helper ends, showing it does not
                // wait for the error stream to close.
                Assert.InRange(poll.Elapsed.TotalSeconds, 0, 10);
            }
        }

        [Fact]
        public void BadNumbersAreMarkedInErrorAndNotFaxed()
        {
            using (var panel = App.Start())
            {
                // "555-12" has too few digits and "212-55A-1234" contains a letter, so both must
                // be rejected.
                App.Sql("INSERT INTO MessageEngineDeliveryQueue VALUES (1, 2001, 'Short', '555-12', NULL, 'Q', 'FX'), (2, 2002, 'Letter', '212-55A-1234', NULL, 'Q', 'FX')");
                App.Call(panel, "Tick", null, null);

                Assert.Empty(App.Get<FaxServer>(panel, "server").Jobs);
                // No file starting with 200 is produced in the fax folder, so neither row reached
                // conversion.
                Assert.Empty(Directory.GetFiles(App.FaxPath, "200*"));
                foreach (System.Data.DataRow row in App.Sql("SELECT DeliveryQueueStatusID, DeliveryQueueStatus FROM MessageEngineDeliveryQueue").Rows)
                {
                    Assert.Equal("E", row[0]);
                    // The status text only has to begin with the prefix, leaving room for detail
                    // after it.
                    Assert.StartsWith("Invalid Phone Number", (string)row[1]);
                }
            }
        }

        [Fact]
        public void DialingRulesShapeTheNumber()
        {
            using (var panel = App.Start())
            {
                // The shipped location dials 9 for an outside line; area code 555 is local (Flags 1).
                Assert.Equal("91234567", App.Call(panel, "CheckPhoneNumber", "(555) 123-4567"));
                Assert.Equal("912125551234", App.Call(panel, "CheckPhoneNumber", "212-555-1234"));
                Assert.Equal("912125551234", App.Call(panel, "CheckPhoneNumber", "1 (212) 555-1234"));
                Assert.Equal("95551234", App.Call(panel, "CheckPhoneNumber", "555-1234"));
                // Eleven digits without a leading 1 give an empty string, the value that marks a
                // number as invalid.
                Assert.Equal("", App.Call(panel, "CheckPhoneNumber", "21255512345"));

                // With a second location, the dial string is made from one location's rules.
                string second = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Telephony\Locations\location2";
                // The second location dials 8 instead of 9, so any result mixing the two
                // locations' rules fails the Contains check.
                using (RegistryKey location = Registry.LocalMachine.CreateSubKey(second))
                {
                    location.SetValue("OutsideAccess", "8");
                    location.SetValue("AreaCode", "555");
                    location.CreateSubKey("AreaCodeRules").Close();
                }
                try
                {
                    Assert.Contains(App.Call(panel, "CheckPhoneNumber", "212-555-1234"), new[] { "912125551234", "812125551234" });
                }
                finally
                {
                    // The key is removed in finally so later tests see only the shipped location,
                    // even if the assert fails.
                    Registry.LocalMachine.DeleteSubKeyTree(second);
                }
            }
        }

        [Fact]
        public void LogGoesToTodaysFileAndOldLogsArePruned()
        {
            string folder = Path.Combine(App.Work, "log");
            // The files are dated by name, yyyyMMdd_fax.log; 40 days back is past the retention in
            // force and 3 days back is within it.
            string old = Path.Combine(folder, DateTime.Today.AddDays(-40).ToString("yyyyMMdd") + "_fax.log");
            string recent = Path.Combine(folder, DateTime.Today.AddDays(-3).ToString("yyyyMMdd") + "_fax.log");
            File.WriteAllText(old, "");
            File.WriteAllText(recent, "");
            using (var panel = App.Start())
            {
                App.Println("a line of today");
                Assert.Contains("a line of today", File.ReadAllText(Path.Combine(folder, DateTime.Today.ToString("yyyyMMdd") + "_fax.log")));

                // Calling timerLog_Tick directly runs the pruning at once instead of waiting for
                // its timer.
                App.Call(panel, "timerLog_Tick", null, null);
                Assert.False(File.Exists(old));
                Assert.True(File.Exists(recent));
            }
        }

        [Fact]
        public void ViewLogOpensTheLogInNotepad()
        {
            using (var panel = App.Start())
            {
                App.Println("shown in notepad");
                App.Get<ToolStripMenuItem>(panel, "viewLogMenuItem").PerformClick();
                // The viewer is found by its command line: Mono names its own children by what it started.
                string viewer = null;
                // Searches for up to 50 × 100 ms = 5 s, pumping messages so the menu click can
                // finish.
                for (int i = 0; i < 50 && viewer == null; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                    viewer = Directory.GetDirectories("/proc").FirstOrDefault(
                        process => File.Exists(process + "/cmdline") && File.ReadAllText(process + "/cmdline").Contains("\0" + Config.MESSAGE_LOG));
                }
                Assert.NotNull(viewer);
                // The directory name under /proc is the process id; the viewer is killed so it
                // does not outlive the test.
                Process.GetProcessById(int.Parse(Path.GetFileName(viewer))).Kill();
            }
        }
    }
}
