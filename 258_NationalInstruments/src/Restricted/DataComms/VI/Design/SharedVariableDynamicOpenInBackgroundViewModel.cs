using System;

using NationalInstruments.Design;
using NationalInstruments.DataComms;
using NationalInstruments.DataComms.VI.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    /// <summary>
    /// ViewModel class for SharedVariableDynamicOpenInBackground.
    /// </summary>
    internal class SharedVariableDynamicOpenInBackgroundViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the SharedVariableDynamicOpenInBackgroundViewModel class.
        /// </summary>
        /// <param name="model">Model.</param>
        public SharedVariableDynamicOpenInBackgroundViewModel(SharedVariableDynamicOpenInBackground model)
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
                // Shared-variable icons live under VI/Design/Resources/SharedVariable rather than
                // Resources/Diagram. Their paths are still anchored to DataCommsResource, so both
                // folders must ship with that type.
                return new ResourceUri(typeof(DataCommsResource), @"VI/Design/Resources/SharedVariable/SVDynamicOpenBackground");
            }
        }
    }
}
