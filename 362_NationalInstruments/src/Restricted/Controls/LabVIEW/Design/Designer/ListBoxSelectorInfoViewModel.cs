using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Controls.Design;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// The ListBox Selector Info class for providing IUIAutomationService support
    /// for accessibility and searching the source model in LabVIEW.
    /// </summary>
    public class ListBoxSelectorInfoViewModel : SelectorInfoViewModel
    {
        /// <summary>
        /// Constructor for ListBoxSelectorInfo
        /// </summary>
        /// <param name="model">The corresponding model</param>
        public ListBoxSelectorInfoViewModel(Element model) : base(model)
        {
        }
    }
}
