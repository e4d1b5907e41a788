/*
 * Turns DFIR compiler messages into source-model messages for a component. ReflectMessagesCore
 * filters the incoming messages down to the changed transform categories and hands each element's
 * messages to the base reflection path. That path calls back into the two TranslateDfirMessage
 * overloads and GetModelReferenceIdentifierListForDfirElement. The nested creator and message
 * types produce ComponentCompilerMessage objects, whose originating source label depends on
 * whether the compile specification is a component build. The envoy captured at construction is
 * the reporting envoy for every message built from a model reference identifier.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// The component reflector.
    /// </summary>
    public abstract class ComponentMocReflector : MocReflector
    {
        /// <summary>
        /// Taken from the source's ModelReference at construction and carried over by the copy
        /// constructor, so copies report messages against the same envoy.
        /// </summary>
        private readonly Envoy _envoy;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentMocReflector"/> class.
        /// </summary>
        /// <param name="source">The source node.</param>
        /// <param name="reflectionCancellationToken">The reflection cancellation token.</param>
        /// <param name="scheduledActivityManager">The scheduled activity manager.</param>
        /// <param name="additionalErrorTexts">The additional error texts.</param>
        /// <param name="buildSpecSource">The build spec source.</param>
        /// <param name="compileSpecification">The compile specification used for the build.</param>
        protected ComponentMocReflector(
            IReflectableModel source,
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
            _envoy = source.ModelReference;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentMocReflector"/> class based on the provided <see cref="ComponentMocReflector"/>.
        /// </summary>
        /// <param name="reflector">The <see cref="ComponentMocReflector"/> from which to create the new <see cref="ComponentMocReflector"/>.</param>
        protected ComponentMocReflector(ComponentMocReflector reflector)
            : base(reflector)
        {
            // Copies the envoy from the reflector rather than reading a source, so a copy keeps
            // its original's reporting envoy.
            _envoy = reflector._envoy;
        }

        /// <inheritdoc/>
        protected override void ReflectMessagesCore(DfirRoot graph, IEnumerable<DfirElementAndMessages> messages, HashSet<string> changedCategories, CompilePhase compilePhase)
        {
            // With no changed categories the method does nothing: no old messages are cleared and
            // no new ones are reflected.
            if (changedCategories.Count > 0)
            {
                IReflectableModel softwareComponent;
                // If the source can't be obtained, the messages are dropped without clearing
                // anything.
                if (TryGetSource(out softwareComponent))
                {
                    IMessageGroupScope messageGroupScope = softwareComponent.MessageScope;
                    // Runs once, before any message is reflected, with the same category set that
                    // filters the messages below and the graph's name.
                    ClearOldMessagesForCategories(messageGroupScope, changedCategories, graph.Name);

                    foreach (DfirElementAndMessages dfirElementAndMessages in messages)
                    {
                        // Keeps only messages whose TransformCategory is in changedCategories; for
                        // example, with changed categories {A} and messages in categories A and B,
                        // only the A message is reflected.
                        IEnumerable<DfirMessage> dfirMessagesToReflect = dfirElementAndMessages.DfirMessages.Where(msg => changedCategories.Contains(msg.TransformCategory));

                        // Every element is passed on, even when none of its messages survive the
                        // filter.
                        ReflectMessagesToDfirElementsSourceModelElements(dfirElementAndMessages.DfirElement, dfirMessagesToReflect, compilePhase);
                    }
                }
            }
        }

        /// <inheritdoc/>
        protected override CompilerMessageCreator TranslateDfirMessage(DfirMessage dfirMessage, Element element, DfirElement dfirElement, CompilePhase compilePhase)
        {
            // Both overloads build the description the same way, so a message reads the same
            // whether it is placed through an element or through a model reference identifier.
            var description = BuildDescription(dfirMessage);

            // Builds a creator rather than a finished message, and passes this reflector as the
            // redirector; the message itself is made later in GetMessage, once the target element
            // is known.
            return new ComponentCompilerMessageCreator(
                element,
                BuildSpecSourceElement,
                new DfirMessageOriginContainer(dfirElement),
                dfirMessage.Severity,
                dfirMessage.TransformCategory,
                compilePhase,
                dfirMessage.Descriptor,
                description,
                dfirMessage.Attributes,
                CompileSpecification,
                this);
        }

        /// <inheritdoc/>
        protected override FrontOrBackEndCompilerMessage TranslateDfirMessage(
           DfirMessage dfirMessage,
           ModelReferenceIdentifier modelReferenceIdentifier,
           DfirElement dfirElement,
           CompilePhase compilePhase)
        {
            var description = BuildDescription(dfirMessage);

            // Builds the message directly: the identifier picks the element and _envoy is the
            // reporting envoy, with the description passed as its params argument.
            return new ComponentCompilerMessage(
                modelReferenceIdentifier,
                _envoy,
                BuildSpecSource,
                dfirMessage.Severity,
                dfirMessage.TransformCategory,
                compilePhase,
                dfirMessage.Descriptor,
                dfirMessage.Attributes,
                CompileSpecification,
                description);
        }

        /// <inheritdoc />
        protected override IEnumerable<ModelReferenceIdentifier> GetModelReferenceIdentifierListForDfirElement(DfirElement dfirElement)
        {
            // This method is an iterator, so the null check runs when enumeration starts, not when
            // the method is called.
            Verifier.VerifyArgumentIsNotNull(dfirElement, nameof(dfirElement));

            foreach (SourceModelIdStack sourceModelIdStack in dfirElement.SourceModelIds)
            {
                // Component IR is not inlined, so each stack is expected to hold exactly one
                // entry, and LastName is then that entry.
                Log.Assert(2599006770u, sourceModelIdStack.Count == 1, "SourceModelIdStacks in the SourceModelIds of component IR elements should only ever have one entry in the stack, because there is no inlining");
                var extendedQualifiedName = sourceModelIdStack.LastName;
                // Yields one identifier per stack, and it carries the subpart id only when the
                // name has one.
                if (extendedQualifiedName.HasSubpartId)
                {
                    yield return new ModelReferenceIdentifier(extendedQualifiedName.SourceModelId, extendedQualifiedName.SubpartId);
                }
                else
                {
                    yield return new ModelReferenceIdentifier(extendedQualifiedName.SourceModelId);
                }
            }
        }

        /// <summary>
        /// A compiler message whose OriginatingSourceName is chosen from the build spec instead of
        /// being left to the base class.
        /// </summary>
        private class ComponentCompilerMessage : FrontOrBackEndCompilerMessage
        {
            /// <summary>
            /// Computed once in each constructor from compileSpecification.BuildSpec, so the label
            /// does not change for the life of the message.
            /// </summary>
            private readonly bool _isComponentBuild;

            /// <summary>
            /// Constructs a <see cref="CompilerMessage"/>.
            /// </summary>
            public ComponentCompilerMessage(
                Element reportingElement,
                Element buildSpecSource,
                MessageSeverity severity,
                string transformCategory,
                CompilePhase compilePhase,
                MessageDescriptor descriptor,
                string arguments,
                IEnumerable<IMessageAttribute> attributes,
                CompileSpecification compileSpecification)
                : base(reportingElement, buildSpecSource, severity, transformCategory, compilePhase, descriptor, arguments, attributes, compileSpecification)
            {
                _isComponentBuild = ComponentBuildSpecHelpers.IsComponentBuild(compileSpecification.BuildSpec);
            }

            public ComponentCompilerMessage(
                ModelReferenceIdentifier modelReferenceIdentifier,
                Envoy reportingElementEnvoy,
                Element buildSpecSource,
                MessageSeverity severity,
                string transformCategory,
                CompilePhase compilePhase,
                MessageDescriptor descriptor,
                IEnumerable<IMessageAttribute> attributes,
                CompileSpecification compileSpecification,
                params string[] arguments)
                : base(modelReferenceIdentifier, reportingElementEnvoy, buildSpecSource, severity, transformCategory, compilePhase, descriptor, attributes, compileSpecification, arguments)
            {
                _isComponentBuild = ComponentBuildSpecHelpers.IsComponentBuild(compileSpecification.BuildSpec);
            }

            /// <summary>
            /// Shows the build-results label for a component build and the compile-results label
            /// for any other build.
            /// </summary>
            public override string OriginatingSourceName => _isComponentBuild ? Resources.LocalizedStrings.BuildResultsCategoryLabel : Resources.LocalizedStrings.CompileResultsCategoryLabel;
        }

        /// <summary>
        /// Creates ComponentCompilerMessage objects on request for the element where the message
        /// will be placed.
        /// </summary>
        private class ComponentCompilerMessageCreator : CompilerMessageCreator
        {
            public ComponentCompilerMessageCreator(
                Element reportingNode,
                Element originatingSource,
                MessageOriginContainer messageOriginContainer,
                MessageSeverity severity,
                string transformCategory,
                CompilePhase compilePhase,
                MessageDescriptor descriptor,
                string arguments,
                IEnumerable<IMessageAttribute> attributes,
                CompileSpecification compileSpecification,
                IRedirectMessages redirector)
                : base(reportingNode, originatingSource, messageOriginContainer, severity, transformCategory, compilePhase, descriptor, arguments, attributes, compileSpecification, redirector)
            {
            }

            /// <inheritdoc />
            public override IMessage GetMessage(Element elementOnWhichMessageWillBePlaced)
            {
                // A type-mismatch message from the base class takes precedence; a
                // ComponentCompilerMessage is built only when that call returns null.
                var message = TryGetTypeMismatchMessage(elementOnWhichMessageWillBePlaced);

                if (message == null)
                {
                    // Passes only the first entry of Arguments as the message's argument string.
                    message = new ComponentCompilerMessage(
                    elementOnWhichMessageWillBePlaced,
                    OriginatingSource,
                    Severity,
                    Category,
                    Phase,
                    Descriptor,
                    Arguments[0],
                    Attributes,
                    CompileSpecification);
                }

                return message;
            }
        }
    }
}
