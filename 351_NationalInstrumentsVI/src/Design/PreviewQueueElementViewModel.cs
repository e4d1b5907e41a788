using System.Collections.Generic;
using NationalInstruments.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Model Element in the diagram representing a Preview Queue
    /// </summary>
    public sealed class PreviewQueueElementViewModel : NodeViewModel
    {
        /// <summary>
        /// Create the view model
        /// </summary>
        public PreviewQueueElementViewModel(PreviewQueueElement element)
            : base(element)
        {
        }

        /// <summary>
        /// The uri for the foreground of the element
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // A new ResourceUri is built on each read; the path is resolved relative to the
                // assembly holding VIModelResources.
                return new ResourceUri(typeof(VIModelResources), @"Design/Resources/PreviewQueueElement");
            }
        }
    }
}
