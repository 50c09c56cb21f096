/*
 * Holds the fax service's settings in static fields, loads them from the executable's appSettings,
 * lets the user edit them in a modal form, and writes them back. ReadAppSettings reads
 * ConfigurationManager.AppSettings and, when the section is empty, first seeds defaults with
 * CreateAppSettings. It then checks paths against the file system and the device name against
 * installed printers, copying each passing value into the static fields. A failed check or an
 * exception leads to ShowConfig, which fills the controls from the statics and checks the edited
 * values on OK. On success it calls WriteAppSettings, which rebuilds every appSettings entry from
 * the statics.
 */
namespace FaxControl
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Data.SqlClient;
    using System.Collections.Specialized;
    using System.Configuration;
    using System.IO;


    /// <summary>
    /// Serves both as the settings dialog and as the store of settings; the fields below are
    /// static, so every instance of the dialog edits the same values.
    /// </summary>
    public class Config : Form
    {
        private IContainer components = null;

        /// <summary>
        /// These initial values stay in effect until ReadAppSettings overwrites them; MESSAGE_LOG
        /// takes LogPath only when that path's directory exists.
        /// </summary>
        public static string MESSAGE_LOG = "C:\\connectdata\\log\\Fax.log";
        public static string DSName = ".";
        public static string InitialCatalogName = "Instar NET";
        public static string UserID = "CONNECTAPP";
        public static string Password = "<password>";
        public static string SProcName = "pr_InputReportData";
        /// <summary>
        /// TXFileConverterPath, FaxPath and ConvertPath are filled by ReadAppSettings only after
        /// File.Exists or Directory.Exists passes, and FaxDeviceName only on an installed printer
        /// with the same name, so an empty value here means no valid setting has been read.
        /// </summary>
        public static string TXFileConverterPath = "";
        public static string FaxPath = "";
        public static string FaxServerName = "";
        public static string FaxDeviceName = "";
        public static string ConvertPath = "";
        /// <summary>
        /// Debug starts true, but ReadAppSettings sets it from DebugLog, where any text other than
        /// "true" gives false.
        /// </summary>
        public static bool Debug = true;
        /// <summary>
        /// A LogDays value that is zero or negative is replaced by 30 both on read and on write.
        /// </summary>
        public static int LogDays = 30;
        public Config()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Seeds the appSettings section with default entries and saves them to the running
        /// executable's config file. ReadAppSettings calls it only when the section has no entries
        /// at all.
        /// </summary>
        public static void CreateAppSettings()
        {
            // Element 0 of the command-line arguments is the program itself; Path.Combine returns
            // it unchanged when it is already a rooted path, otherwise it is taken relative to the
            // current directory.
            string exeFile = Environment.GetCommandLineArgs()[0];
            string exeName = Path.Combine(Environment.CurrentDirectory, exeFile);

            Configuration config = ConfigurationManager.OpenExeConfiguration(exeName);

            string sectionName = "appSettings";

            string key = "RISConnectionString";
            string value = "Server=127.0.0.1;Database=InStar NET;User ID=CONNECTAPP;Password=<password>";
            config.AppSettings.Settings.Add(key, value);

            key = "LogPath";
            value = @"C:\CONNECTDATA\LOG\Fax.log";
            config.AppSettings.Settings.Add(key, value);

            key = "FaxPath";
            value = @"C:\CONNECTDATA\";
            config.AppSettings.Settings.Add(key, value);

            key = "StoredProcedure";
            value = "pr_InputReportData";
            config.AppSettings.Settings.Add(key, value);

            key = "TXFileConverterPath";
            value = "c:\\Instar\\TXFileConverter\\TXFileConverter.exe";
            config.AppSettings.Settings.Add(key, value);

            key = "FaxServerName";
            value = "localhost";
            config.AppSettings.Settings.Add(key, value);

            key = "FaxDeviceName";
            value = "Fax";
            config.AppSettings.Settings.Add(key, value);

            key = "ConvertPath";
            value = @"C:\Program Files (x86)\ImageMagick-6.7.3-Q8\convert.exe";
            config.AppSettings.Settings.Add(key, value);

            // The seeded DebugLog is false even though the Debug field starts true, so the first
            // read after seeding turns debug output off.
            key = "DebugLog";
            value = "false";
            config.AppSettings.Settings.Add(key, value);

            key = "LogDays";
            value = "30";
            config.AppSettings.Settings.Add(key, value);

            config.Save(ConfigurationSaveMode.Modified);

            // Without this refresh, the next ConfigurationManager.AppSettings read in
            // ReadAppSettings would still see the cached, empty section instead of the entries
            // just saved.
            ConfigurationManager.RefreshSection(sectionName);

            AppSettingsSection faxSection =
            (AppSettingsSection)config.GetSection(sectionName);

            // Passes the saved section's raw XML to Program.Println.
            Program.Println(faxSection.SectionInformation.GetRawXml()); 
 

        }

        /// <summary>
        /// Rebuilds appSettings from the static fields in the executable's own config file. The
        /// collection is cleared first, so each key is added exactly once. Each empty field falls
        /// back to a built-in default; for example, an empty FaxPath is written as c:\instar\.
        /// </summary>
        public static void WriteAppSettings()
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

            string value="";

            config.AppSettings.Settings.Clear();

            // ConnectionString is null before any read, and also when the RISConnectionString key
            // was missing, so the default string is written in both cases.
            if (string.IsNullOrEmpty(Config.ConnectionString))
            {
                value = "Server=127.0.0.1;Database=InStar NET;User ID=CONNECTAPP;Password=<password>";
            }
            else
                value = Config.ConnectionString;

            string key = "RISConnectionString";
            config.AppSettings.Settings.Add(key, value);


            key = "LogPath";
            if (string.IsNullOrEmpty(MESSAGE_LOG))
            {
                value = "c:\\connectdata\\log\\fax.log";
            }
            else value = MESSAGE_LOG;
            config.AppSettings.Settings.Add(key, value);

            key = "FaxPath";
            if (string.IsNullOrEmpty(Config.FaxPath))
            {
                value = "c:\\instar\\";
            }
            else value = Config.FaxPath;
            config.AppSettings.Settings.Add(key, value);

            key = "StoredProcedure";
            if (string.IsNullOrEmpty(Config.SProcName))
            {
                value = "pr_InputReportData";
            }
            else value = Config.SProcName;
            config.AppSettings.Settings.Add(key, value);

            key = "TXFileConverterPath";
            if (string.IsNullOrEmpty(Config.TXFileConverterPath))
            {
                value = @"c:\Instar\TXFileConverter\TXFileConverter.exe";
            }
            else value = Config.TXFileConverterPath;
            config.AppSettings.Settings.Add(key, value);

            key = "FaxServerName";
            if (string.IsNullOrEmpty(Config.FaxServerName))
            {
                value = "localhost";
            }
            else value = Config.FaxServerName;
            config.AppSettings.Settings.Add(key, value);

            key = "FaxDeviceName";
            if (string.IsNullOrEmpty(Config.FaxDeviceName))
            {
                value = "Fax";
            }
            else value = Config.FaxDeviceName;
            config.AppSettings.Settings.Add(key, value);

            key = "ConvertPath";
            if (string.IsNullOrEmpty(Config.ConvertPath))
            {
                value = "C:\\Program Files (x86)\\ImageMagick-6.7.3-Q8\\convert.exe";
            }
            else value = Config.ConvertPath;
            config.AppSettings.Settings.Add(key, value);

            key = "DebugLog";
            // Written in lowercase because ReadAppSettings compares against exactly "true".
            if (Config.Debug==true)
            {
                value = "true";
            }
            else value = "false";
            config.AppSettings.Settings.Add(key, value);

            key = "LogDays";
            // For example, LogDays of 0 or -5 is written as "30", and 14 is written as "14".
            if (Config.LogDays > 0)
                value = Config.LogDays.ToString();
            else value = "30";
            config.AppSettings.Settings.Add(key, value);


            config.Save(ConfigurationSaveMode.Modified);
 
        }


        public static NameValueCollection appSettings;
        /// <summary>
        /// Taken from RISConnectionString with no check; null when the key is absent.
        /// </summary>
        public static string ConnectionString;

        /// <summary>
        /// Loads the settings and checks them. A failed check keeps the field's current value and
        /// sets invalid instead of stopping, so every check runs before the dialog is shown once.
        /// </summary>
        public static void ReadAppSettings()
        {
            bool invalid = false;
            try
            {
                NameValueCollection settings = ConfigurationManager.AppSettings;
                if (settings.Count == 0)
                {
                    CreateAppSettings();
                    // The re-read sees the seeded entries because CreateAppSettings refreshed the
                    // section.
                    settings = ConfigurationManager.AppSettings;
                }
                ConnectionString = settings.Get("RISConnectionString");
                // A missing key gives a null directory name, which Directory.Exists reports as
                // false, so it counts as invalid.
                if (Directory.Exists(Path.GetDirectoryName((settings.Get("LogPath")))))
                    Config.MESSAGE_LOG = settings.Get("LogPath");
                else
                    invalid = true;

                // For the seeded C:\CONNECTDATA\ the directory part is C:\CONNECTDATA, so the
                // folder itself is tested; without the trailing separator its parent would be
                // tested instead.
                if (Directory.Exists(Path.GetDirectoryName(settings.Get("FaxPath"))))
                    Config.FaxPath = settings.Get("FaxPath");
                else
                    invalid = true;

                // StoredProcedure and FaxServerName are taken without any check.
                Config.SProcName = settings.Get("StoredProcedure");

                if (File.Exists(settings.Get("TXFileConverterPath")))
                    Config.TXFileConverterPath = settings.Get("TXFileConverterPath");
                else
                    invalid = true;

                Config.FaxServerName = settings.Get("FaxServerName");

                // Reset first so that only an installed printer whose name matches the setting
                // exactly, case included, can set it; otherwise the empty value marks the settings
                // invalid.
                Config.FaxDeviceName = "";

                foreach (String prn in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    if (settings.Get("FaxDeviceName") == prn)
                        Config.FaxDeviceName = prn;
                }
                if (Config.FaxDeviceName == "")
                {
                    invalid = true;
                }
                if (File.Exists(settings.Get("ConvertPath")))
                    Config.ConvertPath = settings.Get("ConvertPath");
                else
                    invalid = true;

                if (settings.Get("DebugLog") == "true")
                    Config.Debug = true;
                else
                    Config.Debug = false;

                int LogDays;

                // TryParse leaves 0 on a missing or non-numeric value, which the next test turns
                // into 30.
                int.TryParse(settings.Get("LogDays"), out LogDays);

                if (LogDays > 0)
                    Config.LogDays = LogDays;
                else
                    Config.LogDays = 30;

 
                                

                if (Config.Debug)
                {
                    // Prints index, key and value for each entry.
                    for (int i = 0; i < settings.Count; i++)
                        Program.Println(i + " " + settings.AllKeys[i] + " " + settings[i]);
                }
            }
            catch (Exception ex)
            {
                // An exception skips all checks after it; fields not yet reached keep their
                // earlier values.
                Program.Println("ReadAppSettings:"+ex.ToString());
                System.Windows.Forms.MessageBox.Show("Invalid settings, please update");
                invalid = true;
            }

            // Any failed check, or any exception, opens the dialog modally. The timer of a new
            // FaxControlPanel instance is stopped around the dialog and started again afterwards.
            // That instance is then disposed, so its tray icon goes with it.
            if (invalid)
            {
                FaxControlPanel fcp;
                Config c;
                fcp = new FaxControlPanel();
                fcp.StopTimer();
                c = new Config();
                c.ShowConfig(c);
                fcp.StartTimer();
                fcp.Dispose();
            }

        }


        /// <summary>
        /// Each failed check reopens the dialog through a nested ShowConfig call on the same form,
        /// and faxPrinter.Items is filled again on every call. When the nested call returns, the
        /// outer call returns too: the nested one has saved the settings, or was cancelled.
        /// </summary>
        public void ShowConfig(Config c)
        {

            DialogResult dr;
            // The controls are refilled from the statics on every call, so a nested call shows the
            // field that the failed check just blanked.
            c.txtServerName.Text = Config.FaxServerName;
            c.txtConnectionString.Text = Config.ConnectionString;
            c.txtTXFileConverter.Text = Config.TXFileConverterPath;
            c.txtFaxPath.Text = Config.FaxPath;
            c.txtConvert.Text = Config.ConvertPath;
            c.txtLogPath.Text = Config.MESSAGE_LOG;
            c.cbDebug.Checked = Config.Debug;
            c.txtLogDays.Text = Config.LogDays.ToString();

            // Cleared because this method runs again for each failed check on the same form;
            // otherwise the printer list would be duplicated.
            faxPrinter.Items.Clear();
            foreach (String prn in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                faxPrinter.Items.Add(prn);
                // faxPrinter is a DropDownList, so its Text is set only on an exact match; if no
                // printer matches, nothing is selected.
                if (Config.FaxDeviceName == prn)
                    faxPrinter.Text = prn;
            }

            // Returns OK or Cancel through the DialogResult set on the ok and cancel buttons.
            dr = c.ShowDialog();

            if (dr == DialogResult.OK)
            {
                // Server name and connection string are accepted as typed, with no check.
                Config.FaxServerName = c.txtServerName.Text;

                Config.ConnectionString = c.txtConnectionString.Text;


                // The checks run in order: converter, fax folder, convert.exe, log path. A field
                // that passed is already stored in the statics, so if a later check fails and the
                // nested dialog is cancelled, that new value stays in memory but is not saved.
                if (File.Exists(c.txtTXFileConverter.Text))
                    Config.TXFileConverterPath = c.txtTXFileConverter.Text;
                else
                {
                    // On a failed check the field is blanked and the dialog reopens. If the user
                    // cancels, the value from before is put back and nothing is saved.
                    string before = Config.TXFileConverterPath;
                    Config.TXFileConverterPath="";
                    MessageBox.Show("Invalid path to TXFileConverter");
                    c.ShowConfig(c);
                    // c.DialogResult holds the result of the nested ShowDialog call that has just
                    // returned.
                    if (c.DialogResult != DialogResult.OK) Config.TXFileConverterPath = before;
                    return;
                }
                    

                // Example: the folder browser gives C:\faxes, whose directory part is C:\, which
                // exists; C:\faxes also exists as a folder, so the stored value becomes C:\faxes\.
                if (Directory.Exists(Path.GetDirectoryName(c.txtFaxPath.Text)))
                {
                    Config.FaxPath  = c.txtFaxPath.Text;
                    // A folder as the folder browser gives it ends in no separator, and SendFax
                    // joins file names to it by plain concatenation.
                    if (Directory.Exists(Config.FaxPath) && !Config.FaxPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        Config.FaxPath += Path.DirectorySeparatorChar;
                }
                else
                {
                    string before = Config.FaxPath;
                    Config.FaxPath = "";
                    MessageBox.Show("Invalid path to Fax directory, please point to a writable directory");
                    c.ShowConfig(c);
                    if (c.DialogResult != DialogResult.OK) Config.FaxPath = before;
                    return;
                }
                    

                if (File.Exists(c.txtConvert.Text))
                    Config.ConvertPath = c.txtConvert.Text;
                else
                {
                    string before = Config.ConvertPath;
                    Config.ConvertPath = "";
                    MessageBox.Show("Invalid path to ImageMagick convert.exe");
                    c.ShowConfig(c);
                    if (c.DialogResult != DialogResult.OK) Config.ConvertPath = before;
                    return;
                }

                // Example: C:\logs, chosen as a folder, becomes C:\logs\fax.log; C:\logs\new.txt,
                // not yet existing, becomes C:\logs\fax.log; an existing file is kept as typed.
                if (Directory.Exists(Path.GetDirectoryName(c.txtLogPath.Text)))
                {
                    // A folder, as the folder browser gives it, gets fax.log inside it. A file that
                    // does not exist yet is written as fax.log in its directory.
                    if (Directory.Exists(c.txtLogPath.Text))
                        Config.MESSAGE_LOG = Path.Combine(c.txtLogPath.Text, "fax.log");
                    else if (!File.Exists(c.txtLogPath.Text))
                        Config.MESSAGE_LOG = Path.GetDirectoryName(c.txtLogPath.Text) + "\\fax.log";
                    else
                        Config.MESSAGE_LOG = c.txtLogPath.Text;
                }
                else
                {
                    string before = Config.MESSAGE_LOG;
                    Config.MESSAGE_LOG="";
                    MessageBox.Show("Invalid Log path, must be an accessible directory");
                    c.ShowConfig(c);
                    if (c.DialogResult != DialogResult.OK) Config.MESSAGE_LOG = before;
                    return;
                }

                // Taken without a check; it is empty when no printer was selected.
                Config.FaxDeviceName = c.faxPrinter.Text;

                Config.Debug = c.cbDebug.Checked;

                int LogDays;

                // A blank, non-numeric or non-positive entry leaves the previous LogDays
                // unchanged.
                int.TryParse(txtLogDays.Text, out LogDays);

                if (LogDays > 0)
                    Config.LogDays = LogDays;

                // Writes every static field, including those the dialog did not change.
                Config.WriteAppSettings();

            }

            

        }




        /// <summary>
        /// Cancelling the file dialog leaves the text box as it was; the chosen file is checked
        /// only when OK is pressed on the settings dialog.
        /// </summary>
        private void btnTXFileConverter_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                txtTXFileConverter.Text = openFileDialog.FileName;
        }

        private void btnConvert_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                txtConvert.Text = openFileDialog.FileName;
        }

        private void btnFaxPath_Click(object sender, EventArgs e)
        {
            // The browser opens at the current text. The chosen folder is stored without a trailing
            // separator, and on OK the setup adds it.
            folderBrowserDialog1.SelectedPath = txtFaxPath.Text;
            if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                txtFaxPath.Text = folderBrowserDialog1.SelectedPath;
        }

        /// <summary>
        /// The chosen folder becomes the text; on OK, ShowConfig turns a folder into fax.log inside
        /// it.
        /// </summary>
        private void btnLogPath_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.SelectedPath = txtLogPath.Text;
            if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                txtLogPath.Text = folderBrowserDialog1.SelectedPath;
        }

        private void faxPrinter_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void Config_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The dialog closes through the button's DialogResult, not through this handler.
        /// </summary>
        private void ok_Click(object sender, EventArgs e)
        {

        }



        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ConfigGroup = new System.Windows.Forms.GroupBox();
            this.btnLogPath = new System.Windows.Forms.Button();
            this.txtLogPath = new System.Windows.Forms.TextBox();
            this.faxPrinter = new System.Windows.Forms.ComboBox();
            this.txtConvert = new System.Windows.Forms.TextBox();
            this.txtFaxPath = new System.Windows.Forms.TextBox();
            this.txtConnectionString = new System.Windows.Forms.TextBox();
            this.txtServerName = new System.Windows.Forms.TextBox();
            this.btnTXFileConverter = new System.Windows.Forms.Button();
            this.btnFaxPath = new System.Windows.Forms.Button();
            this.btnConvert = new System.Windows.Forms.Button();
            this.txtTXFileConverter = new System.Windows.Forms.TextBox();
            this.cancel = new System.Windows.Forms.Button();
            this.ok = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            System.Windows.Forms.Label label32 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label29 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label28 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label25 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label23 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label26 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            this.cbDebug = new System.Windows.Forms.CheckBox();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            this.txtLogDays = new System.Windows.Forms.TextBox();
            this.ConfigGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // label32
            // 
            label32.Location = new System.Drawing.Point(7, 195);
            label32.Name = "label32";
            label32.Size = new System.Drawing.Size(144, 20);
            label32.TabIndex = 1;
            label32.Text = "Fax Device Name";
            label32.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label29
            // 
            label29.Location = new System.Drawing.Point(8, 93);
            label29.Name = "label29";
            label29.Size = new System.Drawing.Size(144, 20);
            label29.TabIndex = 1;
            label29.Text = "Convert.exe";
            label29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label28
            // 
            label28.Location = new System.Drawing.Point(8, 126);
            label28.Name = "label28";
            label28.Size = new System.Drawing.Size(144, 20);
            label28.TabIndex = 1;
            label28.Text = "Path to Fax files";
            label28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label25
            // 
            label25.Location = new System.Drawing.Point(8, 68);
            label25.Name = "label25";
            label25.Size = new System.Drawing.Size(144, 20);
            label25.TabIndex = 1;
            label25.Text = "TXFileConverter";
            label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label23
            // 
            label23.Location = new System.Drawing.Point(8, 13);
            label23.Name = "label23";
            label23.Size = new System.Drawing.Size(144, 20);
            label23.TabIndex = 1;
            label23.Text = "Server";
            label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label26
            // 
            label26.Location = new System.Drawing.Point(8, 39);
            label26.Name = "label26";
            label26.Size = new System.Drawing.Size(144, 20);
            label26.TabIndex = 6;
            label26.Text = "RIS Connect String";
            label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(8, 155);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(144, 20);
            label1.TabIndex = 13;
            label1.Text = "Path for Logs";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ConfigGroup
            // 
            this.ConfigGroup.Controls.Add(this.txtLogDays);
            this.ConfigGroup.Controls.Add(label2);
            this.ConfigGroup.Controls.Add(this.cbDebug);
            this.ConfigGroup.Controls.Add(this.btnLogPath);
            this.ConfigGroup.Controls.Add(this.txtLogPath);
            this.ConfigGroup.Controls.Add(label1);
            this.ConfigGroup.Controls.Add(this.faxPrinter);
            this.ConfigGroup.Controls.Add(this.txtConvert);
            this.ConfigGroup.Controls.Add(this.txtFaxPath);
            this.ConfigGroup.Controls.Add(this.txtConnectionString);
            this.ConfigGroup.Controls.Add(this.txtServerName);
            this.ConfigGroup.Controls.Add(this.btnTXFileConverter);
            this.ConfigGroup.Controls.Add(label26);
            this.ConfigGroup.Controls.Add(this.btnFaxPath);
            this.ConfigGroup.Controls.Add(this.btnConvert);
            this.ConfigGroup.Controls.Add(label32);
            this.ConfigGroup.Controls.Add(label29);
            this.ConfigGroup.Controls.Add(label28);
            this.ConfigGroup.Controls.Add(this.txtTXFileConverter);
            this.ConfigGroup.Controls.Add(label25);
            this.ConfigGroup.Controls.Add(label23);
            this.ConfigGroup.Location = new System.Drawing.Point(23, 26);
            this.ConfigGroup.Name = "ConfigGroup";
            this.ConfigGroup.Size = new System.Drawing.Size(470, 330);
            this.ConfigGroup.TabIndex = 2;
            this.ConfigGroup.TabStop = false;
            this.ConfigGroup.Text = "Config:";
            // 
            // btnLogPath
            // 
            this.btnLogPath.Location = new System.Drawing.Point(411, 155);
            this.btnLogPath.Name = "btnLogPath";
            this.btnLogPath.Size = new System.Drawing.Size(36, 23);
            this.btnLogPath.TabIndex = 15;
            this.btnLogPath.Text = "...";
            this.btnLogPath.UseVisualStyleBackColor = true;
            this.btnLogPath.Click += new System.EventHandler(this.btnLogPath_Click);
            // 
            // txtLogPath
            // 
            this.txtLogPath.Location = new System.Drawing.Point(158, 156);
            this.txtLogPath.Name = "txtLogPath";
            this.txtLogPath.Size = new System.Drawing.Size(247, 20);
            this.txtLogPath.TabIndex = 14;
            // 
            // faxPrinter
            // 
            this.faxPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.faxPrinter.FormattingEnabled = true;
            this.faxPrinter.Location = new System.Drawing.Point(158, 194);
            this.faxPrinter.Name = "faxPrinter";
            this.faxPrinter.Size = new System.Drawing.Size(164, 21);
            this.faxPrinter.TabIndex = 12;
            this.faxPrinter.SelectedIndexChanged += new System.EventHandler(this.faxPrinter_SelectedIndexChanged);
            // 
            // txtConvert
            // 
            this.txtConvert.Location = new System.Drawing.Point(158, 97);
            this.txtConvert.Name = "txtConvert";
            this.txtConvert.Size = new System.Drawing.Size(247, 20);
            this.txtConvert.TabIndex = 11;
            // 
            // txtFaxPath
            // 
            this.txtFaxPath.Location = new System.Drawing.Point(158, 126);
            this.txtFaxPath.Name = "txtFaxPath";
            this.txtFaxPath.Size = new System.Drawing.Size(247, 20);
            this.txtFaxPath.TabIndex = 10;
            // 
            // txtConnectionString
            // 
            this.txtConnectionString.Location = new System.Drawing.Point(159, 39);
            this.txtConnectionString.Name = "txtConnectionString";
            this.txtConnectionString.Size = new System.Drawing.Size(246, 20);
            this.txtConnectionString.TabIndex = 9;
            // 
            // txtServerName
            // 
            this.txtServerName.Location = new System.Drawing.Point(159, 13);
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.Size = new System.Drawing.Size(246, 20);
            this.txtServerName.TabIndex = 8;
            // 
            // btnTXFileConverter
            // 
            this.btnTXFileConverter.Location = new System.Drawing.Point(411, 68);
            this.btnTXFileConverter.Name = "btnTXFileConverter";
            this.btnTXFileConverter.Size = new System.Drawing.Size(36, 23);
            this.btnTXFileConverter.TabIndex = 7;
            this.btnTXFileConverter.Text = "...";
            this.btnTXFileConverter.UseVisualStyleBackColor = true;
            this.btnTXFileConverter.Click += new System.EventHandler(this.btnTXFileConverter_Click);
            // 
            // btnFaxPath
            // 
            this.btnFaxPath.Location = new System.Drawing.Point(411, 126);
            this.btnFaxPath.Name = "btnFaxPath";
            this.btnFaxPath.Size = new System.Drawing.Size(36, 20);
            this.btnFaxPath.TabIndex = 4;
            this.btnFaxPath.Text = "...";
            this.btnFaxPath.UseVisualStyleBackColor = true;
            this.btnFaxPath.Click += new System.EventHandler(this.btnFaxPath_Click);
            // 
            // btnConvert
            // 
            this.btnConvert.Location = new System.Drawing.Point(411, 95);
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Size = new System.Drawing.Size(36, 23);
            this.btnConvert.TabIndex = 3;
            this.btnConvert.Text = "...";
            this.btnConvert.UseVisualStyleBackColor = true;
            this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
            // 
            // txtTXFileConverter
            // 
            this.txtTXFileConverter.Location = new System.Drawing.Point(158, 68);
            this.txtTXFileConverter.Name = "txtTXFileConverter";
            this.txtTXFileConverter.Size = new System.Drawing.Size(247, 20);
            this.txtTXFileConverter.TabIndex = 0;
            // 
            // cancel
            // 
            this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel.Location = new System.Drawing.Point(305, 359);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(75, 23);
            this.cancel.TabIndex = 9;
            this.cancel.Text = "Cancel";
            this.cancel.UseVisualStyleBackColor = true;
            // 
            // ok
            // 
            this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ok.Location = new System.Drawing.Point(131, 359);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(75, 23);
            this.ok.TabIndex = 8;
            this.ok.Text = "OK";
            this.ok.UseVisualStyleBackColor = true;
            this.ok.Click += new System.EventHandler(this.ok_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "All files (*.*)|*.*";
            // 
            // cbDebug
            // 
            this.cbDebug.AutoSize = true;
            this.cbDebug.Location = new System.Drawing.Point(11, 252);
            this.cbDebug.Name = "cbDebug";
            this.cbDebug.Size = new System.Drawing.Size(79, 17);
            this.cbDebug.TabIndex = 16;
            this.cbDebug.Text = "Debug Log";
            this.cbDebug.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(168, 252);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(144, 20);
            label2.TabIndex = 17;
            label2.Text = "Days to Keep Log";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtLogDays
            // 
            this.txtLogDays.Location = new System.Drawing.Point(282, 252);
            this.txtLogDays.Name = "txtLogDays";
            this.txtLogDays.Size = new System.Drawing.Size(60, 20);
            this.txtLogDays.TabIndex = 18;
            // 
            // Config
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(505, 394);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.cancel);
            this.Controls.Add(this.ConfigGroup);
            this.Name = "Config";
            this.Text = "Fax Configuration";
            this.Load += new System.EventHandler(this.Config_Load);
            this.ConfigGroup.ResumeLayout(false);
            this.ConfigGroup.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private GroupBox ConfigGroup;
        private Button btnTXFileConverter;
        private Button btnFaxPath;
        private Button btnConvert;
        private TextBox txtTXFileConverter;
        private Button cancel;
        private Button ok;
        private TextBox txtServerName;
        private TextBox txtConnectionString;
        private TextBox txtFaxPath;
        private TextBox txtConvert;
        /// <summary>
        /// A DropDownList, so its Text can only be one of the installed printer names, or empty.
        /// </summary>
        private ComboBox faxPrinter;
        private Button btnLogPath;
        private TextBox txtLogPath;
        private OpenFileDialog openFileDialog;
        private FolderBrowserDialog folderBrowserDialog1;
        private CheckBox cbDebug;
        private TextBox txtLogDays;

    }
}
