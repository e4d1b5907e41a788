/*
 * View model for the unregister for events node. It overrides only the foreground image, built
 * from this instance and a relative resource path.
 */
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Design
{
    public sealed class UnregisterForEventsNodeViewModel : NodeViewModel
    {
        public UnregisterForEventsNodeViewModel(UnregisterForEvents element) : base(element) { }

        protected override ResourceUri ForegroundUri
        {
            get { return new ResourceUri(this, "Design/Resources/UnregisterForEventsNode"); }
        }
    }
}
