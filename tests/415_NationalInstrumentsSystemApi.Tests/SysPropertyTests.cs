/*
 * Checks SysProperty values. Equality and hashing compare numeric types by value but never match a
 * number with a string or a bool. Casts to another kind throw PropertyMismatchException with both
 * types, and numeric casts convert with overflow checks. Error codes map to exception classes, and
 * the property exceptions keep their data through binary serialisation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using NationalInstruments.SystemApi;
using Xunit;

namespace NationalInstruments.SystemApi.Tests
{
	public class SysPropertyTests
	{
		[Fact]
		public void NumericValuesCompareAcrossTypesOtherTypesDoNot()
		{
			// 1 and 1.0 are equal, and two null-string properties are equal, also against a null
			// object. A null SysProperty reference equals only another null.
			Assert.True(new SysProperty(1) == new SysProperty(1.0));
			Assert.True(new SysProperty(1u) == new SysProperty(1));
			Assert.True(new SysProperty(3).Equals((object)3.0));
			Assert.False(new SysProperty("1") == new SysProperty(1));
			Assert.False(new SysProperty(true) == new SysProperty(1));
			Assert.True((SysProperty)null == (SysProperty)null);
			Assert.False(new SysProperty(1) == (SysProperty)null);
			Assert.True(new SysProperty((string)null) == new SysProperty((string)null));
			Assert.True(new SysProperty((string)null).Equals((object)null));
		}

		[Fact]
		public void NumericValuesOfOtherTypesCompareAndHashByTheirValue()
		{
			Assert.False(new SysProperty(2) == new SysProperty(1.5));
			Assert.False(new SysProperty(2).Equals((object)1.5));
			Assert.False(new SysProperty(1) == new SysProperty(3000000000u));
			// The HashSet lookup only succeeds because 1 and 1.0 hash alike, as they also compare
			// equal.
			Assert.Contains(new SysProperty(1.0), new HashSet<SysProperty> { new SysProperty(1) });
		}

		[Fact]
		public void CastsToAnotherKindReportBothTypes()
		{
			var e = Assert.Throws<PropertyMismatchException>(() => { bool b = new SysProperty(1); });
			Assert.Equal(PropertyType.Int, e.ExistingType);
			Assert.Equal(PropertyType.Bool, e.RequestedType);

			e = Assert.Throws<PropertyMismatchException>(() => { int i = new SysProperty("1"); });
			Assert.Equal(PropertyType.UnicodeString, e.ExistingType);
			Assert.Equal(PropertyType.Int, e.RequestedType);

			e = Assert.Throws<PropertyMismatchException>(() => { DateTime d = new SysProperty(Guid.Empty); });
			Assert.Equal(PropertyType.Timestamp, e.RequestedType);
			Assert.Equal(SysApiException.E_SYSAPI_PROP_MISMATCH, e.ErrorCode);
		}

		[Fact]
		public void NumericCastsConvertAndOverflowIsNotHidden()
		{
			Assert.Equal(2.0, (double)new SysProperty(2u));
			Assert.Equal(3000000000L, (long)new SysProperty(3000000000u));
			// 3000000000 fits uint and long but not int, and -1 does not fit uint, so both casts
			// throw instead of wrapping.
			Assert.Throws<OverflowException>(() => { int i = new SysProperty(3000000000u); });
			Assert.Throws<OverflowException>(() => { uint u = new SysProperty(-1); });
		}

		[Fact]
		public void FromHResultMapsThePropertyCodesToTheirExceptions()
		{
			// A mismatch built from a bare code has no existing type, so it reports Unknown. A
			// code without its own class gives a plain SysApiException that keeps the code.
			var mismatch = Assert.IsType<PropertyMismatchException>(SysApiException.FromHResult(SysApiException.E_SYSAPI_PROP_MISMATCH));
			Assert.Equal(PropertyType.Unknown, mismatch.ExistingType);
			Assert.IsType<PropertyNotExistException>(SysApiException.FromHResult(SysApiException.E_SYSAPI_PROP_NOT_EXIST));

			var other = SysApiException.FromHResult(SysApiException.E_SYSAPI_NOT_INSTALLED);
			Assert.Equal(typeof(SysApiException), other.GetType());
			Assert.Equal(SysApiException.E_SYSAPI_NOT_INSTALLED, other.ErrorCode);
		}

		[Fact]
		public void PropertyExceptionsKeepTheirDataThroughSerialization()
		{
			var bag = new PropertyBag();
			bag[AttributeTag.SlotNumber] = 1;
			// The exceptions come from real bag operations, so the library fills in their fields
			// before each is serialised and read back.
			var mismatch = Record.Exception(() => bag[AttributeTag.SlotNumber] = "x");
			var missing = Record.Exception(() => bag.GetProperty(AttributeTag.SerialNumber));

			var mismatchCopy = (PropertyMismatchException)RoundTrip(mismatch);
			var missingCopy = (PropertyNotExistException)RoundTrip(missing);

			Assert.Equal(PropertyType.Int, mismatchCopy.ExistingType);
			Assert.Equal(PropertyType.UnicodeString, mismatchCopy.RequestedType);
			Assert.Equal(SysApiException.E_SYSAPI_PROP_MISMATCH, mismatchCopy.ErrorCode);
			Assert.Equal(AttributeTag.SerialNumber, missingCopy.TagID);
			Assert.Equal(SysApiException.E_SYSAPI_PROP_NOT_EXIST, missingCopy.ErrorCode);
		}

		/// <summary>
		/// Serialises to memory and deserialises from the start. Position must be reset, or
		/// Deserialize would read from the end of the stream.
		/// </summary>
		static object RoundTrip(object value)
		{
			var formatter = new BinaryFormatter();
			using (var stream = new MemoryStream())
			{
				formatter.Serialize(stream, value);
				stream.Position = 0;
				return formatter.Deserialize(stream);
			}
		}
	}
}
