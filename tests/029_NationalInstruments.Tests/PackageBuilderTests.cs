/*
 * Builds packages with the fluent builder from Package.CreateBuilder and checks the fields both as
 * properties and as control-file attributes. It also checks where argument and attribute errors
 * surface. A package returned by Build keeps its fields when the builder is changed afterwards,
 * and the builder keeps its own fields across builds. Versions are split into epoch, upstream and
 * revision, compared segment by segment, and two packages are equal when name and version compare
 * equal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace NationalInstruments.PackageManagement.Tests
{
    /// <summary>
    /// Package metadata made through <see cref="PackageMetadataBuilder"/>, and the version rules it rests on.
    /// </summary>
    public class PackageBuilderTests
    {
        [Fact]
        public void BuilderGivesThePackageItsFieldsInControlFileForm()
        {
            var builder = Package.CreateBuilder("ni-daqmx")
                .WithPackageVersion("19.0.0.49152-0+f0")
                .WithShortDescription("DAQ driver")
                .WithLongDescription("Line one\nLine two")
                .WithUserVisibility(true)
                .WithArchitecture("windows_x64")
                .WithCategory("Drivers")
                .WithPackagePlugin("file")
                .WithPackagePlugin("eula")
                .WithPackagePlugin("file");
            var package = builder.Build();

            Assert.Equal("ni-daqmx", package.PackageName);
            Assert.Equal(new PackageVersion("19.0.0.49152-0+f0"), package.PackageVersion);
            // No display name was given, so DisplayName falls back to the package name and
            // DisplayVersion to the version text.
            Assert.Equal("ni-daqmx", package.DisplayName);
            Assert.Equal("19.0.0.49152-0+f0", package.DisplayVersion);
            Assert.Equal("DAQ driver", package.ShortDescription);
            Assert.Equal("Line one\nLine two", package.LongDescription);
            Assert.True(package.IsUserVisible);
            Assert.Equal("windows_x64", package.Architecture);
            // Visibility true is written as the control-file value yes.
            Assert.Equal(new[] { "yes" }, package.Attributes["UserVisible"]);
            Assert.Equal(new[] { "Drivers" }, package.Attributes["Section"]);
            // The second file plugin is dropped and first-seen order is kept, so each plugin
            // appears once.
            Assert.Equal(new[] { "file", "eula" }, package.Attributes["Plugin"]);

            // The built package keeps its fields when the builder goes on.
            builder.WithDisplayName("NI-DAQmx").WithShortDescription("Changed");
            Assert.Equal("ni-daqmx", package.DisplayName);
            Assert.Equal("DAQ driver", package.ShortDescription);
            // A fresh Build picks up the new display name and still has the long description set
            // earlier.
            Assert.Equal("NI-DAQmx", builder.Build().DisplayName);
            Assert.Equal("Line one\nLine two", builder.Build().LongDescription);
        }

        [Fact]
        public void VersionArgumentsAreCheckedAndAnEmptyVersionIsZero()
        {
            Assert.Equal(new PackageVersion("0.0.0.0"), Package.CreateBuilder("a").WithPackageVersion("").Build().PackageVersion);
            Assert.Null(Package.CreateBuilder("a").Build().PackageVersion);
            // Unparseable text throws out of range at the call itself. A null string or a null
            // PackageVersion throws argument null, and an empty package name throws argument
            // exception.
            Assert.Throws<ArgumentOutOfRangeException>(() => Package.CreateBuilder("a").WithPackageVersion("not a version"));
            Assert.Throws<ArgumentNullException>(() => Package.CreateBuilder("a").WithPackageVersion((string)null));
            Assert.Throws<ArgumentNullException>(() => Package.CreateBuilder("a").WithPackageVersion((PackageVersion)null));
            Assert.Throws<ArgumentException>(() => Package.CreateBuilder(""));
        }

        [Fact]
        public void FieldsThatContradictThePackageFailTheBuild()
        {
            var badVersion = new Dictionary<string, IEnumerable<string>> { ["Version"] = new[] { "x.y" } };
            // WithAttributes accepts an invalid Version and the failure comes only at Build, as it
            // does for a Package attribute naming b against the builder name a.
            Assert.Throws<PackageNotCompleteException>(() => Package.CreateBuilder("a").WithAttributes(badVersion).Build());
            Assert.Throws<PackageNotCompleteException>(() => Package.CreateBuilder("a").WithAttribute("Package", "b").Build());
        }

        [Fact]
        public void PackagesAreEqualByNameAndVersion()
        {
            var a = Package.CreateBuilder("a").WithPackageVersion("1.0").WithDisplayName("A").Build();
            var same = Package.CreateBuilder("a").WithPackageVersion("1.00").Build();
            var newer = Package.CreateBuilder("a").WithPackageVersion("1.0.1").Build();

            // 1.0 and 1.00 are equal because segments compare as numbers, and the display name
            // plays no part.
            Assert.Equal(a, same);
            Assert.NotEqual(a, newer);
            // The set keeping one item shows that equal packages also hash alike.
            Assert.Single(new HashSet<Package> { a, same });
        }

        /// <summary>
        /// Each pair is lower, then higher. A tilde sorts below the end of the version, 9 is below
        /// 10, b is below c, a letter is below a plus sign, revision 1 is below 2, and epoch 1
        /// outranks 9.9, which has no epoch.
        /// </summary>
        [Theory]
        [InlineData("1.0~beta1", "1.0")]
        [InlineData("1.0", "1.0.1")]
        [InlineData("1.9", "1.10")]
        [InlineData("3.1.1b2", "3.1.1c1")]
        [InlineData("1.0a", "1.0+1")]
        [InlineData("1.0-1", "1.0-2")]
        [InlineData("9.9", "1:0.1")]
        public void VersionsOrderAsThePackageManagerOrdersThem(string lower, string higher)
        {
            var low = new PackageVersion(lower);
            var high = new PackageVersion(higher);

            // Both operators and CompareTo are checked, so all three must agree.
            Assert.True(low < high);
            Assert.True(high > low);
            Assert.True(low.CompareTo(high) < 0);
            Assert.NotEqual(low, high);
        }

        [Fact]
        public void VersionTextIsValidatedAndKeptAsWritten()
        {
            Assert.True(PackageVersion.IsValid("2:19.0.0-3"));
            Assert.False(PackageVersion.IsValid("beta"));
            Assert.False(PackageVersion.IsValid(""));
            Assert.False(PackageVersion.IsValid(null));

            var version = new PackageVersion("2:19.0.0-3");
            // 2:19.0.0-3 splits at the colon for the epoch and at the hyphen for the revision.
            Assert.Equal(2, version.Epoch);
            Assert.Equal("19.0.0", version.Upstream);
            Assert.Equal("3", version.Revision);
            // ToString gives back the text as written rather than a rebuilt form.
            Assert.Equal("2:19.0.0-3", version.ToString());
            Assert.True(new PackageVersion("1.0") == new PackageVersion("1.00"));
            // Hash codes follow the numeric equality, so 1.0 and 1.00 hash alike.
            Assert.Equal(new PackageVersion("1.0").GetHashCode(), new PackageVersion("1.00").GetHashCode());
        }
    }
}
