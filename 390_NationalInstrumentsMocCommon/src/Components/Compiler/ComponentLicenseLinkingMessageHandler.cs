using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Licensing;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Reports on the callers of a licensed component that the license requirements of a dependency are not met, while
    /// the component's license definition (its <see cref="ComponentLicenseLinkingDependency"/>) has no license that allows
    /// its use. The license definition's compiler service asks it to re-evaluate when the license status changes.
    /// </summary>
    [Export(typeof(ILinkingMessageHandler))]
    [Export(typeof(ComponentLicenseLinkingMessageHandler))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class ComponentLicenseLinkingMessageHandler : LinkingMessageHandler
    {
        private readonly IProvideErrorTextSingleton _errorTexts;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentLicenseLinkingMessageHandler"/> class.
        /// </summary>
        /// <param name="errorTexts">The compiler's message texts.</param>
        [ImportingConstructor]
        public ComponentLicenseLinkingMessageHandler(IProvideErrorTextSingleton errorTexts)
        {
            _errorTexts = errorTexts;
        }

        /// <inheritdoc />
        public override MessageDescriptor Descriptor => CompilerServiceErrorMessages.LicensingRequirementsUnmetForDependency;

        /// <inheritdoc />
        public override LinkingMessage CreateLinkingMessage(Envoy reportingEnvoy, CompileSpecification compileSpecification,
            Element buildSpecSource, CompilePhase compilePhase, QualifiedName targetName, Envoy targetEnvoy,
            DependencyStatus dependencyStatus)
        {
            return CreateLinkingMessageInternal(reportingEnvoy, compileSpecification, buildSpecSource, compilePhase, targetName,
                targetEnvoy, dependencyStatus, _errorTexts?.TranslateError(Descriptor) ?? string.Empty, MessageSeverity.Error, Descriptor);
        }

        /// <inheritdoc />
        public override HashSet<DependencyInfo> GetDependentEnvoys(Envoy callerEnvoy, CompileSpecification callerCompileSpecification,
            IEnumerable<LinkingMessageDependencyWithStatus> dependencies, IReadOnlyDictionary<QualifiedName, Envoy> resolvedDependencies)
        {
            return GetBrokenDependentEnvoys(callerEnvoy, callerCompileSpecification, dependencies, resolvedDependencies,
                IsLicenseNotAllowed, ComponentLicenseLinkingDependency.DependencyTypeName);
        }

        /// <summary>
        /// Adds the message to, or removes it from, the callers of the license definition the compiler service is for.
        /// </summary>
        /// <param name="licenseDefinitionCompilerService">The license definition's compiler service.</param>
        /// <param name="licenseStatus">The license status the license definition now has.</param>
        public void ReevaluateLicenseStatusLinkingMessage(CompilerService licenseDefinitionCompilerService, LicenseStatus licenseStatus)
        {
            NotifyAllDependentSourcesOfLinkingChange(licenseDefinitionCompilerService, licenseStatus == LicenseStatus.Allow,
                licenseDefinitionCompilerService.DefaultCompileSpecification);
        }

        private static bool IsLicenseNotAllowed(Envoy callerEnvoy, CompileSpecification callerCompileSpecification, Envoy licenseEnvoy)
        {
            // As the license definition's compiler service reads it: a definition that isn't loaded is not judged.
            var licenseStatus = (licenseEnvoy.ReferenceDefinition as LicenseDefinition)?.CheckLicenseStatus() ?? LicenseStatus.Allow;
            return licenseStatus != LicenseStatus.Allow;
        }
    }
}
