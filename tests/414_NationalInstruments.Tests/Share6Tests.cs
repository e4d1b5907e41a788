using System.Collections.Generic;
using NationalInstruments.Internal.SystemApi;
using NationalInstruments.SystemApi;
using Xunit;

namespace NationalInstruments.SystemApi.Tests
{
    /// <summary>
    /// Property bag edits on tags that are absent or hold no value, and the code a missing property reports.
    /// </summary>
    public class Share6Tests
    {
        [Fact]
        public void Bag_DeletesAnAbsentTagQuietlyAndReplacesANullString()
        {
            var bag = new SysPropertyBag();
            var removed = new List<AttributeTag>();
            new PropertyBag(bag).PropertyRemoved += (s, e) => removed.Add(e.TagID);

            bag.DeleteProperty(AttributeTagID.ModelName);
            Assert.Empty(removed);

            bag.SetProperty(AttributeTagID.ModelName, (string)null, true);
            bag.SetProperty(AttributeTagID.ModelName, "PXIe-1082");
            Assert.Equal("PXIe-1082", bag.GetProperty<string>(AttributeTagID.ModelName));
        }

        [Fact]
        public void MissingProperty_CarriesItsErrorCode()
        {
            var e = Assert.Throws<SysApiPropertyDoesNotExistException>(() => SysApiException.throwSysException(mxSysErrorCode.E_SYSAPI_PROP_NOT_EXIST));

            Assert.Equal(mxSysErrorCode.E_SYSAPI_PROP_NOT_EXIST, e.ErrorCode);
        }
    }
}
