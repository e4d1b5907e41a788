using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Base view for all array literal children views.
    /// </summary>
    public abstract class ArrayLiteralElementView : ContentControl, NationalInstruments.Design.IElementPresentation
    {
        /// <summary>
        /// Static constructor.
        /// </summary>
        static ArrayLiteralElementView()
        {
            // Element views are not tab stops, so keyboard focus goes past them to the editable
            // content.
            IsTabStopProperty.OverrideMetadata(typeof(ArrayLiteralElementView), new FrameworkPropertyMetadata(false));
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        protected ArrayLiteralElementView()
        {
            // Binding to the inherited ViewModel on this element holds the value, so it stays
            // after re-parenting drops the inherited context.
            var binding = new System.Windows.Data.Binding
                          {
                              Path = new PropertyPath(ArrayLiteralControl.ViewModelProperty),
                              Source = this
                          };
            SetBinding(BindableViewModelProperty, binding);
        }

        /// <summary>
        /// Dependency property used to store the viewmodel of this control since OnElementViewModelChanged isn't called
        /// until after re-parenting and InheritedContext is lost.
        /// </summary>
        public static readonly DependencyProperty BindableViewModelProperty = DependencyProperty.Register(
            "BindableViewModel",
            typeof(object),
            typeof(ArrayLiteralElementView));

        /// <summary>
        /// Dependency property used to store the viewmodel of this control since OnElementViewModelChanged isn't called
        /// until after re-parenting and InheritedContext is lost.
        /// </summary>
        public object BindableViewModel
        {
            get { return GetValue(BindableViewModelProperty); }
            set { SetValue(BindableViewModelProperty, value); }
        }
        /// <inheritdoc/>
        public void BindToElement(NationalInstruments.Design.IViewElementViewModel viewModel)
        {
            // Only ElementViewModel instances add command bindings; other view models are ignored.
            var elementViewModel = viewModel as NationalInstruments.Design.ElementViewModel;
            if (elementViewModel != null)
            {
                elementViewModel.AddCommandBindings(this);
            }
        }
    }
}
