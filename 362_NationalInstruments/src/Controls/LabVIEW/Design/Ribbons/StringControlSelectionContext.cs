using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Defines a set of ribbon content that will show when the string control selection context is activated.
    /// </summary>
    [ExportContextualRibbonTabGroup("ControlSelectionContext")]
    [WhenActiveContextualRibbonTabGroupAlias("AppearanceGroupAlias")]
    [WhenActiveContextualRibbonTabGroupAlias("FrontPanelEditingContext")]
    public class StringControlSelectionContext : ControlRibbonContext
    {
        /// <summary>
        /// Picks a nice prefix for control default names
        /// </summary>
        public const string StringPrefix = "Control";

        /// <summary>
        /// See <see cref="NationalInstruments.Controls.LabVIEW.Design.Ribbons.ControlRibbonContext.ControlPrefix"/>
        /// </summary>
        public override string ControlPrefix
        {
            // New string controls get default names built on the "Control" prefix rather than the
            // base context's prefix.
            get { return StringPrefix; }
        }
    }
}
