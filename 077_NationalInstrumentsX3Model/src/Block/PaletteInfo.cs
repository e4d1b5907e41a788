/*
 * Holds the icon, weight, help ID and domain ID for a palette entry.
 */
namespace NationalInstruments.X3.Model.Block
{
    public class PaletteInfo
    {
        public string IconPath { get; set; }
        public double Weight { get; set; }
        public string HelpId { get; set; }
        public string DomainId { get; set; }
    }
}
