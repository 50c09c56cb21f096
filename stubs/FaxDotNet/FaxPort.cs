// Stand-in for the fax library's FaxPort: a device that the fax service sends through.
namespace Tourreau.Gilles.FaxDotNet
{
    public class FaxPort
    {
        public FaxPort(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
