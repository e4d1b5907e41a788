/*
 * Renders an array nested inside an array literal by extending ArrayLiteralControl. The
 * constructor binds this control's BindableViewModel to the ArrayLiteralControl.ViewModel attached
 * value on the same instance, which it inherits from its ancestors, so the two stay in step.
 * BindToElement adds an element view model's command bindings to this control.
 */
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using System.Windows.Data;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Renderer for arrays nested in literal arrays.
    /// </summary>
    public class ArrayLiteralElementArrayControlView : ArrayLiteralControl
    {
        /// <summary>
        /// The BindableViewModel dependency property.
        /// </summary>
        public static readonly DependencyProperty BindableViewModelProperty =
            DependencyProperty.Register("BindableViewModel", typeof(object), typeof(ArrayLiteralElementArrayControlView));

        /// <summary>
        /// Constructor.
        /// </summary>
        public ArrayLiteralElementArrayControlView()
        {
            // The source is the control itself, so the path reads its attached ViewModel value
            // rather than anything from its DataContext.
            var binding = new System.Windows.Data.Binding
                          {
                              Path = new PropertyPath(ArrayLiteralControl.ViewModelProperty),
                              Source = this
                          };
            SetBinding(BindableViewModelProperty, binding);
        }

        /// <summary>
        /// Gets/sets the BindableViewModel dependency property.
        /// </summary>
        public object BindableViewModel
        {
            get { return GetValue(BindableViewModelProperty); }
            set { SetValue(BindableViewModelProperty, value); }
        }

        /// <inheritdoc/>
        public void BindToElement(IViewElementViewModel viewModel)
        {
            // A view model that is not an ElementViewModel, including null, is ignored and no
            // command bindings are added.
            var elementViewModel = viewModel as ElementViewModel;
            if (elementViewModel != null)
            {
                elementViewModel.AddCommandBindings(this);
            }
        }
    }
}
