/*
 * Reflects an external library definition into a model for the compiler, leaving all reflection to
 * the MocReflector base and adding only copy support and error-text lookup. Error descriptions
 * come from a static dictionary built once from a single resource manager filed under the
 * "ExternalLibrary" category. ErrorToDescription hands each message descriptor to the base lookup
 * over that dictionary.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.Common;
using NationalInstruments.ExternalCode.Common.Resources;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ExternalCode.Compiler
{
    public class ExternalLibraryMocReflector : MocReflector
    {
        /// <summary>
        /// Constructor that records the desired model to reflect as well as
        /// other configuration data provided by the CompilerService
        /// </summary>
        public ExternalLibraryMocReflector(
            ExternalLibraryDefinition source,
            ReflectionCancellationToken reflectionCancellationToken,
            IScheduledActivityManager scheduledActivityManager,
            IMessageDescriptorTranslator additionalErrorTexts,
            Envoy buildSpecSource,
            CompileSpecification compileSpecification)
            : base(source, reflectionCancellationToken, scheduledActivityManager, additionalErrorTexts, 
                buildSpecSource, compileSpecification)
        {
        }

        /// <summary>
        /// Copy constructor used only by CopyMocReflector; it passes the existing reflector
        /// straight to the base copy constructor and adds no state of its own.
        /// </summary>
        protected ExternalLibraryMocReflector(ExternalLibraryMocReflector reflector)
            : base(reflector)
        {
        }

        /// <summary>
        /// Copy the MocReflector
        /// </summary>
        protected override MocReflector CopyMocReflector()
        {
            // Creating the derived type keeps the copy an ExternalLibraryMocReflector, so its
            // ErrorToDescription override still applies to the copy.
            return new ExternalLibraryMocReflector(this);
        }
        
        /// <summary>
        /// Static and readonly, so the resources are read once per type and every reflector
        /// instance shares the same dictionary.
        /// </summary>
        static readonly IDictionary<string, IDictionary<string, string>> _messageDescriptions =
            CreateMessageDescriptionDictionary();

        private static IDictionary<string, IDictionary<string, string>> CreateMessageDescriptionDictionary()
        {
            // One tuple pairs the "ExternalLibrary" category name with the resource manager whose
            // strings describe that category's messages.
            return ResourceManagerHelpers.ToDictionaryDictionary(
                new[]
                {
                    new Tuple<string, ResourceManager>(
                        "ExternalLibrary",
                        ExternalCodeCategoryDescriptions.ResourceManager)
                });
        }

        public override string ErrorToDescription(MessageDescriptor descriptor)
        {
            return GetMessageDescriptionFromResourceDictionaries(_messageDescriptions, descriptor);
        }
    }
}
