using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel
{
    /// <summary>
    /// The view model for the Multirate Parameter to Data node
    /// </summary>
    public class ParameterToDataViewModel : NodeViewModel
    {
        /// <summary>
        /// ParameterToDataViewModel
        /// </summary>
        public ParameterToDataViewModel(Node node)
            : base(node)
        {
        }

        /// <summary>
        /// The set of render data used to render the node's icon
        /// </summary>
        /// <value>The render data.</value>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // The string is the image key given to LoadCompositeNodeImage, so renaming it
                // changes which icon is loaded.
                return Base.ViewModel.ViewModelUtilities.LoadCompositeNodeImage(this,"ParameterToData");
            }
        }

        /// <summary>
        /// The data to display on top of the node's image.
        /// </summary>
        public override NineGridData ForegroundImageData
        {
            get
            {
                var foreground = base.ForegroundImageData;
                // Offsets the foreground 2 units from the left and 4 from the top of the base
                // placement, with zero right and bottom margins.
                foreground.Margin = new System.Windows.Thickness(2, 4, 0, 0);
                return foreground;
            }
        }
    }
}
