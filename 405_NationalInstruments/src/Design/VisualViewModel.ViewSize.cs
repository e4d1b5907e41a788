using System.Windows;

namespace NationalInstruments.Design
{
    // Written new: the sizing of the view that part 318's ClusterViewModel asks for once its view is loaded.
    public partial class VisualViewModel
    {
        /// <summary>Gives the view its model's size.</summary>
        protected virtual void UpdateViewSize()
        {
            if (ProxiedElement is FrameworkElement view && Model != null)
            {
                view.Width = Model.Width;
                view.Height = Model.Height;
            }
        }
    }
}
