using System.ComponentModel;
using System.Windows.Controls;

namespace NationalInstruments.Design
{
    /// <summary>
    /// The base of a designer's tools (the selection tool, ...): the visual that lies over the designer's surface and
    /// takes its input, handing it to the tool's view model. The designer nests its tools' visuals around its content,
    /// each tool's content being the next tool (<see cref="DesignerEditControl"/>).
    /// </summary>
    public class DesignerTool : ContentControl, IDesignerTool
    {
        /// <summary>Initializes a new instance of the <see cref="DesignerTool"/> class.</summary>
        /// <param name="viewModel">The view model of the tool.</param>
        public DesignerTool(object viewModel)
        {
            // The view model is not the data context: the designer's content nested in the tool inherits its data context.
            ViewModel = viewModel;
            if (viewModel is INotifyPropertyChanged notifying)
            {
                notifying.PropertyChanged += (sender, args) => OnViewModelPropertyChanged(args.PropertyName);
            }
        }

        /// <summary>Called when a property of the tool's view model changed; nothing by default.</summary>
        /// <param name="propertyName">The property's name.</param>
        protected virtual void OnViewModelPropertyChanged(string propertyName)
        {
        }

        /// <summary>Gets the view model of the tool.</summary>
        public object ViewModel { get; }

        /// <summary>Gets or sets the designer the tool works in (set when the designer activates the tool).</summary>
        public DesignerEditControlViewModel Designer { get; set; }
    }
}
