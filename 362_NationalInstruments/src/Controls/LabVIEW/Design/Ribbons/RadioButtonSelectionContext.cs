using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// The Ribbon TabGroup for the RadioButton control type.
    /// This is the "containing class" for the Tabs associated with this type.
    /// </summary>
    [ExportContextualRibbonTabGroup("ControlSelectionContext")]
    [WhenActiveContextualRibbonTabGroupAlias("FrontPanelEditingContext")]
    [WhenActiveContextualRibbonTabGroupAlias("AppearanceGroupAlias")]
    public class RadioButtonSelectionContext : ControlRibbonContext
    {
        /// <summary>
        /// The "ButtonPrefix" is the common string that 
        /// is shared amongst the Button tab and the Button ribbon groups.
        /// </summary>
        public const string ButtonPrefix = "Control";
        /// <summary>
        /// Shares the "Control" prefix, so radio button groups land on the common control tab
        /// rather than a tab of their own.
        /// </summary>
        public override string ControlPrefix
        {
            get { return ButtonPrefix; }
        }
    }
}
