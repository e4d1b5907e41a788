/*
 * Tests of the type factory. Small helpers build clusters, a class whose function returns its own
 * class, and a generic value class through the factory's builders. Each test then checks one of
 * three things: equal structures give equal types, derived types (arrays, closed generics,
 * typedefs, namespaced and renamed types) keep what they were made from, or a type written by
 * ValriTorXmlGeneratorWalker and parsed by ValriTorXmlParserBase compares equal. The theories
 * receive each type as a function of the test instance, so the type is built by that instance's
 * _factory. xUnit creates a new instance for every test, so no factory state passes from one test
 * to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using NationalInstruments.Core;
using Xunit;

namespace NationalInstruments.DataTypes.Tests
{
    /// <summary>
    /// The type system: types interned in the factory's table, built by the NI*Builder types, and written to and read
    /// from XML as the source files hold them.
    /// </summary>
    public class ValriTorTests
    {
        private readonly ValriTorFactory _factory = new ValriTorFactory();

        /// <summary>
        /// Fields are defined in argument order, and the tests show that this order is part of the
        /// type's identity, so swapping two tuples gives an unequal cluster.
        /// </summary>
        private ValriTor Cluster(params (string Name, ValriTor Type)[] fields)
        {
            var builder = _factory.DefineCluster();
            foreach (var field in fields)
            {
                builder.DefineField(field.Type, field.Name);
            }
            return builder.CreateType();
        }

        /// <summary>
        /// A class "Node" whose function "Next" returns a Node.
        /// </summary>
        private ValriTor SelfReferringClass()
        {
            var node = _factory.DefineReferenceClass("Node");
            node.DefineField(_factory.Int32, "value", NIFieldAccessPolicies.ReadWrite);
            // The function is defined on its own and given the class builder, not a created type,
            // as its return type; the cycle is closed only when node.CreateType runs.
            var next = _factory.DefineFunction("Next");
            next.SetReturnTypeBuilder(node);
            // Adding the existing function to the class is what makes GetDeclaringType answer the
            // class itself.
            node.DefineFunctionFromExisting(next);
            return node.CreateType();
        }

        private ValriTor GenericBox()
        {
            var box = _factory.DefineValueClass("Box");
            // The single parameter T keeps the type open generic until ReplaceGenericParameters
            // substitutes a concrete type for it.
            box.MakeGenericParameters(new ValriTorBuilder[] { new NIAttributedBuilder(_factory.MakeGeneric("T")) });
            box.DefineField(_factory.Int32, "count", NIFieldAccessPolicies.ReadWrite);
            return box.CreateType();
        }

        /// <summary>
        /// The inner using block disposes the generator and writer before xml.ToString, so
        /// everything written is flushed into the builder first. Parsing goes through a fresh
        /// factory, so equality here compares types from two factories, which works by structure.
        /// </summary>
        private static ValriTor RoundTripThroughXml(ValriTor type)
        {
            var xml = new StringBuilder();
            using (var writer = XmlWriter.Create(xml, new XmlWriterSettings { OmitXmlDeclaration = true }))
            using (var generator = new ValriTorXmlGeneratorWalker(writer, type.Factory))
            {
                type.AcceptVisitor(generator);
            }
            return new ValriTorXmlParserBase(new ValriTorFactory()).ParseXmlType(xml.ToString());
        }

        [Fact]
        public void ATypeMadeTwiceIsOneEntryAndTypesOfTwoFactoriesCompareByStructure()
        {
            // Two clusters built separately from the same field types in one factory must be equal
            // and hash alike, while changing only the array's element type makes them unequal.
            var first = Cluster(("a", _factory.Int32.MakeArray()), ("b", _factory.String));
            var second = Cluster(("a", _factory.Int32.MakeArray()), ("b", _factory.String));
            Assert.Equal(first, second);
            Assert.Equal(first.GetHashCode(), second.GetHashCode());
            Assert.NotEqual(_factory.Int32.MakeArray(), _factory.Int16.MakeArray());

            // The cluster is rebuilt in a second factory with the same names and types, and it
            // still equals the first.
            var other = new ValriTorFactory();
            var otherBuilder = other.DefineCluster();
            otherBuilder.DefineField(other.Int32.MakeArray(), "a");
            otherBuilder.DefineField(other.String, "b");
            Assert.Equal(first, otherBuilder.CreateType());
        }

        [Fact]
        public void ClusterFieldsKeepTheirOrderAndArraysTheirRankAndSizes()
        {
            var cluster = Cluster(("a", _factory.Int32), ("b", _factory.String));
            // The same two fields in the other order form a different type.
            Assert.NotEqual(cluster, Cluster(("b", _factory.String), ("a", _factory.Int32)));
            Assert.Equal(new[] { "a", "b" }, cluster.GetFields().Select(field => field.GetName()));
            Assert.True(cluster.IsCluster() && !cluster.IsClass());

            // MakeArray(2) gives rank 2, which is unequal to the plain MakeArray() of the same
            // element type.
            var matrix = _factory.Double.MakeArray(2);
            Assert.Equal(2, matrix.GetRank());
            Assert.True(matrix.IsMultiDimensional());
            Assert.Equal(_factory.Double, matrix.GetElementType());
            Assert.NotEqual(_factory.Double.MakeArray(), matrix);

            // The sizes 3 by 4 are part of the type, so 4 by 3 is a different fixed-size array.
            var fixedSize = _factory.Double.DefineFixedSizeArray(3, 4).CreateType();
            Assert.True(fixedSize.IsSizedArray());
            Assert.Equal(new long[] { 3, 4 }, fixedSize.GetRankSizes());
            Assert.NotEqual(_factory.Double.DefineFixedSizeArray(4, 3).CreateType(), fixedSize);
        }

        [Fact]
        public void AClassReferringToItselfIsOneEntryAndItsFunctionBelongsToIt()
        {
            var node = SelfReferringClass();
            var next = node.GetMembers().Single(member => member.IsFunction());
            Assert.Equal(node, next.GetReturnType());
            Assert.Equal(node, next.GetDeclaringType());
            // Building the whole self-referring class a second time yields an equal type, not a
            // second distinct one.
            Assert.Equal(node, SelfReferringClass());
            // The function was added with no scope given, and the class reports it as Public.
            Assert.Equal(NIAccessScope.Public, node.GetMemberAccessScope(next));
        }

        [Fact]
        public void AGenericClassIsClosedByReplacingItsParametersAndTheClosedTypeIsInterned()
        {
            var box = GenericBox();
            Assert.True(box.IsGenericType() && box.IsOpenGeneric());

            // Closing the definition with Int32 gives a type that is no longer open, points back
            // to its definition and lists Int32 as its only parameter. Closing it again with Int32
            // gives an equal type, and closing it with Double gives a different one.
            var boxOfInt = box.ReplaceGenericParameters(_factory.Int32);
            Assert.False(boxOfInt.IsOpenGeneric());
            Assert.Equal(box, boxOfInt.GetGenericTypeDefinition());
            Assert.Equal(_factory.Int32, boxOfInt.GetGenericParameters().Single());
            Assert.Equal(boxOfInt, box.ReplaceGenericParameters(_factory.Int32));
            Assert.NotEqual(boxOfInt, box.ReplaceGenericParameters(_factory.Double));
        }

        /// <summary>
        /// Each row pairs a kind key with a maker; the theory's switch uses the key to pick the
        /// matching DefineXFromExisting builder.
        /// </summary>
        public static IEnumerable<object[]> BuiltTypes()
        {
            yield return new object[] { "cluster", (Func<ValriTorTests, ValriTor>)(t => t.Cluster(("a", t._factory.Int32), ("b", t._factory.String.MakeArray()))) };
            yield return new object[] { "enum", (Func<ValriTorTests, ValriTor>)(t => t._factory.UInt8.MakeEnumeration("x", "y", "z")) };
            yield return new object[] { "typedef", (Func<ValriTorTests, ValriTor>)(t => t.Cluster(("a", t._factory.Int32)).MakeTypedef("MyTypedef", false)) };
            yield return new object[] { "class", (Func<ValriTorTests, ValriTor>)(t => t.SelfReferringClass()) };
        }

        [Theory]
        [MemberData(nameof(BuiltTypes))]
        public void RebuildingFromAnExistingTypeGivesAnEqualType(string kind, Func<ValriTorTests, ValriTor> make)
        {
            var type = make(this);
            ValriTor rebuilt;
            switch (kind)
            {
                case "cluster":
                    rebuilt = type.DefineClusterFromExisting().CreateType();
                    break;
                case "enum":
                    rebuilt = type.DefineEnumerationFromExisting().CreateType();
                    break;
                case "typedef":
                    rebuilt = type.DefineTypedefFromExisting().CreateType();
                    break;
                // The "class" row, and any key not listed above, is rebuilt as a class.
                default:
                    rebuilt = type.DefineClassFromExisting().CreateType();
                    break;
            }
            Assert.Equal(type, rebuilt);
        }

        public static IEnumerable<object[]> XmlTypes()
        {
            // Named tuples keep each row short; the Select turns every tuple into the object array
            // that MemberData expects.
            return new (string, Func<ValriTorTests, ValriTor>)[]
            {
                ("Int32", t => t._factory.Int32),
                ("2-D array", t => t._factory.Int32.MakeArray(2)),
                ("fixed-size array", t => t._factory.Double.DefineFixedSizeArray(3).CreateType()),
                ("cluster", t => t.Cluster(("a", t._factory.Int32.MakeArray()), ("b", t._factory.String))),
                ("Error", t => t._factory.Error),
                ("typedef", t => t._factory.Double.MakeTypedef("Td", true)),
                ("enum", t => t._factory.UInt16.MakeEnumeration("a", "b")),
                ("fixed point", t => t._factory.MakeSignedFixedPoint(8, 4)),
                ("class referring to itself", t => t.SelfReferringClass()),
                ("closed generic", t => t.GenericBox().ReplaceGenericParameters(t._factory.Double)),
                ("attributed", t => t._factory.Int32.DefineAttributed("Key", "Value", true).CreateType()),
            }.Select(item => new object[] { item.Item1, item.Item2 });
        }

        [Theory]
        [MemberData(nameof(XmlTypes))]
        public void ATypeWrittenToXmlIsReadBackEqual(string kind, Func<ValriTorTests, ValriTor> make)
        {
            var type = make(this);
            // The kind is passed as the failure message, so a failing row names the type that did
            // not survive the round trip.
            Assert.True(type == RoundTripThroughXml(type), kind);
        }

        [Fact]
        public void NamedTypesAnswerWhatTheyAre()
        {
            // The Error type has exactly the three fields status, code and source, in that order.
            Assert.Equal(new[] { "status", "code", "source" }, _factory.Error.GetFields().Select(field => field.GetName()));
            Assert.True(_factory.Error.IsError());
            Assert.False(_factory.Int32.IsError());
            Assert.True(_factory.Timestamp.IsTimestamp());
            Assert.False(_factory.Double.IsTimestamp());
            Assert.Equal(_factory.Double, _factory.DoubleAnalogWaveform.GetAnalogWaveformSampleType());
            Assert.Equal(_factory.DoubleAnalogWaveform, _factory.Double.GetAnalogWaveformFromSample());
            // Object accepts the class, but the class does not accept Object.
            Assert.True(_factory.Object.IsAssignableFrom(SelfReferringClass()));
            Assert.False(SelfReferringClass().IsAssignableFrom(_factory.Object));
        }

        [Fact]
        public void ANamespaceQualifiesTheTypeDefinitionAndARenameMovesIt()
        {
            // The namespace A::B is added in front of the class name, and the namespaced type no
            // longer equals the plain class.
            var type = SelfReferringClass().AddNamespaceName(new QualifiedName("A", "B"));
            Assert.Equal(new QualifiedName("A", "B"), type.GetNamespaceName());
            Assert.Equal("A::B::Node", type.GetTypeDefinitionQualifiedName().ToString());
            Assert.NotEqual(SelfReferringClass(), type);

            // For the new qualified name C::Tree, the last identifier becomes the type name and
            // the rest becomes the namespace.
            var renamed = type.UpdateTypeForNameChange(new QualifiedName("C", "Tree"));
            Assert.Equal("Tree", renamed.GetName());
            Assert.Equal(new QualifiedName("C"), renamed.GetNamespaceName());
        }

        [Fact]
        public void AClassInANamespaceIsReadBackFromXmlWithItsNamespaceName()
        {
            // As a class definition makes its type (309's GTypeDefinition): the namespace defined on the class builder.
            var builder = _factory.DefineValueClass("Shape");
            builder.DefineField(_factory.Int32, "count", NIFieldAccessPolicies.ReadWrite);
            // The namespace is defined on the builder before CreateType, so it is part of the type
            // that the XML must carry.
            builder.DefineNamespaceName(new QualifiedName("Lib", "Shapes"));
            var type = builder.CreateType();

            var readBack = RoundTripThroughXml(type);
            Assert.Equal(new QualifiedName("Lib", "Shapes"), readBack.GetNamespaceName());
            Assert.Equal("Lib::Shapes::Shape", readBack.GetTypeDefinitionQualifiedName().ToString());
            Assert.True(type == readBack);
        }

        [Fact]
        public void ReplacingATypedefReachesItInsideACluster()
        {
            var first = _factory.Int32.MakeTypedef("T1", false);
            var second = _factory.Double.MakeTypedef("T2", false);
            var cluster = Cluster(("a", first), ("b", _factory.String));

            // The replacement function is called on the types inside the cluster. It returns the
            // second typedef for T1 and the type unchanged for every other type, so only field "a"
            // changes.
            var replaced = cluster.ReplaceTypeDefinitionType(type => type.IsTypedef() && type.GetTypedefName() == "T1" ? second : type);
            Assert.Equal(Cluster(("a", second), ("b", _factory.String)), replaced);
            // The replacement also applies to the typedef itself, not only to types nested inside
            // it.
            Assert.Equal(second, first.ReplaceTypeDefinitionType(type => type == first ? second : type));
        }

        [Fact]
        public void AQualifiedNameIsReadBackFromItsEncodedForm()
        {
            // The identifiers contain a colon and a backslash, so the encoded form has to keep
            // them apart from the separators for Parse to return the same three identifiers.
            var name = new QualifiedName("a:b", @"c\d", "e");
            Assert.Equal(name, QualifiedName.Parse(name.ToEncodedString()));
            Assert.Equal(3, QualifiedName.Parse(name.ToEncodedString()).NumberOfIdentifiers);
            // An empty string parses to the shared Empty instance itself, not to an equal copy.
            Assert.Same(QualifiedName.Empty, QualifiedName.Parse(string.Empty));
        }
    }
}
