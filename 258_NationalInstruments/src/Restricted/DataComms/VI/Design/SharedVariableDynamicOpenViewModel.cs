using System;

using NationalInstruments.Design;
using NationalInstruments.DataComms;
using NationalInstruments.DataComms.VI.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    /// <summary>
    /// ViewModel class for SharedVariableDynamicOpen.
    /// </summary>
    internal class SharedVariableDynamicOpenViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the SharedVariableDynamicOpenViewModel class.
        /// </summary>
        /// <param name="model">Model.</param>
        public SharedVariableDynamicOpenViewModel(SharedVariableDynamicOpen model)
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
                // The plain open node uses SVDynamicOpen. The background and verify variants
                // append a suffix to this name, so renaming this resource does not rename theirs.
                return new ResourceUri(typeof(DataCommsResource), @"VI/Design/Resources/SharedVariable/SVDynamicOpen");
            }
        }
    }
}
