using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.SourceModel.Aggregation
{   
    /// <summary>
    /// This defines a generic type boundary.  The pattern is used for examples such as data types
    /// </summary>
    [ExportDefinition(DefaultTargetModelName)]
    [StaticBindingKeywords(DefaultTargetModelName)]
    public class DefaultTarget : Definition, IModel
    {
        /// <summary>
        /// One constant feeds the export name, the binding keyword and ModelName, so these three
        /// always agree.
        /// </summary>
        private const string DefaultTargetModelName = "DefaultTarget";

        /// <summary>
        /// Constructor.
        /// </summary>
        public DefaultTarget()
        {
        }
        /// <summary>
        /// The model name.
        /// </summary>
        public string ModelName
        {
            get { return DefaultTargetModelName; }
        }

        #region IModel Members

        /// <summary>
        /// Creates a generator of the model's elements.
        /// </summary>
        /// <returns>
        /// The newly created generator.
        /// </returns>
        public IModelGenerator CreateGenerator()
        {
            // Every call creates a fresh generator; generators are never shared between calls.
            return new DefaultTargetGenerator();
        }

        /// <summary>
        /// Gets the wiring behavior for this model
        /// </summary>
        public IWiringBehavior DefaultWiringBehavior
        {
            // This model has no default wiring behavior, so callers must handle a null here.
            get { return null; }
        }

        /// <summary>
        /// Gets rules that dictate how source files for this model should be grouped. 
        /// Should not be null.
        /// </summary>
        public IList<ModelBatchRule> ModelBatchRules
        {
            // Each read returns a new empty list, so items a caller adds are lost; this target
            // defines no batching rules.
            get { return new List<ModelBatchRule>(); }
        }

        #endregion
    }
}
