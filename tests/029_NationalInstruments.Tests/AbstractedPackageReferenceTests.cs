using Xunit;

namespace NationalInstruments.PackageManagement.Tests
{
    /// <summary>
    /// Package references by URI, as the component editor reads an add-on's folder or a project's reference: the same
    /// package in another minor version provides the same, another major version does not.
    /// </summary>
    public class AbstractedPackageReferenceTests
    {
        [Fact]
        public void AReferenceIsReadFromItsUriAndComparedByPackage()
        {
            Assert.True(AbstractedPackageReference.TryParse("ref://My Co/Tool_Kit/core-x64/2.1/file.gvi", out var reference));
            Assert.Equal("ref://My Co/Tool_Kit/core-x64/2.1", reference.Uri);
            Assert.Equal("x64", reference.Qualifier);
            Assert.Equal("myco-toolkit-core-x64-2", reference.VelleviaPackageName);

            Assert.True(reference.DoesProvideSame("ref://My Co/Tool_Kit/core-x64/2.0"));
            Assert.False(reference.DoesProvideSame("ref://My Co/Tool_Kit/core-x64/3.0"));
            Assert.True(new AbstractedPackageReference("ref://my co/tool_kit/core-x64/2.1").Equals(reference));
            Assert.True(reference.Version > new AbstractedPackageReference("ref://My Co/Tool_Kit/core-x64/2.0").Version);
        }

        [Theory]
        [InlineData(@"C:\Addons\My Co\Tool_Kit\core-x64\2.1")]
        [InlineData("ref://My Co/Tool_Kit/core-x64")]
        [InlineData(null)]
        public void WhatIsNoReferenceUriIsRefused(string text)
        {
            Assert.False(AbstractedPackageReference.TryParse(text, out var reference));
            Assert.Null(reference);
        }
    }
}
