using System;
using System.ComponentModel;
using NationalInstruments.Analysis.Conversion;
using NationalInstruments.Analysis.SignalGeneration;
using Xunit;

namespace NationalInstruments.Analysis.Tests
{
    /// <summary>
    /// Every analysis routine (statistics, conversions, signal generation, filters, transforms, fits, measurements)
    /// checks the analysis license before it computes anything; no license is found, so each job stops there, before
    /// the managed arithmetic and before the native library.
    /// </summary>
    public class AnalysisLicenseTests
    {
        [Fact]
        public void AStaticRoutineIsRefusedAtItsFirstUseAndAfter()
        {
            // The static classes and the unit structs check once, in their type initializer.
            TypeInitializationException first = Assert.Throws<TypeInitializationException>(() => Length.FromMeters(1609.344));
            LicenseException e = Assert.IsType<LicenseException>(first.InnerException);
            Assert.Equal("AnalysisLicenser", e.LicensedType.Name);
            Assert.Contains("Analysis", e.Message);

            TypeInitializationException again = Assert.Throws<TypeInitializationException>(() => Length.FromFeet(5280));
            Assert.IsType<LicenseException>(again.InnerException);
        }

        [Fact]
        public void AnInstanceRoutineIsRefusedWhenItIsMade()
        {
            LicenseException e = Assert.Throws<LicenseException>(() => new SineSignal(10.0, 1.0, 0.0));
            Assert.Equal("AnalysisLicenser", e.LicensedType.Name);
        }
    }
}
