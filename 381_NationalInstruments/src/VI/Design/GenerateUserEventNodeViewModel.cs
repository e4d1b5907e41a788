/*
 * View model for the generate user event node. It differs from the base node view model only in
 * the foreground image resource path it supplies.
 */
using NationalInstruments.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.VIA;

namespace NationalInstruments.VI.Design
{
    public sealed class GenerateUserEventNodeViewModel : NodeViewModel
    {
        public GenerateUserEventNodeViewModel(GenerateUserEventNode element) :base(element) { }

        protected override ResourceUri ForegroundUri
        {
            get { return new ResourceUri(this, "Design/Resources/GenerateUserEventNode"); }
        }
    }
}
