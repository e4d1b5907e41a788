/*
 * Checks three small HTML panel rules. These are the CSS selector for an array template's control
 * built from a runtime id, the binding expression that only both listen mode and a native HTML
 * panel give, and which data types need marshaling.
 */
using System;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.Common;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // Rules of panels shown as HTML: how an array element template's control is selected in CSS, when a binding is
    // redirected to the unmanaged dataspace, and which data types need marshaling between the panel and its code.
    public class HtmlPanelRulesTests
    {
        /// <summary>
        /// Returns the same id for any model it is asked about.
        /// </summary>
        private sealed class RuntimeIds : IRuntimeIdentifierProvider
        {
            private readonly string _id;

            public RuntimeIds(string id) => _id = id;

            public string GetRuntimeIdentifier(Content model) => _id;
        }

        [Fact]
        public void ATemplateElementIsSelectedByItsTemplateOrControlIdAndCantBeWithoutOne()
        {
            var control = new PanelTestControl();
            var provider = TemplateElementCssSelectorProvider.Instance;

            Assert.Equal("[ni-template-id='12'], [ni-control-id='12']", provider.GetDefaultCssSelector(control, new RuntimeIds("12")));
            // With an empty runtime id the provider throws instead of building a selector.
            Assert.Throws<InvalidOperationException>(() => provider.GetDefaultCssSelector(control, new RuntimeIds("")));
        }

        [Fact]
        public void ABindingGoesToTheUnmanagedDataspaceOnlyInListenModeOnANativeHtmlPanel()
        {
            var mark = new BindsToUnmanagedForNativeHtmlMark();

            Assert.Equal("UnmanagedDataspace.[Value].Value",
                mark.CreateBindingExpression("Value", XamlGeneratingHints.ListenMode | XamlGeneratingHints.NativeHtmlContentPanel));
            // Listen mode alone gives no expression, and neither does a native HTML panel at
            // compile time; both listen mode and a native HTML panel are needed.
            Assert.Equal(string.Empty, mark.CreateBindingExpression("Value", XamlGeneratingHints.ListenMode));
            Assert.Equal(string.Empty, mark.CreateBindingExpression("Value", XamlGeneratingHints.NativeHtmlContentPanel | XamlGeneratingHints.CompileTime));
        }

        [Fact]
        public void ClustersArraysAndTimestampsNeedMarshalingAndPlainScalarsDont()
        {
            var cluster = PFTypes.Factory.DefineCluster();
            // A cluster with a single Boolean field is enough to need marshaling.
            cluster.DefineField(PFTypes.Boolean, "On");

            Assert.True(cluster.CreateType().DoesSingleTypeRequireMarshaling());
            Assert.True(PFTypes.DoubleArray1D.DoesSingleTypeRequireMarshaling());
            Assert.True(PFTypes.Timestamp.DoesSingleTypeRequireMarshaling());
            Assert.False(PFTypes.Double.DoesSingleTypeRequireMarshaling());
            Assert.False(PFTypes.String.DoesSingleTypeRequireMarshaling());
            Assert.False(PFTypes.Int32.IsControlReference());
        }
    }
}
