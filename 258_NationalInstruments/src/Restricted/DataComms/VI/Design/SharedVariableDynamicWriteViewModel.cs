using System;

using NationalInstruments.Design;
using NationalInstruments.DataComms;
using NationalInstruments.DataComms.VI.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    /// <summary>
    /// ViewModel class for SharedVariableDynamicWrite.
    /// </summary>
    internal class SharedVariableDynamicWriteViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the SharedVariableDynamicWriteViewModel class.
        /// </summary>
        /// <param name="model">Model.</param>
        public SharedVariableDynamicWriteViewModel(SharedVariableDynamicWrite model)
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
                // This is the icon for the write node. The path shares the
                // VI/Design/Resources/SharedVariable prefix with every other shared-variable node,
                // so moving the folder breaks all of them together.
                return new ResourceUri(typeof(DataCommsResource), @"VI/Design/Resources/SharedVariable/SVDynamicWrite");
            }
        }
    }
}
