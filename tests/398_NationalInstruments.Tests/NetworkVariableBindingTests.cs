/*
 * Tests the Windows Forms and Web Forms network variable bindings on their own, outside any data
 * source. Reading connection status, reading data and writing values throw
 * InvalidOperationException. The Web binding's default Object type passes values through
 * unchanged, and its type converter works by name. The designer's type converter shows a binding
 * by its Name and rebuilds it from a constructor.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Linq;
using Xunit;
using FormsBinding = NationalInstruments.NetworkVariable.WindowsForms.NetworkVariableBinding;
using WebBinding = NationalInstruments.NetworkVariable.WebForms.NetworkVariableBinding;

namespace NationalInstruments.NetworkVariable.Tests
{
    public class NetworkVariableBindingTests
    {
        [Fact]
        public void ABindingOutsideADataSourceHasNoConnectionToReport()
        {
            var binding = new FormsBinding { Name = "Pressure", Location = @"\\localhost\plant\pressure" };

            // The message names the property that was accessed.
            InvalidOperationException e = Assert.Throws<InvalidOperationException>(() => binding.ConnectionStatus);
            Assert.Contains("Cannot access ConnectionStatus", e.Message);
            Assert.Throws<InvalidOperationException>(() => binding.SetValue(1.0));
        }

        [Fact]
        public void AWebBindingReadsAndWritesOnlyThroughItsDataSource()
        {
            // Even with ReadWrite mode, reading and writing fail until the binding is in a data
            // source's Bindings collection.
            var binding = new WebBinding { Name = "Level", BindingMode = NetworkVariableBindingMode.ReadWrite };

            InvalidOperationException read = Assert.Throws<InvalidOperationException>(() => binding.GetValue());
            Assert.Contains("must be added to the Bindings collection", read.Message);
            Assert.Throws<InvalidOperationException>(() => binding.GetData());
            Assert.Throws<InvalidOperationException>(() => binding.SetValue(3));
        }

        [Fact]
        public void AWebBindingPassesValuesThroughByDefaultAndTakesItsTypeByName()
        {
            var binding = new WebBinding();
            // Assert.Same shows that the default is the one shared Object instance.
            Assert.Same(NetworkVariableBindingType.Object, binding.BindingType);
            var value = new object();
            // Object conversion returns the same reference, and null stays null.
            Assert.Same(value, binding.BindingType.Convert(value));
            Assert.Null(binding.BindingType.Convert(null));

            TypeConverter converter = TypeDescriptor.GetConverter(typeof(NetworkVariableBindingType));
            // "object" in lower case is accepted, and converting back gives "Object".
            Assert.Same(NetworkVariableBindingType.Object, converter.ConvertFromInvariantString("object"));
            Assert.Equal("Object", converter.ConvertToInvariantString(NetworkVariableBindingType.Object));
            Assert.Contains(NetworkVariableBindingType.Object, converter.GetStandardValues(null).Cast<object>());
            // An unknown name such as "Int32" throws NotSupportedException instead of returning
            // null.
            Assert.Throws<NotSupportedException>(() => converter.ConvertFromInvariantString("Int32"));
        }

        [Fact]
        public void TheDesignerShowsABindingByNameAndRecreatesItFromItsConstructor()
        {
            var binding = new FormsBinding { Name = "Temperature" };
            TypeConverter converter = TypeDescriptor.GetConverter(binding);

            // The string form is the binding's Name.
            Assert.Equal("Temperature", converter.ConvertTo(binding, typeof(string)));
            var descriptor = (InstanceDescriptor)converter.ConvertTo(binding, typeof(InstanceDescriptor));
            // IsComplete is false, so after invoking the constructor the designer serializer still
            // has properties to set.
            Assert.False(descriptor.IsComplete);
            Assert.IsType<FormsBinding>(descriptor.Invoke());
        }
    }

}
