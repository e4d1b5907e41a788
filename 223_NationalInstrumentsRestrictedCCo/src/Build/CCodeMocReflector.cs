using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.CCode.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.CCode.Build
{
    /// <summary>
    /// The Moc Reflector for the CCode files .
    /// </summary>
    internal sealed class CCodeMocReflector : MocReflector
    {
        /// <summary>
        /// The Composition Host Instance
        /// </summary>
        private readonly ICompositionHost _host;

        /// <summary>
        /// Every argument except the host goes to the base reflector; the host is kept because
        /// TranslateDfirMessage passes it to each message creator.
        /// </summary>
        internal CCodeMocReflector(ICompositionHost host, IReflectableModel source,
            ReflectionCancellationToken reflectionCancellationToken,
            IScheduledActivityManager scheduledActivityManager, IMessageDescriptorTranslator additionalErrorTexts, 
            Envoy buildSpecSource, CompileSpecification specAndQName)
            : base(source, reflectionCancellationToken, scheduledActivityManager,
                additionalErrorTexts, buildSpecSource, specAndQName)
        {
            _host = host;
        }

        /// <summary>
        /// Without copying the host, a reflector made by CopyMocReflector would pass a null host to
        /// its message creators.
        /// </summary>
        private CCodeMocReflector(CCodeMocReflector reflector) : base(reflector)
        {
            _host = reflector._host;
        }

        /// <inheritdoc />
        public override string ErrorToDescription(MessageDescriptor descriptor)
        {
            // Any descriptor from this dictionary gets the same library-not-built text, whatever
            // its message id.
            if (descriptor.ResourceDictionaryName == "NationalInstruments.Restricted.CCode.Build.Dfir")
            {
                return ErrorDescriptions.LibraryNotBuiltError;
            }

            return string.Empty;
        }

        /// <inheritdoc />
        public override string ErrorAttributeTitleToString(string resourceDictionaryName,
            string title)
        {
            if (resourceDictionaryName == "NationalInstruments.Restricted.CCode.Build.Dfir")
            {
                // These four titles are the same attribute names that TranslateDfirMessage reads,
                // so each attribute has a display label; an unknown title falls through to the
                // empty string.
                switch (title)
                {
                    case "CompiledFile":
                        return "Error while compiling";
                    case "Description":
                        return "Description";
                    case "FilePath":
                        return "In file";
                    case "TextRange":
                        return "Range";
                    default:
                        break;
                }
            }

            return string.Empty;
        }

        /// <inheritdoc />
        protected override MocReflector CopyMocReflector()
        {
            return new CCodeMocReflector(this);
        }

        /// <inheritdoc />
        protected override void ReflectMessagesCore(DfirRoot graph,
            IEnumerable<DfirElementAndMessages> messages, HashSet<string> changedCategories,
            CompilePhase compilePhase)
        {
            // With no changed category, nothing is cleared or reported, so the messages already
            // shown stay as they are.
            if (changedCategories.Count <= 0)
            {
                return;
            }

            // Clearing before reporting keeps a rerun from stacking duplicate messages; only the
            // changed categories under this graph's name are cleared.
            ClearOldMessagesForCategories(Envoy.MessageScope, changedCategories, graph.Name);

            foreach (var elementAndMessage in messages)
            {
                // A message whose category did not change is skipped, because its earlier report
                // was not cleared.
                foreach (var dfirMessage in elementAndMessage.DfirMessages
                    .Where(msg => changedCategories.Contains(msg.TransformCategory)))
                {
                    var messageCreator = TranslateDfirMessage(dfirMessage, Envoy,
                        elementAndMessage.DfirElement, compilePhase);
                    if (messageCreator != null)
                    {
                        Envoy.ReportMessage(messageCreator, null);
                    }
                }
            }
        }

        /// <inheritdoc />
        protected override CompilerMessageCreator TranslateDfirMessage(
            DfirMessage dfirMessage, Element element, DfirElement dfirElement,
            CompilePhase compilePhase)
        {
            // Each attribute is optional. A missing one falls back to an empty string,
            // PositionRange.Invalid or QualifiedName.Empty; for example, a message with only
            // Description gets an empty file path and an invalid range. When a name appears twice,
            // only the first attribute is used, and a value of the wrong type makes its cast
            // throw.
            var compiledFile = string.Empty;
            var message = dfirMessage.Attributes.FirstOrDefault(x => x.Name == "FilePath");
            if (message != null)
            {
                compiledFile = (string)message.Value;
            }

            PositionRange textRange = PositionRange.Invalid;
            message = dfirMessage.Attributes.FirstOrDefault(x => x.Name == "TextRange");
            if (message != null)
            {
                textRange = (PositionRange)message.Value;
            }

            QualifiedName compiledFileNameOnDisk = QualifiedName.Empty;
            message = dfirMessage.Attributes.FirstOrDefault(x => x.Name == "CompiledFile");
            if (message != null)
            {
                compiledFileNameOnDisk = (QualifiedName)message.Value;
            }

            var messageBody = string.Empty;
            message = dfirMessage.Attributes.FirstOrDefault(x => x.Name == "Description");
            if (message != null)
            {
                messageBody = (string)message.Value;
            }

            return new CCodeCompilerMessageCreator(
                _host, element, BuildSpecSourceElement, new DfirMessageOriginContainer(dfirElement),
                dfirMessage.Severity, dfirMessage.TransformCategory, compilePhase,
                dfirMessage.Descriptor, messageBody, compiledFileNameOnDisk, compiledFile,
                textRange, CompileSpecification, this);
        }
    }
}
