using System.Collections.Generic;
using NationalInstruments.SystemApi;
using Xunit;

namespace NationalInstruments.SystemApi.Tests
{
	public class Share5Tests
	{
		[Fact]
		public void NumericValuesOfOtherTypesCompareAndHashByTheirValue()
		{
			Assert.False(new SysProperty(2) == new SysProperty(1.5));
			Assert.False(new SysProperty(2).Equals((object)1.5));
			Assert.False(new SysProperty(1) == new SysProperty(3000000000u));
			Assert.Contains(new SysProperty(1.0), new HashSet<SysProperty> { new SysProperty(1) });
		}
	}
}
