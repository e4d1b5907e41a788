using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// The Ribbon TabGroup for Ring controls.
    /// This is the "containing class" for the Tabs associated with this type.
    /// </summary>
    [ExportContextualRibbonTabGroup("ControlSelectionContext")]
    [WhenActiveContextualRibbonTabGroupAlias("FrontPanelEditingContext")]
    [WhenActiveContextualRibbonTabGroupAlias("AppearanceGroupAlias")]
    public class RingSelectionContext : ControlRibbonContext
    {
        /// <summary>
        /// The "RingPrefix" is the common string that 
        /// is shared amongst the Ring tab and the Ring ribbon groups.
        /// </summary>
        public const string RingPrefix = "Control";
        /// <summary>
        /// Same "Control" prefix as the other selection contexts, so rings share the common control
        /// tab.
        /// </summary>
        public override string ControlPrefix
        {
            get { return RingPrefix; }
        }
    }
}
