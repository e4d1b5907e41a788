/*
 * Checks AttributeTag arithmetic and identity. Adding an instance index to a base tag fills only
 * its low twelve bits. Equality and hashing use the number alone, whatever PropertyType a tag was
 * built with, and comparison orders tags as signed integers.
 */
using System;
using NationalInstruments.SystemApi;
using Xunit;

namespace NationalInstruments.SystemApi.Tests
{
	public class AttributeTagTests
	{
		[Fact]
		public void InstanceIndexesFitTheTwelveLowBits()
		{
			var driver = AttributeTag.DriverItemName0;
			// DriverItemName0 is 0x0101D000, since adding 2 gives 0x0101D002. 0xFFF is the largest
			// index that still maps back to the same BaseTag, and 0x1000 or a negative index
			// throws.
			Assert.Equal(0x0101D002, (int)(driver + 2));
			Assert.Equal(driver, (driver + 0xFFF).BaseTag);
			Assert.Equal(PropertyType.Unknown, (driver + 1).PropertyType);
			Assert.Throws<ArgumentOutOfRangeException>(() => driver + 0x1000);
			Assert.Throws<ArgumentOutOfRangeException>(() => driver + -1);
		}

		[Fact]
		public void IdentityIsTheNumberAloneAndOrderIsSigned()
		{
#pragma warning disable 618
			Assert.Equal(SystemAttribute.Disk0Total, SystemAttribute.Disk0Size);
#pragma warning restore 618
			Assert.True(new AttributeTag(5, PropertyType.Bool) == new AttributeTag(5));
			Assert.Equal(new AttributeTag(5).GetHashCode(), new AttributeTag(5, PropertyType.Int).GetHashCode());
			Assert.False(new AttributeTag(5).Equals(5));

			// 0xF0000000 is negative as a signed int, so it sorts before ItemURI even though it is
			// the larger unsigned number.
			Assert.True(((AttributeTag)0xF0000000u).CompareTo(AttributeTag.ItemURI) < 0);
			Assert.True(AttributeTag.ModelName.CompareTo(AttributeTag.ItemURI) > 0);
			// Comparing with an object that is not a tag returns 1 instead of throwing.
			Assert.Equal(1, AttributeTag.ItemURI.CompareTo((object)"not a tag"));
			Assert.Equal(0xF0000000u, (uint)(AttributeTag)0xF0000000u);
			Assert.Equal("Tag = 0xFFFFFFFF", new AttributeTag(-1).ToString());
		}
	}
}
