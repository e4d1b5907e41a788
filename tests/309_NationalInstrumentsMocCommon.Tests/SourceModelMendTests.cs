/*
 * Runs the source model's older-file upgrade mutations and its property and binding rules on small
 * objects built in memory. Each test stands alone. The XML tests build a tree, pass its root by
 * reference to MutateForward and then read the same element objects they built, so the assertions
 * see the mutation's edits in place. The binding test needs a composition host and a source file
 * so the data item can be added inside a transaction before its identifier is read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.MocCommon.Tests
{
    // The source model's rules that saved files and the binding tables rest on: two older file upgrades (a single-precision
    // named constant and a control definition with no bindings to extend), enum properties cleared back to their default,
    // and bindings that are equal hashing alike.
    public class SourceModelMendTests
    {
        /// <summary>
        /// Every element the XML tests build, and every name their assertions read back, is in this
        /// namespace.
        /// </summary>
        private const string MocCommon = "http://www.ni.com/MocCommon";

        [Fact]
        public void AnOldSinglePrecisionPiConstantDropsItsStoredDataForItsConstantType()
        {
            // The literal has the older shape: a Single data type, a Pi fixed-constant facade, a
            // NumericBehavior with no attributes, and the stored value held in a
            // p.ConstantSingleData child.
            var literal = new XElement(XName.Get("Literal", MocCommon), new XAttribute("DataType", "Single"),
                new XElement(XName.Get("FixedConstantFacade", MocCommon), new XAttribute("Facade", "Pi")),
                new XElement(XName.Get("NumericBehavior", MocCommon)),
                new XElement(XName.Get("p.ConstantSingleData", MocCommon), "3.14159274"));
            var root = new XElement(XName.Get("SourceFile", MocCommon), literal);

            // The test requires MutateForward to return true. The version map it outputs is
            // discarded and never checked.
            Assert.True(new LiteralFacadeAndDataRenameAndRemapMutation().MutateForward(ref root, out IDictionary<string, Version> _));

            // The facade's name "Pi" is expected to end up as the behavior's ConstantType
            // attribute.
            Assert.Equal("Pi", (string)literal.Element(XName.Get("NumericBehavior", MocCommon)).Attribute("ConstantType"));
            // Elements is used instead of Element so that the assertion checks no such child is
            // left, not just the first one.
            Assert.Empty(literal.Elements(XName.Get("p.ConstantSingleData", MocCommon)));
        }

        [Fact]
        public void ControlDefinitionsWithNoBindingsToExtendArePassedOverWhenMarkedNeverLazy()
        {
            // A control definition at the root has no parent; one under an element with no Bindings has none to extend.
            var root = new XElement(XName.Get("ControlDefinition", MocCommon),
                new XElement(XName.Get("Panel", MocCommon), new XElement(XName.Get("ControlDefinition", MocCommon))),
                new XElement(XName.Get("Binder", MocCommon), new XAttribute("Bindings", "{x}A"), new XElement(XName.Get("ControlDefinition", MocCommon))));

            // The root itself is a ControlDefinition with no parent. Together with the one under
            // Panel, it covers both cases that have nothing to extend.
            Assert.True(new MarkControlDefinitionsAsNeverLazyMutation().MutateForward(ref root, out IDictionary<string, Version> _));

            // The existing "{x}A" list gets the NeverLazy name appended after a comma. That name
            // carries the PlatformFramework namespace in braces, not the MocCommon one.
            Assert.Equal("{x}A,{http://www.ni.com/PlatformFramework}NeverLazy", (string)root.Element(XName.Get("Binder", MocCommon)).Attribute("Bindings"));
            // Panel had no Bindings attribute, and the mutation must not add one.
            Assert.Null(root.Element(XName.Get("Panel", MocCommon)).Attribute("Bindings"));
        }

        [Fact]
        public void AnEnumPropertyClearedToItsDefaultTakesItsFirstMember()
        {
            // Each of the three blocks sets a non-default value, clears it through its property
            // symbol and expects the default back. The expected defaults are Default, Public and
            // AppendByColumns, so the rule under test is not tied to a member named Default.
            var stringBehavior = StringBehavior.Create(ElementCreateInfo.ForNew);
            stringBehavior.TextDisplayMode = SMTextDisplayMode.Escaped;
            stringBehavior.ClearValue(StringBehavior.TextDisplayModeSymbol);
            Assert.Equal(SMTextDisplayMode.Default, stringBehavior.TextDisplayMode);

            var memberFunction = TypeDefinitionMemberFunction.Create(ElementCreateInfo.ForNew);
            memberFunction.AccessScope = NIAccessScope.Private;
            memberFunction.ClearValue(TypeDefinitionMemberFunction.AccessScopePropertySymbol);
            Assert.Equal(NIAccessScope.Public, memberFunction.AccessScope);

            var buildMatrix = BuildMatrix.Create(ElementCreateInfo.ForNew);
            buildMatrix.AppendMode = BuildMatrixMode.AppendByRows;
            buildMatrix.ClearValue(BuildMatrix.AppendModePropertySymbol);
            Assert.Equal(BuildMatrixMode.AppendByColumns, buildMatrix.AppendMode);
        }

        [Fact]
        public void BindingsThatAreEqualCountOnceInAHashSet()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost)));
            var typeDefinition = GTypeDefinition.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, typeDefinition);
            var item = new DataItem { DataType = SolvaNia.Boolean };
            // The item is added to the type definition through a top-level user transaction on the
            // file's transaction manager.
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () => typeDefinition.AddDataItem(item));

            // Two bindings made apart for one control's property.
            var bindable = new PanelBindable(BooleanSwitchModel.Create(ElementCreateInfo.ForNew));
            // Both bindings share the item, the bindable and the property symbol. The set keeps a
            // single entry only if Equals and GetHashCode agree for the two.
            var bindings = new HashSet<DataItemBinding>
            {
                new DataItemBinding(item, bindable, BooleanSwitchModel.ValueSymbol),
                new DataItemBinding(item, bindable, BooleanSwitchModel.ValueSymbol),
            };
            Assert.Single(bindings);

            // A binding read from a file before its data item is found, and one made with the data item.
            var parsed = new DataItemBindingExpression();
            // The parsed expression is built without its data item and is given only the
            // identifier. It must still equal, and hash like, the expression built from the item
            // below.
            parsed.UpdateDataItemIdentifier(item.Identifier);
            var expressions = new HashSet<DataItemBindingExpression> { parsed, new DataItemBindingExpression(item) };
            Assert.Single(expressions);
        }
    }
}
