/*
 * Checks that the web target's two built package kinds, VIA and JS library, compare equal and hash
 * alike when made twice from the same arguments, each time with collections of their own. Both
 * tests share one compile specification and one target, and in each test a local function makes
 * both packages.
 */
using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Vireo.Compiler;
using NationalInstruments.VireoTarget.Compiler;
using NationalInstruments.VireoTarget.JSLibrary.SourceModel;
using Xunit;

namespace NationalInstruments.VireoTarget.Tests
{
    /// <summary>
    /// The web target's built packages are equal, and hash alike, when their content is, though each holds its own collections
    /// (as a package and its deserialized copy do).
    /// </summary>
    public class BuiltPackageEqualityTests
    {
        /// <summary>
        /// A definition name whose qualified name has an empty first part followed by Add.gvi, of
        /// the Application kind.
        /// </summary>
        private static readonly CompileSpecification Specification =
            new CompileSpecification(new CompilableDefinitionName(new QualifiedName(new[] { string.Empty, "Add.gvi" }), "Application"), null);

        private static readonly QualifiedName Target = new QualifiedName(new[] { "Web Server" });

        [Fact]
        public void TwoVIPackagesOfTheSameTextAndDataItemsAreEqual()
        {
            // Each call makes a new empty dictionary and array, so equality must compare their
            // contents, not their references.
            VireoBuiltPackage Build() => new VireoBuiltPackage(null, "via", string.Empty, Specification, Target, new Dictionary<string, object>(), new CompileSpecification[0]);

            var package = Build();
            var other = Build();

            Assert.True(package.Equals(other));
            Assert.Equal(package.GetHashCode(), other.GetHashCode());
        }

        [Fact]
        public void TwoJSLibraryPackagesOfTheSameDependenciesAreEqual()
        {
            // Each call parses its own script node, so the two dependency lists differ by
            // reference and must be compared by value.
            JSLibraryBuiltPackage Build() => new JSLibraryBuiltPackage(
                new List<JSLibraryDependencyData> { new JSLibraryDependencyData(HtmlAgilityPack.HtmlNode.CreateNode("<script src=\"a.js\"></script>"), new QualifiedName(new[] { "a.js" }), QualifiedName.Empty, QualifiedName.Empty, QualifiedName.Empty, false) },
                Specification, Target, new CompileSpecification[0]);

            var package = Build();
            var other = Build();

            Assert.True(package.Equals(other));
            Assert.Equal(package.GetHashCode(), other.GetHashCode());
        }
    }
}
