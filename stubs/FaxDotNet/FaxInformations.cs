// Stand-in for the fax library's FaxInformations: what a fax is sent with.
namespace Tourreau.Gilles.FaxDotNet
{
    public class FaxInformations
    {
        public string RecipientName { get; set; }
        public string RecipientNumber { get; set; }
        public string DocumentName { get; set; }
    }
}
