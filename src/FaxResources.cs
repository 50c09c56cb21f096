/*
 * Holds the message text for a machine without the fax service.
 */
namespace FaxControl
{
    internal static class FaxResources
    {
        public const string NoFaxServiceInstalled = "The fax service is not installed on this computer.";
    }
}
