using NationalInstruments.Design;
using NationalInstruments.DataComms;
using NationalInstruments.DataComms.VI.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    /// <summary>
    /// ViewModel class for SharedVariableDynamicSearchVariableContainer.
    /// </summary>
    internal class SharedVariableDynamicSearchVariableContainerViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the SharedVariableDynamicSearchVariableContainerViewModel class.
        /// </summary>
        /// <param name="model">Model.</param>
        public SharedVariableDynamicSearchVariableContainerViewModel(SharedVariableDynamicSearchVariableContainer model)
            : base(model)
        {
        }

        /// <summary>
        /// Gets the foreground URI.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // The search node for variable containers uses SVDynamicSearch. Like the other
                // shared-variable nodes, it is resolved relative to the DataCommsResource type
                // rather than this assembly.
                return new ResourceUri(typeof(DataCommsResource), @"VI/Design/Resources/SharedVariable/SVDynamicSearch");
            }
        }
    }
}
