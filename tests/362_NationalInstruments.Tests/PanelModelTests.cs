/*
 * The three tests are independent. The first uses the same unlabelled definition and cluster setup
 * as the container size rule test, then moves the control and resizes it to fractional values in
 * one transaction. The second asks an axis's HTML generation helper for the JSON of an integer
 * range. The third runs the lexical class mutation over a hand-built XML tree and expects it to
 * change nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using ControlDefinition = NationalInstruments.MocCommon.SourceModel.ControlDefinition;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Controls.LabVIEW.Design.Tests
{
    // A cluster grown around a control that moved and resized to fractional bounds, the JSON of an
    // integer axis's range, and the lexical class enum mutation on an enum with more members than the lexical class list.
    public sealed class PanelModelTests
    {
        /// <summary>
        /// The empty CreateBatchRules override means the definition adds none of its own batch
        /// rules; rules still come from the host's catalog.
        /// </summary>
        private sealed class UnlabelledControlDefinition : ControlDefinition
        {
            public static UnlabelledControlDefinition CreateNew()
            {
                var definition = new UnlabelledControlDefinition();
                // Init must run before the definition is given to SourceFile.Create.
                definition.Init(ElementCreateInfo.ForNew);
                return definition;
            }

            protected override void CreateBatchRules(ICollection<ModelBatchRule> rules)
            {
            }
        }

        [Fact]
        public void AClusterGrownToFractionalBoundsStillHoldsItsControlAndPadding()
        {
            // The catalog includes the minimum size rule factory, which the growth assertion
            // depends on.
            var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost), typeof(ControlDefinition), typeof(ControlContainerMinimumSizeRuleFactory), typeof(StringControlModel),
                typeof(PanelPropertyBindingInfoServiceFactory)));
            var definition = UnlabelledControlDefinition.CreateNew();
            var file = SourceFile.Create(host, definition);
            var cluster = new ClusterModel();
            var control = StringControlModel.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Cluster", TransactionPurpose.User, () =>
            {
                definition.ControlPanel.AddComponent(cluster);
                // With auto arrange off, the cluster keeps the bounds set here: placed at 10,10
                // and sized 100 by 100. The control inside it is 40 by 20.
                cluster.AutoArrange = ClusterAutoArrange.None;
                cluster.Left = 10;
                cluster.Top = 10;
                cluster.Width = 100;
                cluster.Height = 100;
                cluster.AddComponent(control);
                control.Width = 40;
                control.Height = 20;
            });

            file.TransactionManager.TransactTopLevel("Move and resize", TransactionPurpose.User, () =>
            {
                // The control moves to -0.6 inside the cluster and widens to 110.3. Its right edge
                // on the panel is then 10 - 0.6 + 110.3 = 119.7, and the 8 of padding brings the
                // cluster's required right edge to 127.7.
                control.Left = -0.6f;
                control.Width = 110.3f;
            });

            Assert.True(cluster.Left + cluster.Width >= 10 - 0.6 + 110.3 + 8,
                "cluster " + cluster.Left + " + " + cluster.Width);
        }

        [Fact]
        public void AnIntegerAxisRangeIsWrittenAsJsonNumbers()
        {
            // The host is local to this test and is disposed by using.
            using (var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost), typeof(ControlsTestDefinition), typeof(CartesianGraphModel), typeof(CartesianAxisModel))))
            {
                // The graph is never added to a file; only its first axis is used.
                var axis = CartesianGraphModel.Create(ElementCreateInfo.ForNew).Axes.OfType<CartesianAxisModel>().First();
                // The null is cast so that the constructor overload taking an
                // HtmlGenerationContext is chosen.
                var context = new JsonPropertyGenerationContext((HtmlGenerationContext)null, axis, CartesianAxisModel.RangeSymbol);

                // The integer range -5 to 5 is expected to come out as doubles: the minimum in
                // this context's AttributeValue, and the maximum in its single additional property
                // context.
                Assert.True(((IHtmlGenerable)axis).HtmlGenerationHelper.TryGenerateJsonProperty(
                    CartesianAxisModel.RangeName, new ValueExpression(new Range<int>(-5, 5)), context));
                Assert.Equal(-5.0, (double)context.AttributeValue);
                Assert.Equal(5.0, (double)context.AdditionalPropertyContexts.Single().AttributeValue);
            }
        }

        [Fact]
        public void AnEnumWithAnEighthMemberIsNotTakenForTheLexicalClassEnum()
        {
            XNamespace ns = "http://www.ni.com/Controls.LabVIEW.Design";
            // The enum has eight display values, one more than the test name allows the lexical
            // class enum.
            var values = new[] { "Extended", "Non-displayable ASCII", "White Space", "Digits", "Uppercase", "Lowercase",
                "Printable Non-alphanumeric", "Other" };
            var infos = new XElement(ns + "EnumSelectorInfos",
                values.Select(v => new XElement(ns + "EnumSelectorInfo", new XAttribute("DisplayValue", "[string]" + v))));
            var root = new XElement("Panel", new XElement(ns + "EnumSelector", infos));

            // The mutation is expected to report no change and to leave the first DisplayValue as
            // it was.
            var changed = new LexicalClassEnumControlMutation("6.0.0f0", new DateTime(2018, 3, 10))
                .MutateForward(ref root, out _);

            Assert.False(changed);
            Assert.Equal("[string]Extended", infos.Elements().First().Attribute("DisplayValue").Value);
        }
    }
}
