/*
 * A conversion package for loose files: it passes null as the base's first argument and can always
 * convert. Setting up its project targets takes no asynchronous work.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.Desktop.SystemModel;

namespace NationalInstruments.Restricted.Conversion.Classic.Runner
{
    internal class LooseFilesConversionPackage : NewProjectConversionPackage
    {
        public override bool CanConvert => true;

        public LooseFilesConversionPackage(string packageName, ICompositionHost host, ConversionManager conversionManager, TopLevelConversionItem topLevelConversionItem, IEnumerable<ProjectTarget> projectTargets, IEnumerable<string> requiredPackageReferences)
            : base(null, packageName, host, conversionManager, topLevelConversionItem, projectTargets, requiredPackageReferences)
        {
        }

        /// <summary>
        /// Sets the first project target's scope to the dev-system target, or to the active target
        /// if there is none. This throws when the target list is empty.
        /// </summary>
        protected override Task CreateProjectTargetsAsync()
        {
            (ProjectTargets.First()).Scope = DevSystemUtilities.FindDevSystemTarget(Project) ?? Project.ActiveTarget;
            return AsyncHelpers.CompletedTask;
        }
    }
}
