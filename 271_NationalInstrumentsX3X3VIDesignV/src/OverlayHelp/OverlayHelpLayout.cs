/*
 * Plain settings object for one overlay help entry: the screen it appears on, its arrow direction,
 * its text and the maximum width of the text.
 */
namespace NationalInstruments.X3.X3VI.Design.View.OverlayHelp
{
    public class OverlayHelpLayout
    {
        public string HelpText { get; set; }
        public OverlayHelpLocation Location { get; set; }
        public OverlayHelpArrowDirection ArrowDirection { get; set; }
        public int MaxTextWidth { get; set; }

        /// <summary>
        /// If maxTextWidth is omitted it is 300, as for catalog entries 305, 307 and 308.
        /// </summary>
        public OverlayHelpLayout(OverlayHelpLocation location, OverlayHelpArrowDirection arrowDirection, string helpText, int maxTextWidth = 300)
        {
            Location = location;
            ArrowDirection = arrowDirection;
            HelpText = helpText;
            MaxTextWidth = maxTextWidth;
        }
    }
}
