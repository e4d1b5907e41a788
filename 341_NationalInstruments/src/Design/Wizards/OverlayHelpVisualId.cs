// Written new (declared in no part): the overlay help areas of a wizard-style pane, from its one caller (the live system
// document's help callout on its pane title). Like 405's OverlayHelpProviderVisualId, an area is named by a string.
namespace NationalInstruments.Design.Wizards
{
    /// <summary>The areas of a wizard-style pane that overlay help points at.</summary>
    public static class OverlayHelpVisualId
    {
        /// <summary>The pane's title.</summary>
        public const string PaneTitle = "PaneTitle";
    }
}
