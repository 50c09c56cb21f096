// Stand-in for the fax library's FaxJob: a document in the stand-in service's queue folder, with
// what it was sent with in a text file beside it.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Tourreau.Gilles.FaxDotNet
{
    public class FaxJob
    {
        private readonly string file;

        internal FaxJob(string file)
        {
            this.file = file;
            string[] infos = File.ReadAllLines(Path.ChangeExtension(file, ".txt"));
            RecipientName = infos[0];
            RecipientNumber = infos[1];
            DocumentName = infos[2];
            UserName = infos[3];
            Size = new FileInfo(file).Length;
            using (Image image = Image.FromFile(file))
                PageCount = image.GetFrameCount(FrameDimension.Page);
        }

        public string RecipientName { get; private set; }
        public string RecipientNumber { get; private set; }
        public string DocumentName { get; private set; }
        public string UserName { get; private set; }
        public long Size { get; private set; }
        public int PageCount { get; private set; }

        // Nothing dials here, so a job stays pending until its file is taken out of the queue.
        public string Status
        {
            get { return "Pending"; }
        }

        public string Type
        {
            get { return "Send"; }
        }

        public override bool Equals(object obj)
        {
            FaxJob other = obj as FaxJob;
            return other != null && other.file == file;
        }

        public override int GetHashCode()
        {
            return file.GetHashCode();
        }
    }
}
