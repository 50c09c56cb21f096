/*
 * Starts the fax control panel window and appends timestamped lines to a log file that changes
 * daily.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace FaxControl
{
    static class Program
    {
        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Blocks until the panel closes.
            Application.Run(new FaxControlPanel());
        }

        /// <summary>
        /// Keeps the folder of the shared Config.MESSAGE_LOG path but renames the file to today's
        /// yyyyMMdd date plus "_fax.log", and stores that new path back.
        /// </summary>
        public static void Println(string input)
        {
            //rotate log file by day
            Config.MESSAGE_LOG = Path.Combine(Path.GetDirectoryName(Config.MESSAGE_LOG),
                DateTime.Now.Date.ToString("yyyyMMdd") + "_fax.log");
            // Append creates the file when absent, so each day's first line starts a new log.
            var stream = new FileStream(Config.MESSAGE_LOG, FileMode.Append, FileAccess.Write);
            using (StreamWriter sw = new StreamWriter(stream))
            {
                sw.WriteLine(DateTime.Now.ToString() + " " + input);
            }
            stream.Close();
        }
    }
}
