using System.Collections.Generic;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Target
{
    /// <summary>
    /// Defines Factory implementation for the the VIVirtualMachine Meta Model.
	/// </summary>
	[ExportDefinition("VIVMTarget")]
    public class VIVirtualMachineTargetDefinition : Definition, IModel
    {
        /// <summary>
        /// Create the model generator <see cref="IModelGenerator"/>
        /// </summary>
        /// <returns>Model generator.</returns>
        public IModelGenerator CreateGenerator()
        {
			// A new generator is returned on each call; no instance is cached.
			return new VIVirtualMachineTargetGenerator();
        }

        /// <summary>
        /// Gets the model batch rules for serialization.
        /// </summary>
        /// <value>The model batch rules for serialization.</value>
        public IList<ModelBatchRule> ModelBatchRules
        {
            // A fresh empty list on each read, so additions by callers are discarded and no batch
            // rules ever apply.
            get { return new List<ModelBatchRule>(); }
        }

        /// <summary>
        /// Gets the short name of this model.
        /// </summary>
        public string ModelName
        {
            // Must match the name in ExportDefinition and the generator's root element name.
            get { return "VIVMTarget"; }
        }

        /// <summary>
        /// Gets the default wiring behavior (null) for this model.
        /// </summary>
        public IWiringBehavior DefaultWiringBehavior
        {
            get { return null; }
        }
    }
}
