/*
 * Produces and recognizes the informational linking message that tells callers a type definition
 * must be saved before they are updated. The message is identified by a descriptor built from a
 * fixed resource dictionary name and message key. AppliesToMessage matches on that descriptor, and
 * CreateLinkingMessage builds the text, choosing class or type-definition wording from the
 * target's cached type. GetDependentEnvoys hands the work to the base class, filtered by
 * IsUnsavedTypeDefinition and the not-saved dependency type name. NotifySavedStateChanged is
 * called when the saved state changes and tells every dependent source through the base class.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using HtmlAgilityPack;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Envoy = NationalInstruments.SourceModel.Envoys.Envoy;

namespace NationalInstruments.TypeDefinitions.Compiler
{
    /// <summary>
    /// Handles linking messages about not saved type definitions
    /// </summary>
    [Export(typeof(ILinkingMessageHandler))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class NotSavedLinkingMessageHandler : LinkingMessageHandler, INotSavedLinkingMessageHandler
    {
        /// <summary>
        /// The field initializer can use ResourceDictionaryName and MessageKey even though they are
        /// declared below it, because they are compile-time constants.
        /// </summary>
        private readonly MessageDescriptor _linkingMessageDescriptor =
            new MessageDescriptor(ResourceDictionaryName, MessageKey);

        /// <summary>
        /// The resource dictionary
        /// </summary>
        private const string ResourceDictionaryName = "NationalInstruments.TypeDefinitionLinkingError";

        /// <summary>
        /// Message we want to handle.
        /// </summary>
        private const string MessageKey = "TypeDefinitionMustBeSavedToUpdateCallers";

        /// <inheritdoc/>
        public override MessageDescriptor Descriptor => _linkingMessageDescriptor;

        /// <inheritdoc/>
        public override bool AppliesToMessage(LinkingMessage message)
        {
            // A null message never matches, so callers can pass any message without checking it
            // first.
            return message != null && message.Descriptor == this.Descriptor;
        }

        /// <inheritdoc/>
        public override LinkingMessage CreateLinkingMessage(
            Envoy reportingEnvoy,
            CompileSpecification compileSpecification,
            Element buildSpecSource,
            CompilePhase compilePhase,
            QualifiedName targetName,
            Envoy targetEnvoy,
            DependencyStatus dependencyStatus)
        {
            // The type comes from the target envoy's signature cache, so the wording follows the
            // cached type of the target.
            var targetType = targetEnvoy.GetTypeFromSignatureCache();
            // User-defined classes get class-specific wording, and every other type definition
            // gets the generic wording.
            var messageStringFormat = targetType.IsUserDefinedClass()
                    ? LocalizedStrings.ClassMustBeSavedToUpdateCallers
                    : LocalizedStrings.TypeDefinitionMustBeSavedToUpdateCallers;
            // Only the last segment of the target name is put into the message, so a target named
            // A.B.Widget shows up as Widget.
            var messageString = string.Format(
                CultureInfo.CurrentCulture,
                messageStringFormat,
                targetName.Last);

            // The message is created as Informational and carries this handler's Descriptor, so
            // AppliesToMessage recognizes it later.
            return CreateLinkingMessageInternal(
                reportingEnvoy,
                compileSpecification,
                buildSpecSource,
                compilePhase,
                targetName,
                targetEnvoy,
                dependencyStatus,
                messageString,
                MessageSeverity.Informational,
                this.Descriptor);
        }

        /// <inheritdoc/>
        public override HashSet<DependencyInfo> GetDependentEnvoys(Envoy callerEnvoy, CompileSpecification callerCompileSpecification, IEnumerable<LinkingMessageDependencyWithStatus> dependencies, IReadOnlyDictionary<QualifiedName, Envoy> resolvedDependencies)
        {
            // Only dependencies of the not-saved typedef kind whose envoy passes
            // IsUnsavedTypeDefinition are passed to the base class lookup.
            return this.GetBrokenDependentEnvoys(
                callerEnvoy,
                callerCompileSpecification,
                dependencies,
                resolvedDependencies,
                IsUnsavedTypeDefinition,
                NotSavedTypedefLinkingDependency.DependencyTypeName);
        }

        /// <summary>
        /// The caller arguments are not used, so the result depends only on the envoy.
        /// </summary>
        private static bool IsUnsavedTypeDefinition(Envoy callerEnvoy, CompileSpecification callerCompileSpecification, Envoy envoy)
        {
            var typeDefinition = envoy.ReferenceElement as TypeDefinition;
            // An envoy whose reference element is not a TypeDefinition gives false. A type
            // definition counts as unsaved while ShouldDeferExportsChangedNotifications is set.
            return typeDefinition != null && typeDefinition.ShouldDeferExportsChangedNotifications;
        }

        /// <inheritdoc/>
        public void NotifySavedStateChanged(CompilerService compilerService, bool isValidNow)
        {
            // Dependents are notified under the service's default compile specification, and
            // isValidNow is passed through unchanged.
            this.NotifyAllDependentSourcesOfLinkingChange(compilerService, isValidNow, compilerService.DefaultCompileSpecification);
        }
    }
}
