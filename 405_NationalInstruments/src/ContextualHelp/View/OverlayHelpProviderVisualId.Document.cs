namespace NationalInstruments.ContextualHelp.View
{
    // Written new: the area 390's component document and 351's VI document point their overlay help at.
    public static partial class OverlayHelpProviderVisualId
    {
        /// <summary>A document as a whole.</summary>
        public const string Document = "Document";

        /// <summary>A library document (260's JS library document).</summary>
        public const string LibraryDocument = "LibraryDocument";

        /// <summary>A multirate diagram document (238's).</summary>
        public const string DocumentMRD = "DocumentMRD";
    }
}
