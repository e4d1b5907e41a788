using System;

using NationalInstruments.Design;
using NationalInstruments.DataComms;
using NationalInstruments.DataComms.VI.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    /// <summary>
    /// ViewModel class for SharedVariableDynamicClose.
    /// </summary>
    internal class SharedVariableDynamicCloseViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the SharedVariableDynamicCloseViewModel class.
        /// </summary>
        /// <param name="model">Model.</param>
        public SharedVariableDynamicCloseViewModel(SharedVariableDynamicClose model)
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
                // The close node takes its icon from the same SharedVariable resource folder as
                // the open, read and write nodes. Only the final name segment differs.
                return new ResourceUri(typeof(DataCommsResource), @"VI/Design/Resources/SharedVariable/SVDynamicClose");
            }
        }
    }
}
