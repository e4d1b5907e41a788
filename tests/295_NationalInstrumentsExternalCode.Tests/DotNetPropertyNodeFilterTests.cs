using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExternalCode.DotNetInterface.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.ExternalCode.Tests
{
    // The .NET property node's filter (the default filter of the .NET type behavior): a property of a .NET class whose
    // type is an array of arrays is hidden; a one-dimensional array and a scalar stay visible. The items carry their
    // members (as a node's saved path does); looking them up by name walks 357's property walker, which asks the scope
    // of accessors the .NET class conversion leaves out (open, see the report).
    public sealed class DotNetPropertyNodeFilterTests
    {
        public sealed class Sample
        {
            public int[][] Jagged { get; set; }
            public int[] Flat { get; set; }
            public double Scalar { get; set; }
        }

        [Fact]
        public void NestedArrayPropertiesAreHidden()
        {
            var type = typeof(Sample).ConvertDotNetTypeToValriTorDeprecated((IDescribePropertyType)null, (ICompositionHost)null);
            var filter = DotNetPropertyNodeTypeBehavior.Instance.GetDefaultFilter(type);
            var properties = new[] { "Jagged", "Flat", "Scalar" }
                .Select(name => new PropertyItem(new PropertyPath(new[] { new PropertyPathElement(type, type.GetMembers().First(m => m.GetName() == name)) }))).ToArray();

            filter.FilterProperties(new PropertyNodeInstance(type, type, null, PropertyNodeMode.InstanceProperties, default(PropertyNodeSourceModelInfo)), properties);

            Assert.True(properties[0].Options.IsHidden());
            Assert.False(properties[1].Options.IsHidden());
            Assert.False(properties[2].Options.IsHidden());
        }
    }
}
