using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataValues;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.MocCommon.Distributions;
using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget;
using NationalInstruments.Restricted.RemoteNativeTarget.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Contains IPK-specific helper methods for RemoteTargetComponentDeployer
    /// </summary>
    public class RemoteTargetComponentDeployerHelper
    {
        /// <summary>
        /// The prefix for the name of a LabVIEW RT IPK application package (distribution build package) which is downloaded to the
        /// target via the Remote Target, excluding the pairing package name (e.g. "nilvrtapp-suffix")
        /// </summary>
        public const string IpkPackageNamePrefix = "nilvrtapp";
        private readonly Envoy _targetEnvoy;
        private readonly IDistributionOutputStrategy _distributionOutputStrategy;
        private readonly IStartupApplicationManager _startupApplicationManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteTargetComponentDeployerHelper"/> class.
        /// </summary>
        /// <param name="targetEnvoy">The target envoy</param>
        public RemoteTargetComponentDeployerHelper(Envoy targetEnvoy)
        {
            _targetEnvoy = targetEnvoy;
            _distributionOutputStrategy = targetEnvoy.QueryInheritedService<IDistributionOutputStrategy>().First();
            _startupApplicationManager = targetEnvoy.QueryInheritedService<IStartupApplicationManager>().First();
        }

        /// <summary>
        /// Makes the IPK Package Name from a string.
        /// </summary>
        /// <param name="editorNameOrRuntimeName">The editor name or runtime name.</param>
        /// <returns>The IPK package name (e.g. nilvrtapp-suffix)</returns>
        public static string MakeIpkPackageName(string editorNameOrRuntimeName)
        {
            string lastStringIdentifier = CompilableDefinitionNameExtensions.ParseSimpleFullyQualifiedNameWithSubscope(editorNameOrRuntimeName).GetLastStringIdentifier();

            // The extension test is case-insensitive, so "Main.GComp" and "main.gcomp" both lose
            // the ".gcomp" suffix; any other extension stays part of the name.
            if (LongPath.GetExtension(lastStringIdentifier).ToLowerInvariant() == ".gcomp")
            {
                lastStringIdentifier = LongPath.GetFileNameWithoutExtension(lastStringIdentifier);
            }

            // We will just convert all underscores/spaces to dashes so as to not worry about multiple applications colliding their package names.
            var convertSpacesAndUnderscores = new Regex(@"[\s_]");
            // Spaces and underscores both become dashes, so "my app" and "my_app" map to the same
            // package name.
            string convertUnderscores = convertSpacesAndUnderscores.Replace(lastStringIdentifier, "-");
            // We are also replacing all unsupported characters with a 'u' followed by their UTF16 code in hex.
            string advancedEncode = Regex.Replace(convertUnderscores, "[^0-9a-zA-Z+.-]+", ReplaceWithUnicodeRepresentation);
            // Lowercasing comes after encoding, so hex digits and letters are lowercase, e.g.
            // "Main.gcomp" gives "nilvrtapp-main".
            return IpkPackageNamePrefix + "-" + advancedEncode.ToLowerInvariant();
        }

        /// <summary>
        /// Gets the install destination path of the built application on the target.
        /// </summary>
        /// <param name="baseDirectory">The base directory.</param>
        /// <param name="packageName">Name of the package.</param>
        /// <param name="applicationName">Name of the application.</param>
        /// <returns>The path.</returns>
        public static string GetBuiltApplicationInstallDestinationPath(string baseDirectory, string packageName, string applicationName)
        {
            return LinuxPathParser.Instance.ToString(new NIPath(NIPathType.Absolute, baseDirectory, packageName, applicationName));
        }

        /// <summary>
        /// Each UTF-16 code unit is encoded separately, so a surrogate pair turns into two "uXXXX"
        /// groups.
        /// </summary>
        private static string ReplaceWithUnicodeRepresentation(Match match)
        {
            StringBuilder sb = new StringBuilder();
            string unencodedString = match.Value;
            for (int i = 0; i < unencodedString.Length; i++)
            {
                // The "x4" format pads to at least four lowercase hex digits; a char never goes
                // past 0xFFFF, so the result is always exactly four.
                string unicode = Convert.ToUInt32(unencodedString[i]).ToString(@"x4", CultureInfo.InvariantCulture);

                sb.Append('u');
                sb.Append(unicode);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Builds the IPK distribution package for the given component
        /// </summary>
        /// <param name="nativeComponentBuiltPackage">The component built package.</param>
        /// <returns>The path the the created IPK package</returns>
        public async Task<string> CreateDistributionPackageAsync(NativeComponentBuiltPackage nativeComponentBuiltPackage)
        {
            // Component ID is the name of the editor WITH the extension in a particular format (have to be backwards compatible)
            string ipkPackageName = MakeIpkPackageName(nativeComponentBuiltPackage.RuntimeEntityIdentity.EditorName.DfirRootNameToRuntimeString());

            // The distribution definition is looked up in the project's null target, not in this
            // target, under the name produced by MakeIpkPackageName plus ".lvdist".
            var ipkDistDefinition = FindDistributionDefinition(_targetEnvoy.Project.GetNullTarget(), ipkPackageName);
            if (ipkDistDefinition == null)
            {
                throw new InvalidOperationException(FormattableString.Invariant($"Can not find the associated distribution definition for {nativeComponentBuiltPackage.RuntimeEntityIdentity.EditorName}"));
            }

            // A build task is launched so afterwards we switch back to the current task (that's why we don't check for priority boost).
            var priority = ActivityHelpers.CurrentThreadPriority.Priority;
            // The distribution build is started from the UI thread.
            await ActivityHelpers.ContinueOnUI(_targetEnvoy.Host, "Building an IPK package.");

            DistributionBuildOutput output = await PackageBuildHelpers.BuildDistributionDefinitionIgnoringTargetRestrictionsAsync(ipkDistDefinition, _distributionOutputStrategy);
            await ActivityHelpers.ContinueOnBackground(_targetEnvoy.Host, priority);

            // A failed build is raised as a deploy failure that joins all build errors with
            // newlines; a missing package file is not covered by this check.
            if (!output.Succeeded)
            {
                throw new DeployFailedException(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DeploymentErrorDistributionPackageFailedToBuild, nativeComponentBuiltPackage.RuntimeEntityIdentity.EditorName, string.Join(Environment.NewLine, output.Errors)));
            }

            // looking for built file OUTSIDE of content subdir
            return LongPathDirectory.EnumerateFiles(output.OutputDirectory, "*" + IpkFileConstants.IpkFileExtension).First();
        }

        /// <summary>
        /// Gets the BuiltApplicationTrigger for the given native component
        /// </summary>
        /// <param name="nativeComponentBuiltPackage">The built package to get the built application trigger for</param>
        /// <returns>The built application trigger</returns>
        public BuiltApplicationTrigger GetBuiltApplicationTrigger(NativeComponentBuiltPackage nativeComponentBuiltPackage)
        {
            // FirstOrDefault may give null when the component cannot be resolved; that null is
            // passed straight to IsStartupApplication.
            Envoy componentEnvoy = FindComponentEnvoy(nativeComponentBuiltPackage.RuntimeEntityIdentity.EditorName.SourceName);
            if (_startupApplicationManager.IsStartupApplication(componentEnvoy))
            {
                return BuiltApplicationTrigger.Startup;
            }

            return BuiltApplicationTrigger.None;
        }

        private Envoy FindComponentEnvoy(QualifiedName qualifiedName)
        {
            // Search the project target scope for the compilable envoy. Note that there should only be at most one.
            return _targetEnvoy.GetTargetScopeService().TargetScope.Resolve(qualifiedName).FirstOrDefault();
        }

        private static DistributionDefinition FindDistributionDefinition(ITargetScopeService searchScope, string distributionName)
        {
            // Returns null when nothing resolves. The cast throws if the resolved reference is not
            // a DistributionDefinition.
            return (DistributionDefinition)searchScope.TargetScope.Resolve(new QualifiedName(distributionName + ".lvdist")).FirstOrDefault()?.ReferenceDefinition;
        }
    }
}
