/*
 * Rejects recomposable catalog items that contain target or software kinds. The builder registers
 * a separate validator instance for TargetKind and for SoftwareKind, and each validator throws
 * during validation when the item's catalog metadata marks it as recomposable.
 */
using System;
using System.ComponentModel.Composition;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Services;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemModel
{
    /// <summary>
    /// Registers custom project item Kind behavior with the Process.
    /// </summary>
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class NonRecomposableKindValidatorRegistrant : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<ValidationService, TargetKind>(new NonRecomposableKindValidator());
            helper.RegisterService<ValidationService, SoftwareKind>(new NonRecomposableKindValidator());
        }
    }

    internal class NonRecomposableKindValidator : ValidationService
    {
        /// <inheritdoc/>
        protected override void ValidateCore(ISystemModelContent content, CatalogMetadata metadata)
        {
            // Missing recomposition metadata gives null, and the null-coalescing falls back to
            // false, so items without that metadata pass validation without an error.
            if (RecompositionMetadata.GetFrom(metadata)?.IsRecomposable ?? false)
            {
                throw new InvalidOperationException("Recomposable Catalog item can not contain non recomposable kinds");
            }
        }
    }
}
