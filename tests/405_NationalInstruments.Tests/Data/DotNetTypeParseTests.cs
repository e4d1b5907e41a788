/*
 * Checks how .NET types, methods and attributes turn into data types through the deprecated parse
 * helpers. Parse converts a type with no resolver and no composition host. The nested Mode,
 * Channels, Part, Widget and Resolved types are the inputs, and Widget's members each exercise one
 * conversion rule. Conversion caches the classes it meets, so GetTypeIfPreviouslyConverted maps a
 * converted refnum back to its Type, and converting the same class again gives an equal type.
 * Resolver answers the type ids on Resolved's properties; Parse runs without one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework
{
    /// <summary>
    /// .NET types parsed to data types by <see cref="DotNetTypeParseHelperDeprecated"/>: a class becomes a .NET refnum
    /// whose properties carry the converted types and that maps back to its .NET type; primitives, enums, methods and
    /// properties with a custom type id follow their own rules.
    /// </summary>
    public class DotNetTypeParseTests
    {
        /// <summary>
        /// Values 0, 1 and 2 with no gaps, so this enum converts to an enumeration whose members
        /// keep their declaration order.
        /// </summary>
        public enum Mode { Off, On, Auto }

        /// <summary>
        /// Values 1, 2 and 4 leave gaps, so this enum converts to its underlying Int32 rather than
        /// to an enumeration.
        /// </summary>
        [Flags]
        public enum Channels { Left = 1, Right = 2, Center = 4 }

        /// <summary>
        /// Reached only through Widget.Part, so it shows that a class met during conversion is
        /// cached as well.
        /// </summary>
        public class Part
        {
            public double Weight { get; set; }
        }

        /// <summary>
        /// Each member covers one rule: Label has only a getter, Next refers back to Widget,
        /// Generic is a generic type, Hidden carries the exclusion attribute, Limit is a readonly
        /// field, and Scale mixes ref, out and optional parameters.
        /// </summary>
        public class Widget
        {
            public int Count { get; set; }
            public string Label { get; }
            public Mode Mode { get; set; }
            public Part Part { get; set; }
            public double[,] Samples { get; set; }
            public Widget Next { get; set; }
            public List<int> Generic { get; set; }
            /// <summary>
            /// Properties with this attribute are left out of the converted type.
            /// </summary>
            [ExcludeFromValriTor]
            public int Hidden { get; set; }
            /// <summary>
            /// A readonly field converts to a field with the DoNotSet access policy.
            /// </summary>
            public readonly int Limit = 3;
            /// <summary>
            /// The ref, out and optional parameters map to three different pairs of input and
            /// output passing rules.
            /// </summary>
            public void Scale(ref double factor, out string report, int times = 1) => report = string.Empty;
        }

        public class Resolved
        {
            /// <summary>
            /// Resolver maps "Known" to Double; "Unknown" resolves to Unset, and the property that
            /// carries it is dropped.
            /// </summary>
            [CustomDiagramTypeId("Known")]
            public object Typed { get; set; }
            [CustomDiagramTypeId("Unknown")]
            public object Skipped { get; set; }
        }

        private sealed class Resolver : IDiagramTypeIdResolver
        {
            /// <summary>
            /// Any id other than "Known" gives ValriTor.Unset.
            /// </summary>
            public ValriTor ResolveType(string typeId) => typeId == "Known" ? SolvaNia.Double : ValriTor.Unset;
        }

        private static ValriTor Parse(Type type) => type.ConvertDotNetTypeToValriTorDeprecated(null, (ICompositionHost)null);

        [Fact]
        public void ClassParsesToADotNetRefnumWithItsPropertiesAndMapsBackToItsType()
        {
            var widget = Parse(typeof(Widget));

            Assert.True(widget.IsDotNetReference());
            // The refnum is named after the full type name, and it keeps the short assembly name
            // as its persisted name.
            Assert.Equal(typeof(Widget).FullName, widget.GetName());
            Assert.Equal(typeof(Widget).Assembly.GetName().Name, widget.GetDotNetAssemblyPersistedName());
            Assert.Same(typeof(Widget), DotNetTypeParseHelperDeprecated.GetTypeIfPreviouslyConverted(widget));
            // The full assembly display name can also be recovered from the refnum.
            Assert.Equal(typeof(Widget).Assembly.FullName, DotNetTypeParseHelperDeprecated.GetAssemblyFullName(widget));

            Assert.Equal(SolvaNia.Int32, widget.GetProperty("Count").GetDataType());
            Assert.Equal(SolvaNia.String, widget.GetProperty("Label").GetDataType());
            // A property with only a getter has an empty setter name.
            Assert.True(widget.GetProperty("Label").GetPropertySetterName().Length == 0);
            Assert.Equal(new[] { "Off", "On", "Auto" }, widget.GetProperty("Mode").GetDataType().GetMembers().Select(member => member.GetUserDefinedName()));
            // double[,] becomes an array type of rank 2 with Double elements.
            Assert.Equal(SolvaNia.Double, widget.GetProperty("Samples").GetDataType().GetElementType());
            Assert.Equal(2, widget.GetProperty("Samples").GetDataType().GetRank());
            // A property of the class's own type converts to a .NET reference as well.
            Assert.True(widget.GetProperty("Next").GetDataType().IsDotNetReference());
            // The generic List<int> property and the excluded Hidden property are both absent.
            Assert.DoesNotContain(widget.GetProperties(), property => property.GetUserDefinedName() == "Generic" || property.GetUserDefinedName() == "Hidden");
            Assert.Equal(NIFieldAccessPolicies.DoNotSet, widget.GetFields().Single(field => field.GetUserDefinedName() == "Limit").GetFieldAccessPolicy());
            Assert.Contains("Scale", widget.GetFunctionNames());

            // A class reached through a property was cached too, so it maps back as well, and converting it again gives the same type.
            var part = widget.GetProperty("Part").GetDataType();
            Assert.Same(typeof(Part), DotNetTypeParseHelperDeprecated.GetTypeIfPreviouslyConverted(part));
            Assert.Equal(part, Parse(typeof(Part)));
            Assert.Equal(SolvaNia.Double, part.GetProperty("Weight").GetDataType());
        }

        [Fact]
        public void OnlyARefnumClassThatNamesItsAssemblyIsADotNetReference()
        {
            // A reference class that carries refnum attributes and a persisted assembly name
            // counts as a .NET reference.
            var refnum = SolvaNia.Factory.DefineReferenceClass("Ns.Widget");
            RefnumAttributes.AddRefnumAttributes(refnum, RefnumOrTag.Refnum);
            DotNetValriTorHelper.AddDotNetAssemblyPersistedName(refnum, "MyLib");
            var dependencies = new Dictionary<string, Uri>
            {
                ["MyLib, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null"] = new Uri("lib/MyLib.dll", UriKind.Relative),
                ["Other, Version=2.0.0.0, Culture=neutral, PublicKeyToken=null"] = new Uri("file:///c:/x/Other.dll"),
            };
            // The dependency map holds one relative and one absolute URI; it comes back equal from
            // the created type.
            DotNetValriTorHelper.AddDependencyAssemblyInformationAttribute(refnum, dependencies);
            var type = refnum.CreateType();

            Assert.True(type.IsDotNetReference());
            Assert.True(DotNetValriTorHelper.IsDotNetRefnum(type));
            Assert.Equal(dependencies, DotNetValriTorHelper.GetDependencyAssemblyInformationAttributeValue(type));
            // A refnum without the dependency attribute gives an empty map.
            Assert.Empty(DotNetValriTorHelper.GetDependencyAssemblyInformationAttributeValue(SolvaNia.GenericRefnum));

            var plainClass = SolvaNia.Factory.DefineReferenceClass("Ns.Plain");
            DotNetValriTorHelper.AddDotNetAssemblyPersistedName(plainClass, "MyLib");
            // The same assembly name on a class without refnum attributes is not enough to make it
            // a .NET reference.
            Assert.False(plainClass.CreateType().IsDotNetReference());
            Assert.False(SolvaNia.GenericRefnum.IsDotNetReference());
            Assert.False(SolvaNia.Int32.IsDotNetReference());
        }

        [Fact]
        public void PrimitivesEnumsAndUnconvertedTypesFollowTheirRules()
        {
            // char converts to UInt16, decimal to Double and DateTime to Timestamp.
            Assert.True(DotNetTypeParseHelperDeprecated.TryConvertPrimitiveTypeDeprecated(typeof(char), null, out var type));
            Assert.Equal(SolvaNia.UInt16, type);
            Assert.True(DotNetTypeParseHelperDeprecated.TryConvertPrimitiveTypeDeprecated(typeof(decimal), null, out type));
            Assert.Equal(SolvaNia.Double, type);
            Assert.True(DotNetTypeParseHelperDeprecated.TryConvertPrimitiveTypeDeprecated(typeof(DateTime), null, out type));
            Assert.Equal(SolvaNia.Timestamp, type);

            // A contiguous enum is an enumeration; one with gaps is its underlying integer.
            Assert.True(DotNetTypeParseHelperDeprecated.TryConvertPrimitiveTypeDeprecated(typeof(Mode), null, out type));
            Assert.True(type.IsEnumeration());
            Assert.True(DotNetTypeParseHelperDeprecated.TryConvertPrimitiveTypeDeprecated(typeof(Channels), null, out type));
            Assert.Equal(SolvaNia.Int32, type);

            // A class is not a primitive, so this call returns false and leaves the class to the
            // full conversion.
            Assert.False(DotNetTypeParseHelperDeprecated.TryConvertPrimitiveTypeDeprecated(typeof(Part), null, out _));
            // A refnum that was never produced from a .NET type maps back to null.
            Assert.Null(DotNetTypeParseHelperDeprecated.GetTypeIfPreviouslyConverted(SolvaNia.GenericRefnum));
            // Asking for its assembly path throws InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => DotNetTypeParseHelperDeprecated.GetAssemblyPath(SolvaNia.GenericRefnum));
        }

        [Fact]
        public void MethodParsesToAFunctionWhosePassingRulesFollowRefAndOut()
        {
            var widget = Parse(typeof(Widget));
            // The method is converted against the already converted Widget, which becomes its
            // declaring type.
            var scale = typeof(Widget).GetMethod(nameof(Widget.Scale)).ConvertDotNetMethodInfoToValriTorDeprecated(widget);

            Assert.Equal("Scale", scale.GetUserDefinedName());
            Assert.Equal(widget, scale.GetDeclaringType());
            Assert.Equal(SolvaNia.Void, scale.GetReturnType());
            var parameters = scale.GetParameters().ToList();
            Assert.Equal(new[] { "factor", "report", "times" }, parameters.Select(parameter => parameter.GetUserDefinedName()));
            Assert.Equal(SolvaNia.Double, parameters[0].GetDataType());
            // ref factor: input Required, output Recommended. out report: input NotAllowed, output
            // Recommended. Optional times: input Optional, output NotAllowed.
            Assert.Equal((NIParameterPassingRule.Required, NIParameterPassingRule.Recommended), (parameters[0].GetInputParameterPassingRule(), parameters[0].GetOutputParameterPassingRule()));
            Assert.Equal((NIParameterPassingRule.NotAllowed, NIParameterPassingRule.Recommended), (parameters[1].GetInputParameterPassingRule(), parameters[1].GetOutputParameterPassingRule()));
            Assert.Equal((NIParameterPassingRule.Optional, NIParameterPassingRule.NotAllowed), (parameters[2].GetInputParameterPassingRule(), parameters[2].GetOutputParameterPassingRule()));
        }

        [Fact]
        public void CustomTypeIdIsResolvedAndAnUnresolvedOneSkipsItsProperty()
        {
            // Unlike Parse, this passes a real resolver for the custom type ids.
            var resolved = typeof(Resolved).ConvertDotNetTypeToValriTorDeprecated(null, new Resolver());

            Assert.Equal(SolvaNia.Double, resolved.GetProperty("Typed").GetDataType());
            Assert.DoesNotContain(resolved.GetProperties(), property => property.GetUserDefinedName() == "Skipped");
        }
    }
}
