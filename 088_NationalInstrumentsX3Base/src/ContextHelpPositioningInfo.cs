namespace NationalInstruments.X3.Base
{
    /// <summary>
    /// The current positioning info for the context help
    /// </summary>
    public struct ContextHelpPositioningInfo
    {
        /// <summary>
        /// Saved through PreferencesManager.ContextHelpPositioningInfo, which returns null when
        /// nothing is stored.
        /// </summary>
        public double LayoutRootWidth { get; set; }

        public double LayoutRootHeight { get; set; }

        public double ContentRootRectX { get; set; }

        public double ContentRootRectY { get; set; }
    }
}
