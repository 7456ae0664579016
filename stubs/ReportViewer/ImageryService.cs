// Stand-in for Microsoft.Reporting.Map.WebForms.VirtualEarth.ImageryService, the map imagery web
// service client that ships with the report viewer. FormCarCharger's designer creates one and
// sets these three properties; nothing calls the service, so this class only holds them.
using System.Net;

namespace Microsoft.Reporting.Map.WebForms.VirtualEarth
{
    public class ImageryService
    {
        public ICredentials Credentials { get; set; }
        public string Url { get; set; }
        public bool UseDefaultCredentials { get; set; }
    }
}
