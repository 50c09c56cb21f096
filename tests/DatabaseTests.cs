using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FaxControl.Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void PollShowsTheTenNewestFaxesAndTheQueuedOnes()
        {
            using (var panel = App.Start())
            {
                // Rows 1, 2 and 12 are queued (Q) and the others are marked P. Rows 13 and 14 are
                // of type EM, so the grid is expected to hold exactly the twelve FX rows, 1 to 12
                // in order.
                for (int id = 1; id <= 14; id++)
                    App.Sql(string.Format("INSERT INTO MessageEngineDeliveryQueue VALUES ({0}, {1}, 'Patient {0}', '', 'x', '{2}', '{3}')",
                        id, 1000 + id, id == 1 || id == 2 || id == 12 ? "Q" : "P", id <= 12 ? "FX" : "EM"));
                App.Call(panel, "GetData");
                DataGridView grid = App.Get<DataGridView>(panel, "dgvFax");
                Assert.Equal(Enumerable.Range(1, 12), grid.Rows.Cast<DataGridViewRow>().Select(row => (int)row.Cells["QueueID"].Value));
                Assert.Equal("Patient 12", grid.Rows[11].Cells["RecipientName"].Value);

                // The server that the settings name is the one asked.
                App.Settings("RISConnectionString", "Data Source=.,1434;Initial Catalog=Instar NET;User ID=CONNECTAPP;Password=test");
                // Nothing listens on port 1434. ReadAppSettings loads the changed file into
                // Config, so the next GetData must fail and open exactly one error window.
                Config.ReadAppSettings();
                var seen = App.Watch();
                App.Call(panel, "GetData");
                Assert.StartsWith("Error Accessing the database", Assert.Single(seen));
            }
        }

        [Fact]
        public void UpdateMarksTheRowSentOrInError()
        {
            using (var panel = App.Start())
            {
                App.Sql("INSERT INTO MessageEngineDeliveryQueue VALUES (7, 1007, 'Jane Roe', '12', NULL, 'Q', 'FX'), (8, 1008, 'John Doe', '5551234', NULL, 'Q', 'FX')");
                // SendFax sets these fields for the row that it marks.
                App.Set(panel, "DeliveryQueueID", 7);
                panel.phonenum = "12";
                // With false, row 7 is marked E and its text names the number. With true, row 8 is
                // marked P and its text must parse as a date.
                App.Call(panel, "UpdateData", false);
                App.Set(panel, "DeliveryQueueID", 8);
                App.Call(panel, "UpdateData", true);

                var rows = App.Sql("SELECT DeliveryQueueStatusID, DeliveryQueueStatus FROM MessageEngineDeliveryQueue ORDER BY DeliveryQueueID").Rows;
                Assert.Equal("E", rows[0][0]);
                Assert.Equal("Invalid Phone Number 12", rows[0][1]);
                Assert.Equal("P", rows[1][0]);
                DateTime sent;
                Assert.True(DateTime.TryParse((string)rows[1][1], out sent));
            }
        }

        [Fact]
        public void PollWithoutTheDatabaseShowsTheErrorAndGoesOn()
        {
            using (var panel = App.Start())
            {
                App.Sql("INSERT INTO MessageEngineDeliveryQueue VALUES (1, 1001, 'John Doe', '(212) 555-1234', NULL, 'Q', 'FX')");
                App.Call(panel, "Tick", null, null);
                App.Database(false);
                var seen = App.Watch();
                App.Call(panel, "Tick", null, null);
                Assert.StartsWith("Error Accessing the database", Assert.Single(seen));
                // The fax sent on the poll before is not sent again from the grid that it left.
                Assert.Single(App.Get<Tourreau.Gilles.FaxDotNet.FaxServer>(panel, "server").Jobs);
                // With the database back, the one row shows P, because the first poll had marked
                // it sent.
                App.Database(true);
                App.Call(panel, "GetData");
                Assert.Equal("P", Assert.Single(App.Get<DataGridView>(panel, "dgvFax").Rows.Cast<DataGridViewRow>()).Cells["StatusID"].Value);
            }
        }
    }
}
