/*
 * Checks the parser that splits the package manager's list output into records, and the converter
 * that turns those records into packages. Parse builds the part's internal parser by reflection
 * and returns its records as a list of dictionaries, each mapping a field name to its lines of
 * value. The last test passes those dictionaries on to PackageConverter.ToPackages. Blank lines
 * separate records, and the tests fix how continuation lines, repeated keys, empty records and
 * refused input are handled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xunit;

namespace NationalInstruments.PackageManagement.Tests
{
    /// <summary>
    /// The package metadata that the package manager's list command prints, read by the part's parser.
    /// </summary>
    public class PackageMetadataTests
    {
        private static IList<IDictionary<string, IEnumerable<string>>> Parse(string output)
        {
            // The parser is internal to the part (kept for the command-line path): reached by reflection.
            var parserType = typeof(NationalInstruments.Restricted.FeatureToggles.PackageManagementFeatureToggles).Assembly
                .GetType("NationalInstruments.Restricted.PackageManagement.CommandLineOutputPackageParser", true);
            // The second argument lets Activator call a non-public constructor as well as a public
            // one.
            var parser = Activator.CreateInstance(parserType, true);
            try
            {
                var result = parserType.GetMethod("Parse").Invoke(parser, new object[] { output });
                return ((IEnumerable<IDictionary<string, IEnumerable<string>>>)result).ToList();
            }
            catch (TargetInvocationException e)
            {
                // Rethrowing the inner exception lets Assert.Throws see the parser's own exception
                // type, such as ArgumentException, instead of the reflection wrapper.
                throw e.InnerException;
            }
        }

        [Fact]
        public void ListOutputGivesOneRecordPerPackage()
        {
            var packages = Parse(
                "Package: ni-labview\nVersion: 3.1.1b2\nSection: Programming\n\nPackage: ni-daqmx\nVersion: 19.0.0\n");

            Assert.Equal(2, packages.Count);
            Assert.Equal(new[] { "ni-labview" }, packages[0]["Package"]);
            Assert.Equal(new[] { "3.1.1b2" }, packages[0]["Version"]);
            Assert.Equal(new[] { "19.0.0" }, packages[1]["Version"]);
            Assert.False(packages[1].ContainsKey("Section"));
        }

        [Fact]
        public void MultiLineValuesKeepTheirLinesWithoutTheContinuationSpace()
        {
            // The expected lines show that the one-space continuation gives "Second line", the "
            // ." line gives no entry, and the two-space line keeps both of its spaces. Version
            // then opens a new field in the same record.
            var packages = Parse(
                "Package: a\nDescription: First line\n Second line\n .\n  indented line\nVersion: 1.0\n");

            var description = packages.Single()["Description"].ToList();
            Assert.Equal(new[] { "First line", "Second line", "  indented line" }, description);
            Assert.Equal(new[] { "1.0" }, packages.Single()["Version"]);
        }

        [Fact]
        public void RepeatedFieldsKeepTheirFirstValueAndBlankRecordsAreDropped()
        {
            var packages = Parse("\n\nPackage: a\nVersion: 1.0\nVersion: 2.0\n\n\n: no key\n");

            Assert.Single(packages);
            Assert.Equal(new[] { "1.0" }, packages[0]["Version"]);
        }

        [Fact]
        public void KeysStillCarryingTheExtensionPrefixAreRefused()
        {
            Assert.Throws<ArgumentException>(() => Parse("Package: a\nXB-UserVisible: yes\n"));
            Assert.Throws<ArgumentNullException>(() => Parse(null));
        }

        [Fact]
        public void ParsedRecordsBecomePackagesAsTheCommandLinePathJoinsThem()
        {
            // ToPackages maps DisplayName and UserVisible to properties and splits Description
            // into its first line (short) and its continuation (long). Fields without a property,
            // like Depends, stay in Attributes.
            var packages = PackageConverter.ToPackages(Parse(
                "Package: ni-labview\nVersion: 3.1.1b2\nDescription: LabVIEW\n The development environment\n"
                + "DisplayName: LabVIEW 2019\nUserVisible: yes\nDepends: ni-daqmx (>= 19.0)\n\n"
                + "Package: ni-daqmx\nVersion: 19.0.0\nUserVisible: no\n")).ToList();

            Assert.Equal(new[] { "ni-labview", "ni-daqmx" }, packages.Select(p => p.PackageName));
            Assert.Equal("LabVIEW 2019", packages[0].DisplayName);
            Assert.Equal("LabVIEW", packages[0].ShortDescription);
            Assert.Equal("The development environment", packages[0].LongDescription);
            Assert.True(packages[0].IsUserVisible);
            Assert.False(packages[1].IsUserVisible);
            Assert.True(packages[0].PackageVersion > new PackageVersion("3.1.1"));
            Assert.Equal(new[] { "ni-daqmx (>= 19.0)" }, packages[0].Attributes["Depends"]);

            // A record with no Package field, or with a Version that does not read as a version
            // ("none"), is refused as incomplete.
            Assert.Throws<PackageNotCompleteException>(() => PackageConverter.ToPackages(Parse("Version: 1.0\n")));
            Assert.Throws<PackageNotCompleteException>(() => PackageConverter.ToPackages(Parse("Package: a\nVersion: none\n")));
        }
    }
}
