using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: a view model whose control must be made again (362's boolean, numeric and selector view models when
    // the value's type or the control's shape changes, 219's HTML view models) replaces its view with the new control.
    public partial class VisualViewModel
    {
        /// <summary>
        /// Replaces the control that shows the model by another: the new control, in its editing presenter, takes the old
        /// view's place in the parent's view, the view entry is bound to it, and it gets the model's properties.
        /// </summary>
        /// <param name="newControl">The new control.</param>
        protected virtual void ReplaceView(PlatformVisual newControl)
        {
            var control = newControl.Visual;
            if (control == null)
            {
                return;
            }
            var oldView = View.AsFrameworkElement;
            ProxiedElement = control;
            var view = CreateEditingPresenter(new PlatformVisual(control));
            if (oldView?.Parent is Panel panel && view.AsFrameworkElement != null)
            {
                var index = panel.Children.IndexOf(oldView);
                panel.Children.RemoveAt(index);
                panel.Children.Insert(index, view.AsFrameworkElement);
            }
            ShowView(control, view);
        }
    }
}
