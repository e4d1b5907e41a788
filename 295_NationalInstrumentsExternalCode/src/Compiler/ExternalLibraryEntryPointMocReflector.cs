/*
 * Reflects an external library entry point for the MOC compiler: it maps error descriptors to text
 * and copies data from the compiled DFIR graph back onto the source model. Error descriptions come
 * from a single resource category, "ExternalLibrary", backed by ExternalCodeCategoryDescriptions.
 * When types are reflected, the graph's thrall map is stored on the entry point, but only when the
 * base class can return the source.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExternalCode.Common.Resources;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Resources;

namespace NationalInstruments.ExternalCode.Compiler
{
    internal class ExternalLibraryEntryPointMocReflector : MocReflector, IReflectTypes
    {
        internal ExternalLibraryEntryPointMocReflector(
            ExternalLibraryEntryPoint source,
            ReflectionCancellationToken reflectionCancellationToken,
            IScheduledActivityManager scheduledActivityManager,
            IMessageDescriptorTranslator additionalErrorTexts,
            Envoy buildSpecSource,
            CompileSpecification compileSpecification)
            : base(
                  source,
                  reflectionCancellationToken,
                  scheduledActivityManager,
                  additionalErrorTexts,
                  buildSpecSource,
                  compileSpecification)
        {
        }

        /// <summary>
        /// Copy constructor; all state is copied by the base, and CopyMocReflector calls it.
        /// </summary>
        protected ExternalLibraryEntryPointMocReflector(ExternalLibraryEntryPointMocReflector reflector) : base(reflector)
        {
        }

        protected override MocReflector CopyMocReflector()
        {
            // Copying through this subclass keeps the ErrorToDescription and ReflectTypes
            // overrides on the copy instead of falling back to the base behavior.
            return new ExternalLibraryEntryPointMocReflector(this);
        }

        /// <summary>
        /// Built once when the type is first used and shared by every instance, so the resource
        /// lookup is not repeated for each reflector.
        /// </summary>
        private static readonly IDictionary<string, IDictionary<string, string>> _messageDescriptions =
            CreateMessageDescriptionDictionary();

        private static IDictionary<string, IDictionary<string, string>> CreateMessageDescriptionDictionary()
        {
            // A single category key, "ExternalLibrary", is mapped to its resource manager, so
            // descriptors from other categories find no entry in this dictionary.
            return ResourceManagerHelpers.ToDictionaryDictionary(new[]
            {
                new Tuple<string, ResourceManager>("ExternalLibrary", ExternalCodeCategoryDescriptions.ResourceManager),
            });
        }

        public override string ErrorToDescription(MessageDescriptor descriptor)
        {
            return GetMessageDescriptionFromResourceDictionaries(_messageDescriptions, descriptor);
        }

        public void ReflectTypes(DfirRoot dfirGraph)
        {
            // When the base cannot supply the source, nothing is stored; the cast assumes the
            // source is an ExternalLibraryEntryPoint and throws InvalidCastException otherwise.
            if (base.TryGetSource(out IReflectableModel source))
            {
                ((ExternalLibraryEntryPoint)source).ThrallMap = dfirGraph.GetThrallMap();
            }
        }
    }
}
