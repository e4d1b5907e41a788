namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    using NationalInstruments.Core;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Shell;
    
    /// <summary>
    /// ButtonSelectionContext class defines the ButtonPrefix for selection context.
    /// </summary>
    [ExportContextualRibbonTabGroup("ControlSelectionContext")]
    [WhenActiveContextualRibbonTabGroupAlias("AppearanceGroupAlias")]
    [WhenActiveContextualRibbonTabGroupAlias("FrontPanelEditingContext")]
    public class ButtonSelectionContext : ControlRibbonContext
    {
        /// <summary>
        /// Prefix for Buttons
        /// </summary>
        public const string ButtonPrefix = "Control";
        /// <summary>
        /// Overriden Control Prefix
        /// </summary>
        public override string ControlPrefix
        {
            get
            {
                // The prefix is the constant "Control", which is shared with other control
                // contexts rather than being specific to buttons.
                return ButtonPrefix;
            }
        }
    }
    
}
