/*
 * Checks three conversions between .NET types and data types. Type codes and enums map to data
 * types. Refnum types resolve back to the .NET runtime type they stand for. Non-encapsulated
 * typedefs are stripped from inside a cluster while an encapsulated one is kept. Signed and Wide
 * give the enum conversion a negative value and a value too wide to map.
 */
using System;
using System.Linq;
using Xunit;

namespace NationalInstruments.DataTypes.Tests
{
    /// <summary>
    /// The data types of .NET primitives and enums, the .NET class a .NET refnum stands for, and the removal of type definitions from data types.
    /// </summary>
    public class DotNetTypeToValriTorTests
    {
        /// <summary>
        /// The value -1 reads as 255 when taken as an unsigned byte.
        /// </summary>
        public enum Signed : sbyte { Minus = -1, Zero = 0, One = 1 }

        /// <summary>
        /// A long underlying type that the enum conversion rejects.
        /// </summary>
        public enum Wide : long { Small = 1, Large = 1L << 40 }

        [Fact]
        public void PrimitiveTypeCodesAndEnumsMapToTheirTypes()
        {
            Assert.Equal(SolvaNia.Int8, DotNetTypeToValriTorConverter.ConvertTypeCode(SolvaNia.Factory, TypeCode.SByte));
            Assert.Equal(SolvaNia.Double, DotNetTypeToValriTorConverter.ConvertTypeCode(SolvaNia.Factory, TypeCode.Decimal));
            // TypeCode.Object has no primitive type, so the conversion throws
            // NotImplementedException.
            Assert.Throws<NotImplementedException>(() => DotNetTypeToValriTorConverter.ConvertTypeCode(SolvaNia.Factory, TypeCode.Object));

            // Values read as unsigned numbers of the enum's size, in ascending order.
            var signed = DotNetTypeToValriTorConverter.ConvertToUnsignedEnum(typeof(Signed));
            Assert.Equal(SolvaNia.UInt8, signed.GetDataType());
            // The values read as 0, 1 and 255, which puts Minus last. The gap up to 255 makes the
            // enum sparse.
            Assert.Equal(new[] { "Zero", "One", "Minus" }, signed.GetMembers().Select(member => member.GetUserDefinedName()));
            Assert.True(signed.IsSparseEnum());

            Assert.Throws<NotImplementedException>(() => DotNetTypeToValriTorConverter.ConvertToUnsignedEnum(typeof(Wide)));
        }

        public class Widget
        {
        }

        [Fact]
        public void ADotNetRefnumStandsForItsDotNetClassAndAPlainRefnumForRefnum()
        {
            // A .NET refnum as 405's conversion builds it: the class of its full name, marked a refnum, naming its assembly.
            var widget = SolvaNia.Factory.DefineReferenceClass(typeof(Widget).FullName);
            RefnumAttributes.AddRefnumAttributes(widget, RefnumOrTag.Refnum);
            widget.AddAttribute("NI_DotNetAssemblyPersistedName", typeof(Widget).Assembly.GetName().Name, persisted: true);

            // The class name and the assembly attribute are enough to resolve Widget itself. A
            // plain UInt32 refnum resolves to Refnum, and a string tag resolves to string.
            Assert.Same(typeof(Widget), widget.CreateType().ValriTorToRuntimeType());
            Assert.Same(typeof(NationalInstruments.DataValues.Refnum), SolvaNia.UInt32.AddRefnumAttributes(RefnumOrTag.Refnum).CreateType().ValriTorToRuntimeType());
            Assert.Same(typeof(string), SolvaNia.String.AddRefnumAttributes(RefnumOrTag.Tag).CreateType().ValriTorToRuntimeType());
        }

        [Fact]
        public void NonEncapsulatedTypeDefinitionsAreRemovedAtAnyDepth()
        {
            var inner = SolvaNia.Int32.MakeTypedef("Count");
            // Marked encapsulated, so it must survive the removal.
            var hidden = SolvaNia.String.MakeTypedef("Secret", encapsulated: true);
            var cluster = SolvaNia.Factory.DefineCluster();
            cluster.DefineField(inner, "count");
            cluster.DefineField(hidden, "secret");
            var type = cluster.CreateType().MakeTypedef("Outer");

            // Removes both the outer typedef and the Count typedef nested inside the cluster.
            var stripped = type.RemoveAllNonEncapsulatedTypeDefinitions();

            Assert.False(stripped.IsTypedef());
            // The count field is now a plain Int32, while the secret field still has the
            // encapsulated typedef.
            Assert.Equal(new[] { SolvaNia.Int32, hidden }, stripped.GetFields().Select(field => field.GetDataType()));
            // A type with no typedef comes back equal to itself.
            Assert.Equal(SolvaNia.Double, SolvaNia.Double.RemoveAllNonEncapsulatedTypeDefinitions());
        }
    }
}
