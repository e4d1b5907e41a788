using System;

using NationalInstruments.Design;
using NationalInstruments.DataComms;
using NationalInstruments.DataComms.VI.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    /// <summary>
    /// ViewModel class for SharedVariableDynamicRead.
    /// </summary>
    internal class SharedVariableDynamicReadViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the SharedVariableDynamicReadViewModel class.
        /// </summary>
        /// <param name="model">Model.</param>
        public SharedVariableDynamicReadViewModel(SharedVariableDynamicRead model)
            : base(model)
        {
        }

        /// <summary>
        /// Gets foreground resource Uri.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // This is the icon for the read node without a timeout. The timeout variant points
                // at SVDynamicReadTimeout in the same SharedVariable folder under
                // DataCommsResource.
                return new ResourceUri(typeof(DataCommsResource), @"VI/Design/Resources/SharedVariable/SVDynamicRead");
            }
        }
    }
}
