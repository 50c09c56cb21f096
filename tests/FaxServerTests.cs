using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Tourreau.Gilles.FaxDotNet;
using Xunit;

namespace FaxControl.Tests
{
    public class FaxServerTests
    {
        [Fact]
        public void ConnectShowsTheJobsAndRefreshReadsTheQueueAgain()
        {
            using (var panel = App.Start())
            {
                string tiff = Path.Combine(App.Work, "report.tif");
                using (var page = new Bitmap(8, 8))
                    page.Save(tiff, ImageFormat.Tiff);
                using (var other = new FaxServer("localhost", "Fax"))
                    FaxDataInformations.Send(other, new FaxInformations { RecipientName = "John Doe", RecipientNumber = "95551234" }, tiff);

                // The panel is disconnected and connected again, so the job list is read after the
                // job was queued.
                panel.Disconnect();
                App.Click(panel, "connect");
                DataGridView jobs = App.Get<DataGridView>(panel, "jobs");
                Assert.Equal(1, jobs.RowCount);
                Assert.Equal("John Doe", jobs.Rows[0].Cells["recipientNameDataGridViewTextBoxColumn"].Value);

                foreach (string file in Directory.GetFiles(App.Queue, "*.tif"))
                    File.Delete(file);
                App.Click(panel, "refresh");
                Assert.Equal(0, jobs.RowCount);
            }
        }

        [Fact]
        public void DevicePortsListsTheDevice()
        {
            using (var panel = App.Start())
            {
                object port = null;
                // Watch runs this answer from its timer while the ports dialog is open modally.
                // The answer reads the first cell and then closes the dialog.
                App.Watch(list =>
                {
                    port = App.Get<DataGridView>(list, "ports").Rows[0].Cells[0].Value;
                    list.Close();
                });
                App.Click(panel, "devicePorts");
                Assert.Equal("Fax", port);
            }
        }
    }
}
