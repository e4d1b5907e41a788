using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using Xunit;

namespace NationalInstruments.LabVIEW.Tests
{
    /// <summary>
    /// The desktop start (230's Main over 405's StartupHelper and ShellApplication): the choice between preparing the
    /// installation and a launch, the composition host built with the start's feature set, and the licence refusal.
    /// </summary>
    public class DesktopStartTests
    {
        private static readonly string EmptyComponentFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "h32-start-components")).FullName;

        public sealed class StartFeatureSet : ApplicationFeatureSet
        {
            public override string ApplicationNameIdentifier => "StartTest";

            public override IEnumerable<ComponentLocation> ComponentPaths => new[] { new ComponentLocation(EmptyComponentFolder) };
        }

        [Fact]
        public void PreparingTheInstallIsChosenByTheCommandLineAndTheHostHoldsTheStartsFeatureSet()
        {
            Assert.True(new StartupHelper("Start", new[] { "-prepinstall" }).ShouldPrepInstall());
            Assert.False(new StartupHelper("Start", new[] { "/other" }).ShouldPrepInstall());

            var info = new ApplicationStartupInfo<StartFeatureSet>("StartTest", new Version(1, 0));
            var featureSet = (ApplicationFeatureSet)info.CreateFeatureSet();
            using (var host = ShellApplication.CreateHost(featureSet, null))
            {
                Assert.Same(featureSet, host.GetSharedExportedValue<IApplicationFeatureSet>());
            }
        }

        [Fact]
        public void WithoutALicenceTheDesktopStartRefusesBeforeAnyWindowOrHost()
        {
            // The start info's licensing provider is the licence manager's refusing one, and no provider is an authorized
            // caller in this unsigned build: the start stops before the application, its host or its window is made.
            var info = new ApplicationStartupInfo<StartFeatureSet>("StartTest", new Version(1, 0));
            Assert.Throws<SecurityException>(() => ShellApplication.RunStandalone(info));
            Assert.Null(System.Windows.Application.Current);
        }
    }
}
