using NationalInstruments.Restricted.RealTime.IpkPackageBuilder;
using Xunit;

namespace NationalInstruments.RealTime.Tests
{
    /// <summary>
    /// A package name and a user-defined field name compare with any string: the same text is equal, any other text,
    /// one that is no valid name included, is unequal.
    /// </summary>
    public class IpkPackageNameTests
    {
        [Fact]
        public void NamesAreUnequalToTextThatIsNoValidName()
        {
            IpkPackageName package = "myapp";
            Assert.True(package.Equals((object)"myapp"));
            Assert.False(package.Equals((object)"MyApp"));

            IpkUserDefinedFieldName field = "XB-Plugin";
            Assert.True(field.Equals((object)"XB-Plugin"));
            Assert.False(field.Equals((object)"Plugin"));
        }
    }
}
