using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Reflection;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.ExternalCode.Resources;
using NationalInstruments.SourceModel;


namespace NationalInstruments.ExternalCode.Compiler
{
    /// <summary>
    /// A link message handler that determines if any dependencies are from a location that won't be copied over by LabVIEW such as the MyComputer.
    /// </summary>
    /// <remarks>
    /// Assemblies from remote locations cannot run in LabVIEW because they are not copied to build target. If they match a name of one in GAC or
    /// in the LabVIEW installation folder, error 7 will be triggered.
    /// </remarks>
    [Export(typeof(ILinkingMessageHandler))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class BlockedAssemblyLinkingMessageHandler : LinkingMessageHandler
    {
        #region Message Handler Properties

        /// <summary>
        /// Gets the message descriptor to be used when creating custom linking messages.
        /// </summary>
        public override MessageDescriptor Descriptor => DotNetInterfaceMessageDescriptors.DocumentHasBlockedAssemblyError;

        /// <summary>
        /// Creates the linking message for the custom message.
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
            // The resource text is formatted with no arguments, so any placeholders in it stay
            // unfilled.
            var message = string.Format(CultureInfo.CurrentCulture, DotNetInterfaceDocument.DotNetInterfaceDocument_BlockedAssemblyErrorMessage);
            return CreateLinkingMessageInternal(reportingEnvoy, compileSpecification, buildSpecSource, compilePhase, targetName, targetEnvoy, dependencyStatus, message, MessageSeverity.Error, Descriptor);
        }

        /// <summary>
        /// Uses the specified dependency types to identify the specific dependencies that are broken in this plugin.
        /// Then consults all registered LinkingMessageHandlers to determine the envoys that are dependent on these specific broken dependencies.
        /// Rather than letting all of the dependencies get copied this handler identifies which ones are broken, an assembly downloaded from the internet.
        /// </summary>
        /// <param name="callerEnvoy">The compilation initiator.</param>
        /// <param name="callerCompileSpecification">The root compilation spec.</param>
        /// <param name="dependencies">The dependency type separated dependencies.</param>
        /// <param name="resolvedDependencies">The resolved dependencies.</param>
        /// <returns>The dependencies.</returns>
        public override HashSet<DependencyInfo> GetDependentEnvoys(Envoy callerEnvoy, CompileSpecification callerCompileSpecification, IEnumerable<LinkingMessageDependencyWithStatus> dependencies, IReadOnlyDictionary<QualifiedName, Envoy> resolvedDependencies)
        {
            // Only dependencies of the external assembly dependency type are checked.
            // IsAssemblyFromRemoteSource is the test applied to each resolved envoy.
            return GetBrokenDependentEnvoys(callerEnvoy, callerCompileSpecification, dependencies, resolvedDependencies, IsAssemblyFromRemoteSource, ExternalAssemblyDfirDependency.DependencyTypeName);
        }
        #endregion

        /// <summary>
        /// Determines if the assembly is from a remote source by loading it into a remote domain, getting the dependency info and checking to see if any assemblies are from a remote source.
        /// </summary>
        /// <param name="callerEnvoy">The calling envoy.</param>
        /// <param name="callerCompileSpecification">The requesting compile spec.</param>
        /// <param name="dependencyEnvoy">The dependency envoy.</param>
        /// <returns>True if the assembly is from a remote source</returns>
        private static bool IsAssemblyFromRemoteSource(Envoy callerEnvoy, CompileSpecification callerCompileSpecification, Envoy dependencyEnvoy)
        {
            // A missing path or missing file is treated as "not blocked". A file that is not there
            // is left for other handlers to report.
            var assemblyPath = dependencyEnvoy.GetFilePath();
            if (string.IsNullOrEmpty(assemblyPath) || !LongPathFile.Exists(assemblyPath))
            {
                return false;
            }
            // The identity is read from the file itself, not from the envoy's name. This throws if
            // the file is not a valid assembly.
            var assemblyNameFromFile = AssemblyName.GetAssemblyName(assemblyPath).ToString();
            // The load resolves only against this one file path. That way another copy of the
            // same name, such as one in the GAC, cannot stand in for it.
            var assemblyLoadResult = DotNetReflector.TryLoadAssemblyAndGetDependencyInformation(new AssemblySearchOptions(new AssemblyName(assemblyNameFromFile), AssemblyResolveOption.ResolveByComparingWithSearchPaths, new List<string> {assemblyPath}), false);

            // The file is reported as blocked only when both hold: the load failed, and at least
            // one assembly was found to come from a remote source. A successful load is never
            // reported as blocked, even if remote sources are listed.
            if (!assemblyLoadResult.WasAssemblyLoaded && assemblyLoadResult.AssembliesFromRemoteSource.Any())
            {
                return true;
            }
            return false;
        }
    }
}
