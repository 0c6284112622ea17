// Stand-in for the crash-report service client's user description (Mindscape.Raygun4Net's
// RaygunIdentifierMessage); RaygunClient writes it into the report.
namespace Mindscape.Raygun4Net
{
    public class RaygunIdentifierMessage
    {
        public string Identifier { get; }
        public bool IsAnonymous { get; set; }
        public string FullName { get; set; }
        public string UUID { get; set; }

        public RaygunIdentifierMessage(string user)
        {
            Identifier = user;
        }
    }
}
