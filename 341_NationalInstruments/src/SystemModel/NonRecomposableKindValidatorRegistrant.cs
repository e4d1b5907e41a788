using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Registers <see cref="NonRecomposableKindValidator"/> so that it is present in all catalog items.
    /// </summary>
    [ProcessServiceBuilder(SystemModelNamespaceSchema.ParsableNamespaceName)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class NonRecomposableKindValidatorRegistrant : IProcessServiceBuilder
    {
        #region IProcessServiceBuilder Interface
        /// <summary>
        /// Registers NonRecomposableKindValidator with TargetKind and SoftwareKind
        /// </summary>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // TargetKind and SoftwareKind each get their own validator instance. Any catalog item
            // of either kind, or a kind derived from them, is rejected if it is marked
            // recomposable.
            helper.RegisterService<ValidationService, TargetKind>(new NonRecomposableKindValidator());
            helper.RegisterService<ValidationService, SoftwareKind>(new NonRecomposableKindValidator());
        }
        #endregion
    }
}
