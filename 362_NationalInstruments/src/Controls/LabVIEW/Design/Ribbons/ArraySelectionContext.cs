using System.Windows;
using Divelements.SandRibbon;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Defines the contents of contextual tabs, eg name and ribbon tabs
    /// </summary>
    [WhenActiveContextualRibbonTabGroupAlias("FrontPanelEditingContext")]
    [ExportContextualRibbonTabGroup(ArraySelectionContext.ArrayPrefix + ControlRibbonContext.ControlRibbonPostfix)]
    [WhenActiveContextualRibbonTabGroupAlias("AppearanceGroupAlias")]
    public class ArraySelectionContext : ControlRibbonContext
    {
        /// <summary>
        /// Prefix used to define relation to <see cref="ArraySelectionContext"/> in <see cref="IContextualRibbonTabGroup"/> methods
        /// </summary>
        public const string ArrayPrefix = "Control";

        /// <summary>
        /// <see cref="ControlRibbonContext.ControlPrefix"/>
        /// </summary>
        public override string ControlPrefix { get { return ArrayPrefix; } }
    }
}
