/*
 * Limits auto-referenced packages to five analysis libraries, and only while the last parsed
 * project looks like a Communications project. OnProjectParsed records that in a flag, and
 * AutoReferencePackage reads it later. The other project initialization hooks do nothing, complete
 * at once or return no target. The part is shared, so the flag reflects the most recently parsed
 * project. It starts false, so no package is accepted before any project has been parsed.
 */
using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.FeatureToggles;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Threading.Tasks;

namespace NationalInstruments.LabVIEW.Application
{
    /// <summary>
    /// Filters out set of auto-referenced packages for the communications project type.
    /// </summary>
    [Export(typeof(IAutoReferencedPackageFilter))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportProjectInitialization]
    public class CommsAutoReferencedPackageFilter : IProjectInitialization, IAutoReferencedPackageFilter
    {
        /// <summary>
        /// Written only by OnProjectParsed and read by AutoReferencePackage, so filtering depends
        /// on which project was parsed last.
        /// </summary>
        private bool _isCommsProject;
        private static readonly string _advancedAnalysisUri = "ref://ni/analysis/advanced-src/1.0.0.0";
        private static readonly string _standardAnalysisUri = "ref://ni/analysis/standard-src/1.0.0.0";
        private static readonly string _basicAnalysisUri = "ref://ni/analysis/basic-src/1.0.0.0";
        private static readonly string _controlBasicAnalysisUri = "ref://ni/analysis/controlbasic-src/1.0.0.0";
        private static readonly string _controlAnalysisUri = "ref://ni/analysis/control-src/1.0.0.0";
        /// <summary>
        /// Compared exactly against the parsed application name, so any difference in spelling or
        /// case means the project is not treated as Communications.
        /// </summary>
        private static readonly string _commsApplicationName = "LabVIEW Communications System Design Suite";
        private static readonly string _labviewApplicationName = "LabVIEW";
        /// <summary>
        /// These references are built once so that each filter call only parses the incoming URI.
        /// </summary>
        internal static readonly AbstractedPackageReference AdvancedAnalysisPackage = new AbstractedPackageReference(_advancedAnalysisUri);
        internal static readonly AbstractedPackageReference StandardAnalysisPackage = new AbstractedPackageReference(_standardAnalysisUri);
        internal static readonly AbstractedPackageReference BasicAnalysisPackage = new AbstractedPackageReference(_basicAnalysisUri);
        internal static readonly AbstractedPackageReference ControlBasicAnalysisPackage = new AbstractedPackageReference(_controlBasicAnalysisUri);
        internal static readonly AbstractedPackageReference ControlAnalysisPackage = new AbstractedPackageReference(_controlAnalysisUri);

        /// <inheritdoc cref="IProjectInitialization.InitializeNewProject"/>
        public void InitializeNewProject(Project project, ProjectCreateInfo projectCreateInfo)
        {            
        }

        /// <inheritdoc cref="IProjectInitialization.InitFromCommandLine"/>
        public void InitFromCommandLine(Project project, CommandLineArguments arguments)
        {            
        }

        /// <inheritdoc cref="IProjectInitialization.OnProjectParsed"/>
        public void OnProjectParsed(Project project, IParsableVersionInformation parsedVersionInfo)
        {
            // Overwrites the previous value, so parsing a non-Communications project turns
            // auto-referencing off again for later calls.
            _isCommsProject = IsCommsProject(parsedVersionInfo);
        }

        /// <inheritdoc cref="IProjectInitialization.OnSourceFileBackgroundLoadCompleteAsync"/>
        public Task OnSourceFileBackgroundLoadCompleteAsync(Project project)
        {
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc cref="IProjectInitialization.CreateDefaultTarget"/>
        public ITargetScopeService CreateDefaultTarget(Project project)
        {
            // Returning null leaves default target creation to other project initializers.
            return null;
        }

        /// <inheritdoc cref="IAutoReferencedPackageFilter"/>
        public bool AutoReferencePackage(string packageUri)
        {
            // The incoming URI is compared against each analysis package with minor version
            // ignored, so a differing minor version still matches.
            AbstractedPackageReference newProject = new AbstractedPackageReference(packageUri);
            bool autoReferencePackage = false;
            // Outside a Communications project the result stays false, even for the analysis
            // packages.
            if (_isCommsProject)
            {
                // The || chain stops at the first match, and the |= on false simply stores that
                // result.
                autoReferencePackage |= PackageHelpers.IsEqualExceptMinorVersion(newProject, AdvancedAnalysisPackage) ||
                                        PackageHelpers.IsEqualExceptMinorVersion(newProject, StandardAnalysisPackage) || 
                                        PackageHelpers.IsEqualExceptMinorVersion(newProject, BasicAnalysisPackage) ||
                                        PackageHelpers.IsEqualExceptMinorVersion(newProject, ControlBasicAnalysisPackage) ||
                                        PackageHelpers.IsEqualExceptMinorVersion(newProject, ControlAnalysisPackage);
            }
            // True only for a Communications project whose package matches one of the five
            // analysis references.
            return autoReferencePackage;
        }

        /// <summary>
        /// There are two accepted cases. Version 4.0 under the plain LabVIEW name matches, while
        /// 4.1 does not. Any 2.x version under the Communications suite name also matches. A null
        /// ApplicationVersion makes the ?. comparisons null, and null never equals a number, so
        /// such a project is not Communications.
        /// </summary>
        private bool IsCommsProject(IParsableVersionInformation parsedVersionInfo)
        {
            // Check if it is LabVIEW Communications project
            return (parsedVersionInfo.ApplicationVersion?.Major == 4
                        && parsedVersionInfo.ApplicationVersion?.Minor == 0
                        && parsedVersionInfo.ApplicationName == _labviewApplicationName)
                    || (parsedVersionInfo.ApplicationVersion?.Major == 2
                        && parsedVersionInfo.ApplicationName == _commsApplicationName);
        }
    }
}
