/*
 * Adds nothing of its own; all behavior comes from SelectorInfoViewModel for the wrapped model.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    public class EnumSelectorInfoViewModel : SelectorInfoViewModel
    {
        public EnumSelectorInfoViewModel(Element model) : base(model)
        {
        }
    }
}
