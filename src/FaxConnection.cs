using Tourreau.Gilles.FaxDotNet;

namespace FaxControl
{
    /// <summary>
    /// Opens the fax server named in the settings, with the fax device that the settings name.
    /// </summary>
    public class FaxConnection
    {
        public static FaxServer Connect()
        {
            return new FaxConnection().Initialize();
        }

        public FaxServer Initialize()
        {
            return new FaxServer(Config.FaxServerName, Config.FaxDeviceName);
        }
    }
}
