using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using NationalInstruments.Composition;
using NationalInstruments.Comparison.CompareEngine.WrapperFactories;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.Application;
using NationalInstruments.Shell;
using NationalInstruments.Shell.Launcher;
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

        private sealed class TestShellApplication : ShellApplication
        {
        }

        [Fact]
        public void BehindTheLicenceGateTheProductComposesTheInstalledPlugInsAndShowsItsThemedLauncherPage()
        {
            // The test project lays the desktop program out as its install does (230's exe with the plug-ins beside it);
            // the product's feature set composes the folder it runs from. The licence is not activated: the test starts
            // behind the gate with its own call.
            PreferencesHelper.InMemoryOnly = true;
            // In test code the launcher shows no market segment chooser (the chooser's own rule): its page comes first.
            GlobalTestingState.IsInTestCode = true;
            var featureSet = (ApplicationFeatureSet)new LabVIEWDeclareProductInformation().CreateStartupInfo().CreateFeatureSet();
            using (var host = ShellApplication.CreateHost(featureSet, null))
            try
            {
                Assert.Same(host, featureSet.Host);
                Assert.Contains(host.GetExports<ICompareWrapperFactory>(), factory => factory.Value.GetType().Assembly.GetName().Name == "270_NationalInstrumentsRestrictedCom");

                var application = new TestShellApplication();
                var window = application.InitializeStudioWindow(featureSet, host, new string[0]);
                // This test assembly declares the communications product (MarketSegmentChooserTests' product information, found
                // first), so the start makes that product's feature set (329), whose resources hold the themed application's.
                Assert.Equal("RFCommsFeatureSet", featureSet.GetType().Name);
                var resources = featureSet.GetApplicationResources();
                Assert.Contains(resources, application.Resources.MergedDictionaries);
                var theme = Assert.Single(resources.MergedDictionaries);
                Assert.Equal(9, theme.MergedDictionaries.Count);
                var studioWindow = Assert.IsType<NationalInstruments.Restricted.Shell.StudioWindow>(window.Content);
                Assert.IsType<LauncherControl>(studioWindow.Content);
            }
            finally
            {
                GlobalTestingState.IsInTestCode = false;
            }
        }

        [Fact]
        public void WithoutALicenceTheDesktopStartRefusesBeforeAnyWindowOrHost()
        {
            // The start info's licensing provider is the licence manager's refusing one, and no provider is an authorized
            // caller in this unsigned build: the start stops before the application, its host or its window is made.
            var info = new ApplicationStartupInfo<StartFeatureSet>("StartTest", new Version(1, 0));
            var application = System.Windows.Application.Current;
            Assert.Throws<SecurityException>(() => ShellApplication.RunStandalone(info));
            Assert.Same(application, System.Windows.Application.Current);
        }
    }
}
