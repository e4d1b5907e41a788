/*
 * View model for an AutomationOpen node. It adds nothing to NodeViewModel except its foreground
 * icon, which it takes from the VI model resources at Design/Resources/AutomationOpen.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.Resources;
using SourceModel = NationalInstruments.NativeTarget.VI.SourceModel;

namespace NationalInstruments.NativeTarget.VI.Design
{
    public sealed class AutomationOpenViewModel : NodeViewModel
    {
        public AutomationOpenViewModel(SourceModel.AutomationOpen element) : base(element)
        {
        }

        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/AutomationOpen");
    }
}
