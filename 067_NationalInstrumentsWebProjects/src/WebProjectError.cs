/*
 * Carries localized error text, suggestions, and full exception details.
 */
namespace NationalInstruments.Web.Projects
{
    public class WebProjectError
    {
        public string Error { get; set; }
        public string Suggestions { get; set; }
        public string Details { get; set; }
    }
}
