/*
 * Polls a SQL Server delivery queue for queued fax rows and sends each one through the Windows fax
 * service, showing the queue and the fax server's jobs in two grids. A static timer calls Tick
 * every 30 seconds. GetData reloads dgvFax, and SendFax walks its rows, reading cells by position,
 * so the column order of GetData's SELECT is a contract between the two. For each row in state Q
 * the number is normalised by CheckPhoneNumber and CheckAreaCode, an external converter writes a
 * PDF, Run turns it into a TIFF, and the TIFF is submitted and archived. UpdateData then marks the
 * row P or E, reading the current row from the fields DeliveryQueueID and phonenum. The fax server
 * is created in Load and bound in Shown, which runs after Load.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Tourreau.Gilles.FaxDotNet;

namespace FaxControl
{
    public partial class FaxControlPanel : Form
    {
        /// <summary>
        /// Static, so one timer serves every instance of the panel. FaxControlPanel_Load sets its
        /// 30-second interval and attaches Tick, and StartTimer and StopTimer switch it together
        /// with the countdown.
        /// </summary>
        private static Timer pollTimer = new Timer();

        private FaxServer server;
        private bool ValidNumber;

        /// <summary>
        /// Queue row currently being processed by SendFax. UpdateData reads DeliveryQueueID to
        /// choose the row it updates, so both must be set before UpdateData is called.
        /// </summary>
        private int EncounterID = 0;
        private int DeliveryQueueID = 0;
        /// <summary>
        /// Seconds left on the displayed countdown, kept by timerCountdown_Tick.
        /// </summary>
        private int seconds = 0;
        /// <summary>
        /// Normalised dial string of the current row, or empty when the number was rejected.
        /// UpdateData puts it into the error status text.
        /// </summary>
        public string phonenum = "";

        public FaxControlPanel()
        {
            InitializeComponent();
            notifyIcon.Visible = true;
        }

        /// <summary>
        /// Restarts polling and the countdown. The countdown resumes from the current value of
        /// seconds.
        /// </summary>
        public void StartTimer()
        {
            pollTimer.Start();
            timerCountdown.Start();
        }

        public void StopTimer()
        {
            pollTimer.Stop();
            timerCountdown.Stop();
        }

        private void OnConnectClick(object sender, EventArgs e)
        {
            Connect();
        }

        /// <summary>
        /// Creates a server only when none exists, so after Load has set server this only binds it.
        /// A failed TestConnection is logged and the server is still bound. Bindings and buttons
        /// are left untouched only when server is still null after the first block.
        /// </summary>
        public void Connect()
        {
            if (server == null)
            {
                server = FaxConnection.Connect();
                try
                {
                    FaxServer.TestConnection(Config.FaxServerName);
                }
                catch (Exception x)
                {
                    Program.Println("Error connecting to fax server " + Config.FaxServerName +"\r Error: " + x);
                }

            }

            if (server != null)
            {
                // Set fax service information to binding source
                bindingSourceFaxConfiguration.DataSource = server;

                // Set job information to binding source
                bindingSourceJobs.DataSource = server.Jobs;

                // Update form (activate refresh, device ports and setup buttons)
                Connected(true);
            }
        }

        /// <summary>
        /// Enables or disables the three buttons that need a live server. Connect turns them on and
        /// Disconnect turns them off.
        /// </summary>
        private void Connected(bool connected)
        {
            refresh.Enabled = connected;
            devicePorts.Enabled = connected;
            btnConfig.Enabled = connected;
        }

        /// <summary>
        /// Requires a connected server, because server.Dispose is called without a null check. The
        /// bindings are cleared first, so the grids drop their reference before the server is
        /// disposed. Setting server to null makes a later Connect build a new one.
        /// </summary>
        public void Disconnect()
        {
            Connected(false);
            bindingSourceJobs.DataSource = null;
            bindingSourceFaxConfiguration.DataSource = null;
            server.Dispose();
            server = null;
        }

        /// <summary>
        /// Shown fires after Load, so the server made there is already set and Connect only binds
        /// it. When the fax service is absent, the Connect button is disabled and nothing is bound.
        /// </summary>
        private void OnShown(object sender, EventArgs e)
        {
            if (!FaxServer.IsFaxServiceInstalled)
            {
                FaxMessageBox.Error(FaxResources.NoFaxServiceInstalled);
                connect.Enabled = false;
            }
            else
            {
                Connect();
            }
        }

        private void OnRefreshClick(object sender, EventArgs e)
        {
            RefreshJobs();
        }

        /// <summary>
        /// Needs a connected server. ResetBindings(false) makes the grid re-read the list without
        /// re-reading its property schema. SendFax also calls this after each successful
        /// submission.
        /// </summary>
        public void RefreshJobs()
        {
            // Refresh list of jobs in fax server...
            server.RefreshJobs();

            // ... and refresh jobs in binding source
            bindingSourceJobs.ResetBindings(false);
        }

        private void OnDevicePortsClick(object sender, EventArgs e)
        {
            FaxPortsList.Show(server);
        }

        private void OnNewFaxClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The try/finally makes base.Dispose run even if disposing the server throws. Disposing
        /// components also disposes the timers and the context menu registered with it in
        /// InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (server != null)
                    {
                        server.Dispose();
                        server = null;
                    }

                    if (components != null)
                        components.Dispose();
                    notifyIcon.Dispose();
                }
            }
            finally
            {
                // Dispose of allocated resources
                base.Dispose(disposing);
            }
        }

        private void OnHomePageLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://fax-library-author.example");
        }

        private void OnCodePlexLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.codeplex.com/faxdotnet");
        }

        private void bindingSourceJobs_CurrentChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs on every poll and once from Load. SendFax runs only when GetData returned true.
        /// </summary>
        private void Tick(object sender, EventArgs e)
        {
            if (GetData()) SendFax();
        }

        /// <summary>
        /// Reloads dgvFax from MessageEngineDeliveryQueue and returns true, or returns false after
        /// showing a SqlException. The SELECT's column order fixes the cell positions SendFax
        /// reads: 0 EncounterID, 1 RecipientName, 2 Phone Number, 3 Status, 4 StatusID, 5 QueueID.
        /// </summary>
        private bool GetData()
        {
            var dataSource = ".";
            var database = "Instar NET";
            var login = "CONNECTAPP";
            var pass = "PASSWORD_PLACEHOLDER";

            // A configured connection string takes precedence. When it is null or empty, the
            // connection is created without one and receives the builder's string below.
            var conString = Config.ConnectionString;
            System.Data.SqlClient.SqlConnection sqlCon = null;
            if (string.IsNullOrEmpty(conString))
            {
                sqlCon = new System.Data.SqlClient.SqlConnection();
            }
            else
            {
                sqlCon = new System.Data.SqlClient.SqlConnection(conString);
            }
            try
            {
                var sb = new System.Data.SqlClient.SqlConnectionStringBuilder();
                sb.DataSource = dataSource;
                sb.InitialCatalog = database;
                sb.IntegratedSecurity = false;
                sb.UserID = login;
                sb.Password = pass;
                // The fixed server, database and login from the locals above are used only when
                // Config.ConnectionString is empty.
                if (string.IsNullOrEmpty(conString)) sqlCon.ConnectionString = sb.ConnectionString;

                System.Data.DataTable table = new System.Data.DataTable();
                string sqlText = "SELECT TOP 10 EncounterID, RecipientName, RecipientAddress AS 'Phone Number', DeliveryQueueStatus AS 'Status', DeliveryQueueStatusID AS 'StatusID',DeliveryQueueID AS 'QueueID' FROM MessageEngineDeliveryQueue WHERE DeliveryQueueTypeID = 'FX' order by DeliveryQueueID desc";
                // The first query loads the ten newest fax rows in any state, for display.
                using (System.Data.SqlClient.SqlDataAdapter sqlAdapter = new System.Data.SqlClient.SqlDataAdapter(sqlText, sqlCon))
                {
                    // The table has no columns before the first Fill, so this key is null on the
                    // first pass. The key set before the second Fill takes effect, as the first
                    // Fill has created the QueueID column.
                    table.PrimaryKey = new System.Data.DataColumn[] { table.Columns["QueueID"] };
                    sqlAdapter.Fill(table);
                    dgvFax.DataSource = table;
                    dgvFax.ReadOnly = true;
                }
                // The second query adds up to ten of the newest queued rows, which may be older
                // than the first ten. With QueueID as the key, a row already loaded is refreshed
                // in place rather than added twice, so the table holds at most 20 rows.
                sqlText = "SELECT TOP 10 EncounterID, RecipientName, RecipientAddress AS 'Phone Number', DeliveryQueueStatus AS 'Status', DeliveryQueueStatusID AS 'StatusID',DeliveryQueueID AS 'QueueID' FROM MessageEngineDeliveryQueue WHERE DeliveryQueueStatusID = 'Q' AND DeliveryQueueTypeID = 'FX' order by DeliveryQueueID desc";
                using (System.Data.SqlClient.SqlDataAdapter sqlAdapter = new System.Data.SqlClient.SqlDataAdapter(sqlText, sqlCon))
                {
                    table.PrimaryKey = new System.Data.DataColumn[] { table.Columns["QueueID"] };
                    sqlAdapter.Fill(table);
                    dgvFax.DataSource = table;
                    dgvFax.ReadOnly = true;
                }
                // Sorting by QueueID ascending puts the newest rows last. It also fixes SendFax's
                // order, oldest queue entry first. Scrolling to RowCount-5 keeps the last five
                // rows in view; for example, with 14 rows the first visible row is index 9.
                DataGridViewColumn queueIdColumn = dgvFax.Columns["QueueID"];
                dgvFax.Sort(queueIdColumn, System.ComponentModel.ListSortDirection.Ascending);
                if (dgvFax.RowCount >= 5) dgvFax.FirstDisplayedScrollingRowIndex = dgvFax.RowCount-5;
                return true;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // The grid keeps the rows of the last poll, so no faxes are sent from it.
                MessageBox.Show("Error Accessing the database:" + ex.Message);
                return false;
            }
            finally
            {
                sqlCon.Close();
            }
            
        }

        /// <summary>
        /// Processes every dgvFax row whose StatusID cell (index 4) is Q, in grid order. An empty
        /// number marks the row E. Otherwise a PDF and a TIFF are produced, and the TIFF is
        /// submitted, archived and deleted before the row is marked P. All of this runs on the UI
        /// thread, and each external program may hold it for up to 30 seconds in Run.
        /// </summary>
        private void SendFax()
        {
            int count = dgvFax.RowCount;
            int i = 0;
            string patientname;
            String DocumentName = "Patient Report";
            for (i = 0; i < count; i++ )
            {
                // Cells are read by position, so reordering the SELECT in GetData changes what
                // these casts see. The (int) casts need EncounterID and QueueID to be int columns.
                if ((string)dgvFax.Rows[i].Cells[4].Value != "Q") continue;
                
                EncounterID  =(int)dgvFax.Rows[i].Cells[0].Value;
                patientname = (string)dgvFax.Rows[i].Cells[1].Value;
                DeliveryQueueID = (int)dgvFax.Rows[i].Cells[5].Value;
                // DBNull and an empty string both count as no number and skip CheckPhoneNumber.
                if ((dgvFax.Rows[i].Cells[2].Value == DBNull.Value) || ((string)dgvFax.Rows[i].Cells[2].Value == ""))
                {
                    phonenum = "";
                }
                else
                {
                    if (Config.Debug) Program.Println("Phone number from Instar is " + dgvFax.Rows[i].Cells[2].Value);
                    phonenum = CheckPhoneNumber((string)dgvFax.Rows[i].Cells[2].Value);
                }
                txtName.Text = patientname;
                txtNumber.Text = phonenum;
                // CheckPhoneNumber returns empty for anything it rejects, so this one test covers
                // both missing and malformed numbers.
                if (phonenum.Length==0)
                {
                    ValidNumber = false;
                    Program.Println("Invalid phone number" + phonenum);
                    txtStatus.Text = "Invalid phone number";
                    if (cbUpdate.Checked) UpdateData(ValidNumber);
                    continue;
                }
                ValidNumber = true;
                txtStatus.Text = "Valid phone number";
                DocumentName = "Patient Report from Connect RIS";
                // FaxPath is joined by plain concatenation, so it needs a trailing separator. For
                // example, FaxPath C:\Fax\ and encounter 1234 give C:\Fax\1234.pdf.
                string pdfpath = Config.FaxPath + EncounterID.ToString() + ".pdf";
                if (Config.Debug) Program.Println("Found encounter " + EncounterID.ToString());
                // Run programs to generate the fax pdf and tiff file.
                string fconverter = Config.TXFileConverterPath;
                string fconverterargs = EncounterID.ToString() + " " + pdfpath + " PDF";
                // A PDF left from an earlier run is removed first, so the TIFF step can only use a
                // file the converter has just written.
                if (File.Exists(pdfpath))
                {
                    File.Delete(pdfpath);
                }
                // The converter's result is not checked here. Whether a TIFF exists afterwards
                // decides if the fax is sent.
                Run(fconverter, fconverterargs);
                // Starts from the server's default fax settings and overrides the recipient and
                // the document name.
                FaxInformations faxInfos = server.GetDefaultInformations();
                faxInfos.RecipientName = patientname;
                faxInfos.RecipientNumber = phonenum;
                faxInfos.DocumentName = DocumentName;
                if (Config.Debug) Program.Println("Finished generating fax informations");
                Program.Println("Sending fax to " + faxInfos.RecipientName + " Phone number " +faxInfos.RecipientNumber +" Encounter ID " + EncounterID.ToString());
                txtStatus.Text = "Sending fax";
                // With the example above this writes C:\Fax\1234.tif.
                string tifpath = PrintPDFtoTIFF(pdfpath);
                if (File.Exists(tifpath))
                {
                    if (Config.Debug) Program.Println("Finished Generating TIFF file");
                    FaxJob job = FaxDataInformations.Send(server, faxInfos, tifpath);
                    if (job != null)
                    {
                        RefreshJobs();
                        bindingSourceJobs.Position = server.Jobs.IndexOf(job);
                    }
                    // The archive folder sits beside the TIFF, for example
                    // C:\Fax\Archive\1234.tif. An archive copy that already exists is kept, not
                    // overwritten, and the working TIFF is deleted either way.
                    if (!Directory.Exists(Path.GetDirectoryName(tifpath) + "\\Archive"))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(tifpath) + "\\Archive");
                    }
                    if (!File.Exists( (Path.GetDirectoryName(tifpath) + "\\Archive\\" + Path.GetFileName(tifpath)) ))
                    File.Copy(tifpath, Path.GetDirectoryName(tifpath) + "\\Archive\\" + Path.GetFileName(tifpath));
                    File.Delete(tifpath);
                    if (Config.Debug) Program.Println("Finished processing file");
                    // The row is marked done once the fax service has taken the job. When Send
                    // returns null the row stays 'Q' for the next poll. Delivery is not waited for.
                    if (cbUpdate.Checked && job != null) UpdateData(ValidNumber);
                }
                else
                    Program.Println("Error Generating TIFF file");
            }
        }

        /// <summary>
        /// Strips parentheses, hyphens and spaces, drops the leading 1 of an 11-digit number, and
        /// accepts only 10 or 7 characters that are all digits. For example, (555) 123-4567 and
        /// 1-555-123-4567 both become 5551234567 and go on to CheckAreaCode, while 555-12a4 returns
        /// empty.
        /// </summary>
        private string CheckPhoneNumber(string phone)
        {
            int i = 0;
            Boolean val = false;

            phone = phone.Replace("(", "");
            phone = phone.Replace(")", "");
            phone = phone.Replace("-", "");
            phone = phone.Replace(" ", "");

            if ((phone.Length == 11) && (phone[0] == '1')) phone = phone.Substring(1);
            if ((phone.Length == 10) || (phone.Length == 7))
            {
                // The loop stops at the last index or at the first non-digit, so i reaches
                // Length-1 only when every earlier character is a digit. The check below then
                // tests that last character: i ends at 9 for ten digits and at 6 for seven.
                while (char.IsNumber(phone[i]) && (i < phone.Length - 1))
                {
                    val = true;
                    i++;
                }
                if (i > 1) if (!char.IsNumber(phone[i])) val = false;
                if ((val) && ((i == 6) || (i == 9)))
                { 
                    phone = CheckAreaCode(phone);
                    return phone;
                }
            }
            return "";

            // This part of the code removes parentheses, spaces and -. It then confirms whether we have a valid 10 digit phone number.
            // Then it parses through to see if there is a valid 7 or 10 digit phone number.
        }

        /// <summary>
        /// Builds the dial string from the first Windows Telephony Location in HKLM. It prefixes that
        /// location's OutsideAccess digits. A leading 1 is added when the number's area code matches
        /// no AreaCodeRules entry. A matching rule with Flags 1 strips the area code. 7-digit input
        /// never gets the 1.
        /// </summary>
        private string CheckAreaCode(string phone)
        {

            // Cleared below when an area code rule matches or when the number has no area code.
            string longDistancePrefix = "1";
            string numberAreaCode;
            // Only a 10-digit number carries an area code. A 7-digit number compares with an empty
            // code.
            if (phone.Length == 10) numberAreaCode = phone.Substring(0, 3);
            else numberAreaCode = "";
            Microsoft.Win32.RegistryKey locationsKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Telephony\\Locations");
            string[] locationSubKeyNames = locationsKey.GetSubKeyNames();
            foreach (string locationName in locationSubKeyNames)
            {
                Microsoft.Win32.RegistryKey locationKey = locationsKey.OpenSubKey(locationName);
                if (locationKey == null)
                {
                    continue;
                }
                else
                {

                    string defaultareacode = locationKey.GetValue("AreaCode").ToString();
                    Microsoft.Win32.RegistryKey AreaCodeRuleskey =
                        Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Telephony\\Locations\\" +
                        locationName + "\\AreaCodeRules");
                    string[] AreaCodeRulesSubKeyNames = AreaCodeRuleskey.GetSubKeyNames();
                    foreach (string ruleName in AreaCodeRulesSubKeyNames)
                    {
                        Microsoft.Win32.RegistryKey AreaCodeRuleKey = AreaCodeRuleskey.OpenSubKey(ruleName);
                        // A matching rule always drops the long-distance 1. Only Flags 1 also
                        // strips the three area code digits and keeps the last seven.
                        if (numberAreaCode == AreaCodeRuleKey.GetValue("AreaCodeToCall").ToString())
                        {
                            if (AreaCodeRuleKey.GetValue("Flags").ToString() == "1")// 10-digit number 
                            {
                                phone = phone.Substring(3, 7);
                            }
                            longDistancePrefix = "";
                        }
                        AreaCodeRuleKey.Close();
                    }
                    AreaCodeRuleskey.Close();
                    // With OutsideAccess 9, the number 5551234567 ends as 915551234567 when no
                    // rule matched. It ends as 95551234567 when a rule without Flags 1 matched,
                    // and as 91234567 with Flags 1. A 7-digit 1234567 ends as 91234567.
                    string outsideAccess = locationKey.GetValue("OutsideAccess").ToString();
                    // Remove any \0 from string using index and TrimEnd
                    int index = outsideAccess.IndexOf('\0');
                    if (index > 0)
                    {
                        outsideAccess = outsideAccess.TrimEnd('\0');
                    }
                    if (numberAreaCode == "")
                    {
                        longDistancePrefix = "";
                    }

                    // Only the first location is used, so with several locations the prefixes do
                    // not pile up on the same phone string.
                    phone = outsideAccess + longDistancePrefix + phone;
                    locationKey.Close();
                    break;
                }
            }
            // When no location subkey could be opened, the number is returned unchanged, with no
            // prefix.
            locationsKey.Close();
            return phone;
        }

        /// <summary>
        /// Marks the row with DeliveryQueueID: P with the current time as status text for a valid
        /// number, E with an error text otherwise. It relies on SendFax having set DeliveryQueueID
        /// and phonenum for the current row. On a database error the message is shown and the row
        /// keeps Q, so a later poll processes it again.
        /// </summary>
        private void UpdateData(bool ValidNumber)
        {
            var dataSource = ".";
            var database = "Instar NET";
            var login = "CONNECTAPP";
            var pass = "PASSWORD_PLACEHOLDER";

            // Same connection string fallback as in GetData.
            var conString = Config.ConnectionString;

            System.Data.SqlClient.SqlConnection sqlCon = null;
            if (string.IsNullOrEmpty(conString))
            {
                sqlCon = new System.Data.SqlClient.SqlConnection();
            }
            else
            {
                sqlCon = new System.Data.SqlClient.SqlConnection(conString);
            }
            try
            {
                var sb = new System.Data.SqlClient.SqlConnectionStringBuilder();
                sb.DataSource = dataSource;
                sb.InitialCatalog = database;
                sb.IntegratedSecurity = false;
                sb.UserID = login;
                sb.Password = pass;
                if (string.IsNullOrEmpty(conString)) sqlCon.ConnectionString = sb.ConnectionString;
                string sqlText;
                string status;
                if (ValidNumber)
                {
                sqlText = "UPDATE MessageEngineDeliveryQueue SET DeliveryQueueStatusID = 'P', DeliveryQueueStatus = @Status  WHERE DeliveryQueueID = @QueueID";
                status = DateTime.Now.ToString();
                }
                else
                {
                    sqlText = "UPDATE MessageEngineDeliveryQueue SET DeliveryQueueStatusID = 'E', DeliveryQueueStatus = @Status  WHERE DeliveryQueueID = @QueueID";
                    status = "Invalid Phone Number " + phonenum;
                }
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sqlText, sqlCon);
                // Both values are passed as parameters, so the status text and queue ID are not
                // spliced into the SQL text.
                cmd.Parameters.AddWithValue("@Status", status);
                cmd.Parameters.AddWithValue("@QueueID", DeliveryQueueID.ToString());
                sqlCon.Open();
                cmd.ExecuteNonQuery();
                sqlCon.Close();
                if (ValidNumber) txtStatus.Text = "Complete"; else txtStatus.Text = "Error";
                if (Config.Debug) Program.Println(sqlText);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                MessageBox.Show("Error Accessing the database:" + ex.Message);
            }
            finally
            {
                sqlCon.Close();
            }
            
        }

        /// <summary>
        /// Starts Prog hidden with both output streams redirected and waits at most 30 seconds. It
        /// returns nothing, so callers judge success by the files the program leaves behind. Any
        /// stderr text is written to the log.
        /// </summary>
        private void Run(String Prog, String Args)
        {
            if (Config.Debug) Program.Println("Staring run " + Prog + " " + Args);
            var p = new System.Diagnostics.Process();
            p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo(Prog, Args);
            // UseShellExecute must be false for stream redirection to be allowed.
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            startInfo.CreateNoWindow = true;
            p.StartInfo = startInfo;

            // Stderr is read in the background, so a child that keeps it open cannot hold this
            // thread past the 30-second limit. Stdout is drained asynchronously, so a full stdout
            // pipe cannot stall the child.
            p.Start();
            // No OutputDataReceived handler is attached, so stdout lines are read and discarded.
            p.BeginOutputReadLine();
            var errorRead = p.StandardError.ReadToEndAsync();
            p.WaitForExit(30000);
            // A child still running after the wait is killed only when Responding is false.
            // Otherwise Close releases this Process object and leaves the child running.
            if (!p.HasExited)
            {
                if (p.Responding)
                {
                    p.Close();
                } else {
                    p.Kill();
                }
                
            }
            // When the child has gone its stderr ends. A helper that still holds it is waited for
            // one second at most.
            var errorStr = errorRead.Wait(1000) ? errorRead.Result : "";

            if (Config.Debug) Program.Println("Ran " + Prog + " " + Args);

            if (!string.IsNullOrEmpty(errorStr))
            {
                Program.Println("Error in program: " + errorStr);
            }
            p.Dispose();
        }
        //Method to generate Tiff file
        string PrintPDFtoTIFF(string PDFFilePath)
        {
            // For example, C:\Fax\1234.pdf gives C:\Fax\1234.tif in the same folder.
            string TIFFFilePath = Path.Combine(Path.GetDirectoryName(PDFFilePath), Path.GetFileNameWithoutExtension(PDFFilePath) + ".tif");
            string programpath = Config.ConvertPath;
            // Renders at 200 dpi, reduces to one-bit monochrome and stores the result with CCITT
            // Group 4 compression, the usual fax encoding.
            string args = "-colorspace cmyk -density 200 " + PDFFilePath + " -resize 100% -monochrome -compress Group4 " + TIFFFilePath;
            Run(programpath, args);
            // The path is returned whether or not the conversion produced the file. SendFax checks
            // File.Exists before sending.
            return TIFFFilePath;
        }

        /// <summary>
        /// Runs before Shown. Settings are read first because the timers, Tick and the server setup
        /// all use Config. pollTimer polls every 30 s and timerLog prunes logs hourly (3,600,000
        /// ms). The direct Tick call makes the first poll happen at start-up, not 30 s later.
        /// </summary>
        private void FaxControlPanel_Load(object sender, EventArgs e)
        {
            Config.ReadAppSettings();
            FaxConnection fc = new FaxConnection();
            server = fc.Initialize();
            pollTimer.Tick += new EventHandler(Tick);
            pollTimer.Interval = 30000;
            timerCountdown.Interval = 1000;
            pollTimer.Enabled = true;
            timerCountdown.Enabled = true;
            timerLog.Interval = 3600000;
            timerLog.Enabled = true;
            
            Tick(null, null);
        }

        private void FaxControlPanel_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Both timers stop while the setup dialog runs and start again when ShowConfig returns, so
        /// no poll fires during that call.
        /// </summary>
        private void btnConfig_Click(object sender, EventArgs e)
        {
            StopTimer();
            Config config = new Config();
            config.ShowConfig(config);
            StartTimer();
        }

        private void timerCountdown_Tick(object sender, EventArgs e)
        {
            // With a 30000 ms interval this counts 29 down to 0 and then reloads to 30. It is not
            // synchronised with pollTimer, so the display can drift from the real poll.
            int intervalSeconds = pollTimer.Interval / 1000;
            if (seconds <= 0) seconds = intervalSeconds;
            seconds--;
            tbCountdown.Text = seconds.ToString();
            tbInterval.Text = intervalSeconds.ToString();
        }

        /// <summary>
        /// Deletes logs in the folder of Config.MESSAGE_LOG that match *fax.log and are more than
        /// Config.LogDays days old. Age is measured from midnight of the log date. With LogDays 7
        /// at 10:00, a log dated seven days ago is 7.42 days old and is deleted, while one dated
        /// six days ago is 6.42 days old and is kept.
        /// </summary>
        private void RemoveLogs()
        {
            var path = System.IO.Path.GetDirectoryName(Config.MESSAGE_LOG);
            var dirfiles = System.IO.Directory.GetFiles(path,"*fax.log");
            DateTime logdate, curd;
            string ds;
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
            curd = DateTime.Now;
            foreach (string file in dirfiles)
            {
                ds = Path.GetFileNameWithoutExtension(file);
                // Log names are a yyyyMMdd date followed by "_fax.log", as Println writes them.
                // Any file whose remainder does not parse exactly is skipped.
                ds = ds.Replace("_fax", "");
                 if (!DateTime.TryParseExact(ds, "yyyyMMdd", culture, System.Globalization.DateTimeStyles.None, out logdate)) continue;
                {
                    TimeSpan ts = curd.Subtract(logdate);
                    if (ts.TotalDays > Config.LogDays)
                    {
                       System.IO.File.Delete(file);
                    }
                }
            }
        }

        /// <summary>
        /// Minimising hides the form and its taskbar button. The tray icon's double-click or its
        /// Restore menu item brings it back.
        /// </summary>
        private void FaxControlPanel_Resize(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.ShowInTaskbar = false;
                notifyIcon.Visible = true;
                this.Hide();
            }
        }

        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            WindowState = FormWindowState.Normal;
            ShowInTaskbar = true;
            Show();
        }

        private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            WindowState = FormWindowState.Normal;
            ShowInTaskbar = true;
            Show();
        }

        private void restoreMenuItem_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Normal;
            ShowInTaskbar = true;
            Show();
        }

        private void exitMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opens the current message log in Notepad. The process is started and not waited for.
        /// </summary>
        private void viewLogMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = "notepad.exe";
            p.StartInfo.Arguments = Config.MESSAGE_LOG;
            p.Start();
        }

        /// <summary>
        /// Fires hourly, as set in FaxControlPanel_Load.
        /// </summary>
        private void timerLog_Tick(object sender, EventArgs e)
        {
            if (Config.Debug) Program.Println("Removing logs");
            RemoveLogs();
        }

        private void FaxControlPanel_MinimumSizeChanged(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                ShowInTaskbar = false;
                notifyIcon.Visible = true;
            }
        }
    }

}
