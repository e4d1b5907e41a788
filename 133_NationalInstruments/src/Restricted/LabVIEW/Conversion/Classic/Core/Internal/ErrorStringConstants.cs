/*
 * Holds fixed English messages about front panel, boolean and text conversions that are only
 * partly supported or not supported at all. They are internal const strings on a static class, so
 * every use shares one wording.
 */
using System;
using System.Linq;
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.Internal
{ 
    /// <summary>
    /// A set of things that shut gendarme up.
    /// </summary>
    internal static class ErrorStringConstants
    {
        #pragma warning disable 1591 // Don't warn about missing XML comments for internals.
        /// <summary>
        /// Being const, each text is copied into the calling code at compile time, so an edit here
        /// takes effect only in callers that are rebuilt.
        /// </summary>
        internal const string CannotConvertFromMultipleContentToSingleContent = "Conversion from a boolean that has different off text and on text to this type of boolean that has only one Content is not yet supported.";
        internal const string ObjectDoesNotSupportMechanicalAction = "This boolean type does not support mechanical action.";
        internal const string BooleanDecalConversionNotSupported = "Boolean decal conversion is not supported.";
        internal const string CannotConvertFromMultipleColorToSingleColor = "Conversion from a boolean that has off and on colors to this type of boolean that has fixed colors is not yet supported.";
        /// <summary>
        /// Each text is a complete sentence ending in a period, so it can be shown as it stands
        /// without further formatting.
        /// </summary>
        internal const string ObjectIsControlOnly = "This data display object cannot be an indicator.";
        internal const string IsTabStopNotExposed = "Element needs to be marked as not a tab stop. IsTabStop is not exposed.";
        internal const string SynchronousDisplayNotSupported = "Synchronous display is not implemented yet.";
        internal const string DocumentationConversionNotSupported = "Converting documentation not supported yet.";
        /// <summary>
        /// This message and IsTabStopNotExposed both depend on IsTabStop not being exposed, so if
        /// one is reworded, the other should be checked too.
        /// </summary>
        internal const string DisabledButNotGrayedNotSupported = "The front panel element is disabled but not grayed. This cannot be converted completely until IsTabStop is exposed.";
        /// <summary>
        /// The five NonLabelTextBuddy texts share the form "Non Label TextBuddy.&lt;member&gt;
        /// conversion not Implemented." and differ only in the member name.
        /// </summary>
        internal const string NonLabelTextBuddyTextConversionNotSupported = "Non Label TextBuddy.Text conversion not Implemented.";
        internal const string NonLabelTextBuddyVisibilityConversionNotSupported = "Non Label TextBuddy.Visibility conversion not Implemented.";
        internal const string ContentNotLockedInCenterConversionNotSupported = "Conversion of content that is not locked in the center is not yet supported.";
        internal const string NonLabelTextBuddyLockedConversionNotSupported = "Non Label TextBuddy.Locked conversion not Implemented.";
        internal const string NonTransparentColorNotSupported = "Conversion of non-transparent background color for text not implemented yet.";
        internal const string NonLabelTextBuddyJustifyTextConversionNotSupported = "Non Label TextBuddy.Justify conversion not Implemented.";
        internal const string NonLabelTextBuddyColorConversionNotSupported = "Non Label TextBuddy.Color conversion not Implemented.";
        internal const string NonDefaultFontConversionNotSupported = "Non default font conversion not yet supported.";
        /// <summary>
        /// This is the only text here with escaped quotation marks. The backslashes are C# escapes,
        /// so the message itself has plain double quotes around ArrayPoserInterface.
        /// </summary>
        internal const string ConversionForArrayPoserInterfaceNotSupported = "Conversion for object type \"ArrayPoserInterface\" is not currently supported. A placeholder node was used to replace the unsupported object.";
        #pragma warning restore 1591
    }
}
