/*
 * Calls the native filter twice, each time with null as the first argument and false as the last:
 * once removing only an unrelated keyword, and once removing the build-specification keyword. In
 * the second call the result also carries the VI library's binding keyword.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.NativeTarget.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.NativeTarget.Compiler.Tests
{
    /// <summary>
    /// The native keyword filter: the library keyword follows a build specification in and out.
    /// </summary>
    public class KeywordFilterTests
    {
        [Fact]
        public void RemovingAnUnrelatedKeywordKeepsTheLibraryKeywordOfABuildSpecification()
        {
            var service = new NativeKeywordFilterService();
            BindingKeyword buildSpecification = BindingKeywords.BuildSpecification;
            BindingKeyword other = "SomeOtherKeyword";

            var removed = service.FilterTargetedBindingKeywords(null, new[] { buildSpecification, other }, new[] { other }, false).ToList();
            // Equality with a one-element array shows that the filter adds nothing, so the library
            // keyword stays while only the unrelated keyword goes.
            Assert.Equal(new[] { other }, removed);

            var removedWithBuildSpecification = service.FilterTargetedBindingKeywords(null, new[] { buildSpecification }, new[] { buildSpecification }, false).ToList();
            Assert.Contains((BindingKeyword)RegisterVILibNativeService.BindingKeywordForVILib, removedWithBuildSpecification);
        }
    }
}
