using System;

using NationalInstruments.Design;
using NationalInstruments.DataComms;
using NationalInstruments.DataComms.VI.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    /// <summary>
    /// ViewModel class for SharedVariableDynamicReadWithTimeout.
    /// </summary>
    internal class SharedVariableDynamicReadWithTimeoutViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the SharedVariableDynamicReadWithTimeoutViewModel class.
        /// </summary>
        /// <param name="model">Model.</param>
        public SharedVariableDynamicReadWithTimeoutViewModel(SharedVariableDynamicReadWithTimeout model)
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
                // This is separate from the SVDynamicRead icon, so the timeout variant of the read
                // node shows its own image. Both paths must be kept in step if the folder moves.
                return new ResourceUri(typeof(DataCommsResource), @"VI/Design/Resources/SharedVariable/SVDynamicReadTimeout");
            }
        }
    }
}
