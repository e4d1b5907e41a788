using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    // Written new (declared in no part; the panel view model provider makes it for an ArrayViewerModel): the array
    // control's view model, a panel layout control whose one child is the array's element control.

    /// <summary>
    /// The view model of the array control (<see cref="SourceModel.ArrayViewerModel"/>).
    /// </summary>
    public class ArrayViewerViewModel : PanelLayoutControlViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="ArrayViewerViewModel"/> class.</summary>
        /// <param name="model">The array control.</param>
        public ArrayViewerViewModel(Element model)
            : base(model)
        {
        }
    }
}
