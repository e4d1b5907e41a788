using System;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.LabVIEW.VireoTarget.JSLibrary.Compiler;
using NationalInstruments.VireoTarget.JSLibrary.SourceModel;
using NationalInstruments.ExternalCode.Compiler;
using NationalInstruments.ExternalCode.SourceModel;

namespace NationalInstruments.VireoTarget.JSLibrary.Compiler
{
    /// <summary>
    /// Reflector for JSLibraries
    /// </summary>
    internal class JSLibraryMocReflector : ExternalLibraryMocReflector
    {
        internal JSLibraryMocReflector(JSLibraryDefinition source, ReflectionCancellationToken reflectionCancellationToken,
            IScheduledActivityManager scheduledActivityManager, IMessageDescriptorTranslator additionalErrorTexts, Envoy buildSpecSource,
            CompileSpecification specAndQName)
            : base(source, reflectionCancellationToken, scheduledActivityManager, additionalErrorTexts, buildSpecSource, specAndQName)
        {
        }

        /// <summary>
        /// We override this function to set the message origin for html message types as their own.
        /// This will still be overidden higher up the chain for messages that are translated with translation helper functions (TranslateMessageOrigin), so the origin attribute must be set,
        /// which is done in SemanticAnalysis transform.
        /// We do it this way to maintain order of precedence for message origin while allowing some custom logic.
        /// </summary>
        /// <param name="dfirMessage">DfirMessage being translated into a compile message</param>
        /// <param name="element">Element of the dfirMessage</param>
        /// <param name="dfirElement">DfirElement of the dfirMessage</param>
        /// <param name="compilePhase">Compile phase of the </param>
        /// <returns></returns>
        protected override CompilerMessageCreator TranslateDfirMessage(
            DfirMessage dfirMessage,
            Element element,
            DfirElement dfirElement,
            CompilePhase compilePhase)
        {
            // Both attributes are looked up by the names defined in
            // JSLibrarySemanticAnalysisTransform, so renaming them there changes what this lookup
            // finds.
            DfirMessageAttribute lineNumberAttribute = dfirMessage.Attributes.FirstOrDefault(
                x => x.Name == JSLibrarySemanticAnalysisTransform.ErrorLineNumberAttribute);
            DfirMessageAttribute columnNumberAttribute = dfirMessage.Attributes.FirstOrDefault(
                x => x.Name == JSLibrarySemanticAnalysisTransform.ErrorColumnNumberAttribute);

            // Messages without both attributes are not HTML messages and use the base translation.
            if (lineNumberAttribute == null || columnNumberAttribute == null)
            {
                return base.TranslateDfirMessage(dfirMessage, element, dfirElement, compilePhase);
            }

            // Unboxing requires the stored value to be exactly an int, which SetError guarantees.
            var lineNumber = (int) lineNumberAttribute.Value;
            var columnNumber = (int) columnNumberAttribute.Value;

            // The position range starts and ends at the same point: it marks where the error
            // begins, not a span.
            return new JSLibraryHtmlMessageCreator(
                element,
                BuildSpecSourceElement,
                new DfirMessageOriginContainer(dfirElement),
                dfirMessage.Severity,
                dfirMessage.TransformCategory,
                compilePhase,
                dfirMessage.Descriptor,
                BuildDescription(dfirMessage.Descriptor, Enumerable.Empty<IMessageAttribute>()),
                dfirMessage.Attributes,
                CompileSpecification,
                this,
                new PositionRange(lineNumber, columnNumber, lineNumber, columnNumber));
        }
    }
}
