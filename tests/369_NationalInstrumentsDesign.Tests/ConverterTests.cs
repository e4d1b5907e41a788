using System;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using NationalInstruments.Design.NetworkVariable.WindowsForms;
using NationalInstruments.Design.UI;
using NationalInstruments.NetworkVariable.WindowsForms;
using Xunit;

namespace NationalInstruments.Design.Tests
{
	// The converters the Properties window and the code generator use: time spans shown to the millisecond, and the
	// network variable bindings written by name and generated through their parameterless constructor.
	public class ConverterTests
	{
		[Fact]
		public void ATimeSpanIsShownToTheMillisecondWithDaysOnlyWhenThereAreAny()
		{
			FormattedTimeSpanConverter converter = new FormattedTimeSpanConverter();
			Assert.Equal("1.02:03:04.500", converter.ConvertTo(null, CultureInfo.InvariantCulture, new TimeSpan(1, 2, 3, 4, 500), typeof(string)));
			Assert.Equal("01:30:00.000", converter.ConvertTo(null, CultureInfo.InvariantCulture, TimeSpan.FromMinutes(90), typeof(string)));
			// Reading back is the time span converter's own.
			Assert.Equal(TimeSpan.FromMinutes(90), converter.ConvertFrom(null, CultureInfo.InvariantCulture, "01:30:00.000"));
		}

		[Fact]
		public void ABindingIsWrittenByNameAndGeneratedThroughItsEmptyConstructor()
		{
			NetworkVariableBindingConverter converter = new NetworkVariableBindingConverter();
			NetworkVariableBinding binding = new NetworkVariableBinding();
			binding.Name = "pressure";

			Assert.Equal("pressure", converter.ConvertTo(null, CultureInfo.InvariantCulture, binding, typeof(string)));

			Assert.True(converter.CanConvertTo(null, typeof(InstanceDescriptor)));
			InstanceDescriptor descriptor = (InstanceDescriptor)converter.ConvertTo(null, CultureInfo.InvariantCulture, binding, typeof(InstanceDescriptor));
			Assert.Equal(typeof(NetworkVariableBinding).GetConstructor(Type.EmptyTypes), descriptor.MemberInfo);
			// Not complete: the binding's properties are written after the constructor call.
			Assert.False(descriptor.IsComplete);
			Assert.Throws<ArgumentNullException>(() => converter.CanConvertTo(null, null));
		}
	}
}
