/*
 * Turns compiler messages produced on a component MoC's DFIR graph back into messages on the
 * source model. ReflectMessagesCore does work only when some message categories changed and the
 * source can be obtained. It first clears the old messages for those categories, then passes each
 * DFIR element's messages, filtered to those categories, on for reflection. The two
 * TranslateDfirMessage overrides turn a single DfirMessage into either a message creator bound to
 * an Element or a message bound to a model reference identifier. Both carry the build spec source
 * and SpecAndQName, and the resulting ComponentCompilerMessage labels its origin as build results
 * or compile results depending on the build spec.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.Editor;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Envoy = NationalInstruments.SourceModel.Envoys.Envoy;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>Class that reflects messages that were produced in component MoCs.</summary>
    public abstract class ComponentMocReflector : MocReflector
    {
        /// <summary>
        /// Model reference of the reflected source, taken at construction; it is the reporting
        /// envoy for messages identified only by a ModelReferenceIdentifier, and the copy
        /// constructor carries it over unchanged.
        /// </summary>
        private readonly Envoy _envoy;

        /// <summary>Constructor</summary>
        protected ComponentMocReflector(IReflectableModel source, ReflectionCancellationToken reflectionCancellationToken, IScheduledActivityManager scheduledActivityManager, IMessageDescriptorTranslator additionalErrorTexts, Envoy buildSpecSource, SpecAndQName specAndQName)
            : base(source, reflectionCancellationToken, scheduledActivityManager, additionalErrorTexts, buildSpecSource, specAndQName)
        {
            _envoy = source.ModelReference;
        }

        /// <summary>Initializes a new instance of the ComponentMocReflector class by copying another one.</summary>
        protected ComponentMocReflector(ComponentMocReflector reflector) : base(reflector)
        {
            _envoy = reflector._envoy;
        }

        /// <inheritdoc/>
        protected override void ReflectMessagesCore(DfirRoot graph, IEnumerable<DfirElementAndMessages> messages, HashSet<string> changedCategories, CompilePhase compilePhase)
        {
            // With no changed categories there is nothing to clear or replace, so previously
            // reflected messages are left as they are.
            if (changedCategories.Count <= 0)
            {
                return;
            }

            IReflectableModel sourceModel;
            // If the source model cannot be obtained, nothing is cleared or reflected.
            if (!TryGetSource(out sourceModel))
            {
                return;
            }

            var messageScope = sourceModel.MessageScope;

            // Clearing comes before reflecting so that messages left from an earlier compile in
            // these categories do not remain beside the new ones; the clear is scoped by the graph
            // name.
            ClearOldMessagesForCategories(messageScope, changedCategories, graph.Name);

            foreach (var item in messages)
            {
                // Only messages in a changed category pass; for example, with changed categories
                // {"A"}, an element holding messages of categories A and B reflects only the A
                // message, and its B message is neither cleared nor re-added.
                var categoryMessages = item.DfirMessages.Where(msg => changedCategories.Contains(msg.TransformCategory));
                ReflectMessagesToDfirElementsSourceModelElements(item.DfirElement, categoryMessages, compilePhase);
            }
        }

        /// <inheritdoc/>
        protected override CompilerMessageCreator TranslateDfirMessage(DfirMessage dfirMessage, Element element, DfirElement dfirElement, CompilePhase compilePhase)
        {
            // The description built from the message becomes the single arguments string of the
            // creator.
            var arguments = this.BuildDescription(dfirMessage);
            // The reflector itself is passed as the IRedirectMessages redirector, and
            // BuildSpecSourceElement as the originating source.
            return new ComponentCompilerMessageCreator(element, BuildSpecSourceElement, new DfirMessageOriginContainer(dfirElement), dfirMessage.Severity, dfirMessage.TransformCategory, compilePhase, dfirMessage.Descriptor, arguments, dfirMessage.Attributes, SpecAndQName, this);
        }

        /// <inheritdoc/>
        protected override FrontOrBackEndCompilerMessage TranslateDfirMessage(DfirMessage dfirMessage, ModelReferenceIdentifier modelReferenceIdentifier, DfirElement dfirElement, CompilePhase compilePhase)
        {
            var arguments = this.BuildDescription(dfirMessage);
            // Uses the stored model-reference envoy as the reporting element; the description
            // string becomes the one element of the params arguments array.
            return new ComponentCompilerMessage(modelReferenceIdentifier, _envoy, BuildSpecSource, dfirMessage.Severity, dfirMessage.TransformCategory, compilePhase, dfirMessage.Descriptor, dfirMessage.Attributes, SpecAndQName, arguments);
        }

        /// <inheritdoc/>
        protected override IEnumerable<ModelReferenceIdentifier> GetModelReferenceIdentifierListForDfirElement(DfirElement dfirElement)
        {
            // Because this method is an iterator, this null check runs only when the result is
            // first enumerated, not when the method is called.
            Verifier.VerifyArgumentIsNotNull(dfirElement, "dfirElement");

            foreach (var dfirElementSourceModelIdStack in dfirElement.SourceModelIds)
            {
                // Component IR has no inlining, so each stack is expected to hold exactly one
                // name, which makes LastName the only name.
                Log.Assert(2599006770u, dfirElementSourceModelIdStack.Count == 1, "SourceModelIdStacks in the SourceModelIds of component IR elements should only ever have one entry in the stack, because there is no inlining");

                var lastExtendedName = dfirElementSourceModelIdStack.LastName;
                // When the name carries a subpart id, the identifier points at that subpart;
                // otherwise it points at the whole source model element.
                if (lastExtendedName.HasSubpartId)
                {
                    yield return new ModelReferenceIdentifier(lastExtendedName.SourceModelId, lastExtendedName.SubpartId);
                }
                else
                {
                    yield return new ModelReferenceIdentifier(lastExtendedName.SourceModelId);
                }
            }
        }

        /// <summary>Class for message creation during reflection with build specific behavior for component MoCs.</summary>
        private class ComponentCompilerMessage : FrontOrBackEndCompilerMessage
        {
            /// <summary>
            /// Computed once in each constructor from specAndQName.BuildSpec, so the label chosen
            /// by OriginatingSourceName stays fixed for the life of the message.
            /// </summary>
            private readonly bool _isComponentBuild;

            /// <inheritdoc />
            public ComponentCompilerMessage(Element reportingElement, Element buildSpecSource, MessageSeverity severity, string transformCategory, CompilePhase compilePhase, MessageDescriptor descriptor, string arguments, IEnumerable<IMessageAttribute> attributes, SpecAndQName specAndQName)
                : base(reportingElement, buildSpecSource, severity, transformCategory, compilePhase, descriptor, arguments, attributes, specAndQName)
            {
                _isComponentBuild = ComponentBuildSpecHelpers.IsComponentBuild(specAndQName.BuildSpec);
            }

            /// <inheritdoc />
            public ComponentCompilerMessage(ModelReferenceIdentifier modelReferenceIdentifier, Envoy reportingElementEnvoy, Element buildSpecSource, MessageSeverity severity, string transformCategory, CompilePhase compilePhase, MessageDescriptor descriptor, IEnumerable<IMessageAttribute> attributes, SpecAndQName specAndQName, params string[] arguments)
                : base(modelReferenceIdentifier, reportingElementEnvoy, buildSpecSource, severity, transformCategory, compilePhase, descriptor, attributes, specAndQName, arguments)
            {
                _isComponentBuild = ComponentBuildSpecHelpers.IsComponentBuild(specAndQName.BuildSpec);
            }

            /// <inheritdoc />
            public override string OriginatingSourceName
            {
                get
                {
                    // Component builds report under the build-results label, all other compiles
                    // under the compile-results label.
                    return _isComponentBuild ? NationalInstruments.ComponentEditor.Resources.LocalizedStrings.BuildResultsCategoryLabel : NationalInstruments.ComponentEditor.Resources.LocalizedStrings.CompileResultsCategoryLabel;
                }
            }
        }

        /// <summary>Class for message creation during reflection with build specific behavior for component MoC</summary>
        private class ComponentCompilerMessageCreator : CompilerMessageCreator
        {
            /// <inheritdoc />
            public ComponentCompilerMessageCreator(Element reportingNode, Element originatingSource, MessageOriginContainer messageOriginContainer, MessageSeverity severity, string transformCategory, CompilePhase compilePhase, MessageDescriptor descriptor, string arguments, IEnumerable<IMessageAttribute> attributes, SpecAndQName specAndQName, IRedirectMessages redirector)
                : base(reportingNode, originatingSource, messageOriginContainer, severity, transformCategory, compilePhase, descriptor, arguments, attributes, specAndQName, redirector)
            {
            }

            /// <inheritdoc />
            public override IMessage GetMessage(Element elementOnWhichMessageWillBePlaced)
            {
                // A type-mismatch message takes precedence when TryGetTypeMismatchMessage returns
                // one.
                var message = TryGetTypeMismatchMessage(elementOnWhichMessageWillBePlaced);
                if (message == null)
                {
                    // Arguments[0] is used as the description, matching the single arguments
                    // string this creator is constructed with.
                    message = new ComponentCompilerMessage(elementOnWhichMessageWillBePlaced, OriginatingSource, Severity, Category, Phase, Descriptor, Arguments[0], Attributes, SpecAndQName);
                }

                return message;
            }
        }
    }
}
