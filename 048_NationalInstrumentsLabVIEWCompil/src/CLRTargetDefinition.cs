using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.Compiler
{
    /// <summary>
    /// Target model definition of CLR procedural target.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT015:TypeNamesDoNotUseMfcConventions", Justification = "TODO")]
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "CLR", Justification = "TODO")]
    [ExportDefinition("InProcessCLRTarget")]
    public class CLRTargetDefinition : Definition, IModel
    {
        #region IModel Members

        /// <summary>
        /// Overrides IModel CreateGenerator interface.
        /// </summary>
        public IModelGenerator CreateGenerator()
        {
            // A new generator is returned on each call.
            return new CLRTargetGenerator();
        }

        /// <summary>
        /// Overrides IModel ModelBatchRules interface.
        /// </summary>
        public IList<ModelBatchRule> ModelBatchRules
        {
            // A new empty list is returned on every read, so adding to it has no lasting effect.
            get { return new List<ModelBatchRule>(); }
        }

        /// <summary>
        /// Overrides IModel ModelName interface.
        /// </summary>
        public string ModelName
        {
            get
            {
                // Must match the name in the ExportDefinition, TargetModel and
                // BindsToModelDefinitionType attributes.
                return "InProcessCLRTarget";
            }
        }
        #endregion

        /// <summary>
        /// Overrides IModel DefaultWiringBehavior interface.
        /// </summary>
        public IWiringBehavior DefaultWiringBehavior
        {
            get
            {
                // Null means the target defines no default wiring behavior.
                return null;
            }
        }
    }
}
