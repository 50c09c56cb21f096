// Stand-in for the fax library's FaxServer and the Windows fax service behind it, written from
// FaxControl's calls. The service's queue is a folder on this machine that every FaxServer reads.
using System;
using System.Collections.Generic;
using System.IO;

namespace Tourreau.Gilles.FaxDotNet
{
    public class FaxServer : IDisposable
    {
        internal static readonly string QueueFolder = Path.Combine(Path.GetTempPath(), "FaxDotNetQueue");

        private readonly List<FaxJob> jobs = new List<FaxJob>();
        private readonly List<FaxPort> ports = new List<FaxPort>();

        public FaxServer(string serverName, string deviceName)
        {
            ports.Add(new FaxPort(deviceName));
            RefreshJobs();
        }

        // The stand-in is its own fax service, so it is always there.
        public static bool IsFaxServiceInstalled
        {
            get { return true; }
        }

        public static void TestConnection(string serverName)
        {
            if (!string.IsNullOrEmpty(serverName) && serverName != "." && !string.Equals(serverName, "localhost", StringComparison.OrdinalIgnoreCase)
                && !string.Equals(serverName, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                throw new InvalidOperationException("The fax server " + serverName + " cannot be reached");
        }

        public List<FaxJob> Jobs
        {
            get { return jobs; }
        }

        public List<FaxPort> Ports
        {
            get { return ports; }
        }

        // Reads the queue folder again into the same list, so that what is bound to it sees the change.
        public void RefreshJobs()
        {
            jobs.Clear();
            if (!Directory.Exists(QueueFolder))
                return;
            string[] files = Directory.GetFiles(QueueFolder, "*.tif");
            Array.Sort(files);
            foreach (string file in files)
                jobs.Add(new FaxJob(file));
        }

        public FaxInformations GetDefaultInformations()
        {
            return new FaxInformations();
        }

        public void Dispose()
        {
            jobs.Clear();
        }
    }
}
