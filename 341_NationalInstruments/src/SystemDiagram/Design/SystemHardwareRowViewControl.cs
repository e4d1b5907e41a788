/*
 * Provides the diagram controls for system hardware rows: a shared base marks the row view model
 * as hovered while the mouse is over the control, one derived control exposes the children of its
 * template's intelliglyph panel, and the port control turns off hit testing for models that cannot
 * be selected.
 */
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    internal sealed class SystemHardwareRowViewControl : SystemHardwareRowViewControlBase, IIntelliglyphPanelChildrenProvider
    {
        public Panel IntelliglyphPanel
        {
            get;
            private set;
        }

        /// <summary>
        /// Yields null before OnApplyTemplate runs, or when the template part is missing or is not
        /// a Panel.
        /// </summary>
        public System.Collections.IList IntelliglyphPanelChildren => IntelliglyphPanel?.Children;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            IntelliglyphPanel = GetTemplateChild("PART_IntelliglyphPanel") as Panel;
        }
    }

    internal class SystemHardwareRowViewControlBase : DiagramControl
    {
        /// <summary>
        /// The cast throws if the bound view model is not a SystemHardwareRowViewModelBase.
        /// </summary>
        public SystemHardwareRowViewModelBase RowViewModel => (SystemHardwareRowViewModelBase) ViewModel;

        protected override void OnMouseEnter(System.Windows.Input.MouseEventArgs e)
        {
            base.OnMouseEnter(e);

            RowViewModel.IsHovered = true;
        }

        protected override void OnMouseLeave(System.Windows.Input.MouseEventArgs e)
        {
            base.OnMouseLeave(e);

            RowViewModel.IsHovered = false;
        }
    }

    internal sealed class SystemHardwareRowPortViewControl : SystemHardwareRowViewControlBase
    {
        public override void BindToElement(IViewElementViewModel viewModel)
        {
            base.BindToElement(viewModel);
            // IsModelSelectable is read once, at bind time; without hit testing the port also gets
            // no mouse enter or leave events, so IsHovered stays unchanged.
            IsHitTestVisible = RowViewModel.IsModelSelectable;
        }
    }
}
