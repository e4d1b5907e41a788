using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using JetBrains.Annotations;
using NationalInstruments.CommonModel;
using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ExternalCode.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ExternalCode.Compiler
{
    /// <summary>
    /// A link message handler that determines if any dependencies are invalid .NET assemblies.
    /// </summary>
    [Export(typeof(ILinkingMessageHandler))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class InvalidAssemblyLinkingMessageHandler : LinkingMessageHandler
    {
        #region Message Handler Properties

        /// <summary>
        /// Gets the message descriptor to be used when creating custom linking messages.
        ///</summary>
        public override MessageDescriptor Descriptor => DotNetInterfaceMessageDescriptors.DocumentHasInvalidAssemblyError;

        /// <summary>
        /// Creates the linking message for a custom message.
        /// </summary>
        /// <param name="reportingEnvoy">The reporting envoy.</param>
        /// <param name="compileSpecification">The compile specification.</param>
        /// <param name="buildSpecSource">The build specification source.</param>
        /// <param name="compilePhase">The compile phase.</param>
        /// <param name="targetName">Name of the target.</param>
        /// <param name="targetEnvoy">The target envoy.</param>
        /// <param name="dependencyStatus">The dependency status.</param>
        public override LinkingMessage CreateLinkingMessage(Envoy reportingEnvoy, CompileSpecification compileSpecification, Element buildSpecSource, CompilePhase compilePhase, QualifiedName targetName, Envoy targetEnvoy, DependencyStatus dependencyStatus)
        {
            var message = string.Format(CultureInfo.CurrentCulture, DotNetInterfaceDocument.DotNetInterfaceDocument_InvalidAssemblyErrorMessage);
            return CreateLinkingMessageInternal(reportingEnvoy, compileSpecification, buildSpecSource, compilePhase, targetName, targetEnvoy, dependencyStatus, message, MessageSeverity.Error, Descriptor);
        }

        /// <summary>
        /// Uses the specified dependency types to identify the specific dependencies that are broken in this plugin.
        /// Then consults all registered LinkingMessageHandlers to determine the envoys that are dependent on these specific broken dependencies.
        /// Rather than letting all of the dependencies get copied this handler identifies which ones are broken, since they are an invalid .NET assembly.
        /// </summary>
        /// <param name="callerEnvoy">The compilation initiator.</param>
        /// <param name="callerCompileSpecification">The root compilation spec.</param>
        /// <param name="dependencies">The dependency type separated dependencies.</param>
        /// <param name="resolvedDependencies">The resolved dependencies.</param>
        /// <returns>The dependencies.</returns>
        [NotNull]
        public override HashSet<DependencyInfo> GetDependentEnvoys(Envoy callerEnvoy, CompileSpecification callerCompileSpecification, IEnumerable<LinkingMessageDependencyWithStatus> dependencies, IReadOnlyDictionary<QualifiedName, Envoy> resolvedDependencies)
        {
            // This uses the same dependency type as the blocked-assembly handler, but applies the
            // invalid-assembly test to each resolved envoy.
            return GetBrokenDependentEnvoys(callerEnvoy, callerCompileSpecification, dependencies, resolvedDependencies, IsInvalidAssembly, ExternalAssemblyDfirDependency.DependencyTypeName);
        }
        #endregion

        /// <summary>
        /// Determines if the assembly is an invalid .NET assembly
        /// </summary>
        /// <param name="callerEnvoy">The calling envoy.</param>
        /// <param name="callerCompileSpecification">The requesting compile spec.</param>
        /// <param name="dependencyEnvoy">The dependency envoy.</param>
        /// <returns>True if the assembly is invalid.</returns>
        private static bool IsInvalidAssembly([NotNull] Envoy callerEnvoy, [NotNull] CompileSpecification callerCompileSpecification, [NotNull] Envoy dependencyEnvoy)
        {
            var dependencyAbsolutePath = dependencyEnvoy.GetFilePath();
            // A missing file returns false, so only a file that exists but is not a valid assembly
            // is reported.
            return LongPathFile.Exists(dependencyAbsolutePath) && !FileUtilities.IsValidAssembly(dependencyAbsolutePath);
        }
    }
}
