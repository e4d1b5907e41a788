/*
 * The two mutation tests go through Mutate, which places one element with one attribute in a small
 * XML tree, runs the mutation forward, and returns the attribute's new value. The naming test
 * calls UniqueNameProvider directly. The ring test asks a RingSelectorViewModel built on a new
 * model whether each representation fits.
 */
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.Restricted.Controls.SourceModel;
using NationalInstruments.Restricted.SourceModel.Mutation;
using NationalInstruments.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using Xunit;

namespace NationalInstruments.Controls.LabVIEW.Design.Tests
{
    // Two file mutations that rewrite a typed value keep its "[string]" tag (the tag serializer reads
    // no untagged value), a name prefix with spaces around it still sees the names in use, and a ring selector takes a
    // plain integer representation.
    public sealed class MutationAndNamingTests
    {
        /// <summary>
        /// Namespace for the elements that Mutate creates; the mutations are expected to match
        /// elements in it.
        /// </summary>
        private const string Ns = "http://www.ni.com/Controls.LabVIEW.Design";

        /// <summary>
        /// The root is named "Root" and has no namespace. The attribute is read from the original
        /// element object, so the test expects the mutation to change it in place. It also asserts
        /// that MutateForward reports a change.
        /// </summary>
        private static string Mutate(IXmlMutation mutation, string elementName, string attributeName, string value)
        {
            var element = new XElement(XName.Get(elementName, Ns), new XAttribute(attributeName, value));
            var root = new XElement("Root", element);
            Assert.True(mutation.MutateForward(ref root, out _));
            return element.Attribute(attributeName).Value;
        }

        [Fact]
        public void TheNumericFormatterMutationKeepsTheValuesTypeTag()
        {
            // With "[string]LV:N3", the test expects the format to change from N3 to "0.000", with
            // three decimals, while the "[string]" tag stays in front.
            Assert.Equal("[string]LV:0.000", Mutate(new NumericFormatterMutation(), "NumericText", "ValueFormatter", "[string]LV:N3"));
        }

        [Fact]
        public void TheRangeLabelPresenterMutationKeepsTheValuesTypeTag()
        {
            // In the same way, the format changes from N0 to "0", and both the tag and the part
            // before the colon are kept.
            Assert.Equal("[string]LVRelativeSeconds:0",
                Mutate(new RangeLabelDivisionsPresenterMutation(), "RangeLabeledDivisions", "LabelPresenter", "[string]LVRelativeSeconds:N0"));
        }

        [Fact]
        public void APrefixWithSpacesAroundItGivesNoNameInUse()
        {
            // With "Plot 1" in use, the prefix "  Plot" with leading spaces is expected to give
            // "Plot 2". The test expects the provider to match the trimmed prefix against the
            // names in use, while the array of extra names is empty.
            var provider = new UniqueNameProvider();
            provider.AddNames(new[] { "Plot 1" });

            Assert.Equal("Plot 2", provider.GetName("  Plot", new string[0]));
        }

        [Fact]
        public void ARingSelectorTakesAnIntegerButNotAComplexRepresentation()
        {
            var viewModel = new RingSelectorViewModel(RingSelectorModel.Create(ElementCreateInfo.ForNew));

            // An Int32 representation is expected to be compatible and SolvaNia.ComplexDouble
            // incompatible.
            Assert.Equal(PropertyTypeCompatibility.Compatible, viewModel.IsCompatibleOption(new ValriTorDataTypeOption(PFTypes.Int32)));
            Assert.Equal(PropertyTypeCompatibility.Incompatible, viewModel.IsCompatibleOption(new ValriTorDataTypeOption(SolvaNia.ComplexDouble)));
        }
    }
}
