/*
 * Declares the contextual ribbon tab group named "ControlSelectionContext", the name the password
 * box configure ribbon returns from GetEditingContexts, and sets its control prefix to "Control".
 */
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// The selection context for PasswordBox.
    /// </summary>
    [WhenActiveContextualRibbonTabGroupAlias("AppearanceGroupAlias")]
    [ExportContextualRibbonTabGroup("ControlSelectionContext")]
    [WhenActiveContextualRibbonTabGroupAlias("FrontPanelEditingContext")]
    public class PasswordBoxSelectionContext : ControlRibbonContext
    {
        /// <summary>
        /// A const is compiled into the code that reads it, so any such code must be rebuilt after
        /// this value changes.
        /// </summary>
        public const string PasswordBoxPrefix = "Control";

        public override string ControlPrefix
        {
            get { return PasswordBoxPrefix; }
        }
    }
}
