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
    /// The selection context for bubbles.
    /// </summary>
    [ExportContextualRibbonTabGroup("ControlSelectionContext")]
    [WhenActiveContextualRibbonTabGroupAlias("FrontPanelEditingContext")]
    [WhenActiveContextualRibbonTabGroupAlias("AppearanceGroupAlias")]
    public class BubblesSelectionContext : ControlRibbonContext
    {
        /// <summary>
        /// The prefix for the settings for the Bubbles controls.
        /// </summary>
        public const string BubblesPrefix = "Control";

        /// <summary>
        /// Gets the prefix on the control ui tag.
        /// </summary>
        public override string ControlPrefix
        {
            get
            {
                // Same "Control" prefix as the beaker context, so both share the same settings
                // keys.
                return BubblesPrefix;
            }
        }
    }
}
