/*
 * View model for the flush event queue node. It changes only the foreground image, which is built
 * from this instance and a relative resource path.
 */
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.VIA;

namespace NationalInstruments.VI.Design
{
    public sealed class FlushEventQueueNodeViewModel : NodeViewModel
    {
        public FlushEventQueueNodeViewModel(FlushEventQueueNode element) : base(element) { }

        /// <summary>
        /// A new ResourceUri is created on every read; none is cached.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get { return new ResourceUri(this, "Design/Resources/FlushEventQueueNode"); }
        }
    }
}
