// Stand-in for the fax library's FaxDataInformations: queues a document in the stand-in service's
// queue folder.
using System;
using System.IO;

namespace Tourreau.Gilles.FaxDotNet
{
    public static class FaxDataInformations
    {
        public static FaxJob Send(FaxServer server, FaxInformations infos, string file)
        {
            Directory.CreateDirectory(FaxServer.QueueFolder);
            string queued = Path.Combine(FaxServer.QueueFolder, DateTime.Now.Ticks + ".tif");
            File.WriteAllLines(Path.ChangeExtension(queued, ".txt"),
                new[] { infos.RecipientName, infos.RecipientNumber, infos.DocumentName, Environment.UserName });
            File.Copy(file, queued);
            return new FaxJob(queued);
        }
    }
}
