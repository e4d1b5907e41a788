using NationalInstruments.SourceModel.Shell;
using Divelements.SandRibbon;
using NationalInstruments.Controls;
using System.Windows.Controls;
using System.Windows.Markup;
using NationalInstruments.SourceModel;
using System.Windows;
using NationalInstruments.LabVIEW.Editor.Interfaces;


namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// The selection context for beakers.
    /// </summary>
    [ExportContextualRibbonTabGroup("ControlSelectionContext")]
    [WhenActiveContextualRibbonTabGroupAlias("AppearanceGroupAlias")]
    [WhenActiveContextualRibbonTabGroupAlias("FrontPanelEditingContext")]
    public class BeakerSelectionContext : ControlRibbonContext
    {
        /// <summary>
        /// The prefix for the settings for the Beaker controls.
        /// </summary>
        public const string BeakerPrefix = "Control";

        /// <summary>
        /// Gets the prefix on the control ui tag.
        /// </summary>
        public override string ControlPrefix
        {
            get
            {
                // Beaker and bubbles contexts share the same "Control" prefix, so settings keyed
                // by the control ui tag are looked up under the same prefix for both.
                return BeakerPrefix;
            }
        }
    }
}
