using System.Windows;
using NationalInstruments.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// The base classes for Enum ViewModels.
    /// </summary>
    public abstract class SelectionControlViewModel : PanelControlViewModel
    {
        /// <summary>
        /// Constructor of the base classes for the ViewModels.
        /// </summary>
        /// <param name="model">The model underneath the ViewModel</param>
        protected SelectionControlViewModel(Element model): base(model)
        {
        }
    }
}
