using System;

using NationalInstruments.Design;
using NationalInstruments.DataComms;
using NationalInstruments.DataComms.VI.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    /// <summary>
    /// ViewModel class for SharedVariableDynamicOpenAndVerify.
    /// </summary>
    internal class SharedVariableDynamicOpenAndVerifyViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the SharedVariableDynamicOpenAndVerifyViewModel class.
        /// </summary>
        /// <param name="model">Model.</param>
        public SharedVariableDynamicOpenAndVerifyViewModel(SharedVariableDynamicOpenAndVerify model)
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
                // The SVDynamicOpenVerify segment picks this node's icon. It has to stay distinct
                // from the plain open and background-open icons, or the three open nodes become
                // indistinguishable.
                return new ResourceUri(typeof(DataCommsResource), @"VI/Design/Resources/SharedVariable/SVDynamicOpenVerify");
            }
        }
    }
}
