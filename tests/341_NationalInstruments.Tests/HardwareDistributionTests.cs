using System;
using System.IO;
using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using Xunit;

namespace NationalInstruments.SystemDiagram.Tests
{
    /// <summary>
    /// A hardware distribution's build adds the step that imports its hardware configuration file after install: the importer's
    /// arguments carry the distribution's import behavior, its report follows the exit on success, and the file's path is
    /// given relative to its package in the payload.
    /// </summary>
    public class HardwareDistributionTests
    {
        [Theory]
        [InlineData(true, false, true, "-reboot=%rebootpending% -mode replace -interaction none -exit success -report auto")]
        [InlineData(false, true, false, "-reboot=%rebootpending% -mode merge -interaction always -exit none -report none")]
        public void TheImportActionRunsTheImporterWithTheDistributionsBehavior(bool clearAll, bool allowInteraction, bool closeOnSuccess, string expected)
        {
            var assembly = typeof(SystemDesignDefinition).Assembly;
            var factoryType = assembly.GetType("NationalInstruments.SystemDiagram.SourceModel.HardwareDistributionPostInstallActionFactory");
            var behavior = Activator.CreateInstance(assembly.GetType("NationalInstruments.SystemDiagram.SourceModel.HardwareDistributionImportBehavior"),
                clearAll, allowInteraction, closeOnSuccess);
            var payload = Path.Combine(Path.GetTempPath(), "payload");
            var action = (VelleviaCustomExecuteAction)factoryType.GetMethod("CreateVelleviaPostInstallAction").Invoke(
                Activator.CreateInstance(factoryType, true),
                new[] { new VelleviaPackageInstructions(payload), behavior, Path.Combine(payload, "rig", "Rig.nihwcfg") });

            Assert.Equal(expected + " \"" + Path.Combine("%rig%", "Rig.nihwcfg") + "\"", action.Arguments);
            Assert.Equal(@"Portable Configuration\nihwcfgTaskCreate.exe", action.ExecutablePath);
            Assert.Equal(VelleviaCustomExecuteStep.Install, action.Step);
            Assert.True(action.WaitForCompletion);
            Assert.False(action.IgnoreErrors);
        }
    }
}
