/*
 * Wraps Host DSP Integration nodes for comparison and registers a factory that creates these
 * wrappers. The wrapper keeps MethodCallWrapper behavior but drops the node's GuidProperty from
 * the properties compared. The factory is exported through MEF as an ICompareWrapperFactory and
 * pairs the node type with this wrapper through GenericWrapperFactory.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Comparison.CompareEngine.WrapperFactories;
using System.ComponentModel.Composition;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;


namespace NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers
{
    public class HostDspIntegrationNodeWrapper : MethodCallWrapper
    {
        public HostDspIntegrationNodeWrapper(HostDspIntegrationNode hostDspIntegrationNode, ContentWrapper ownerWrapper)
            : base(hostDspIntegrationNode, ownerWrapper)
        {
        }

        #region Override methods

        /// <inheritdoc />
        /// <summary> Ignore Host DSP Integration node's properties, assume all Host DSP Integration nodes are same. </summary>
        protected override IEnumerable<KeyValuePair<PropertySymbol, object>> ComparableDynamicPropertiesFromSelf
        {
            // Filtering out GuidProperty means two nodes that differ only in that value report no
            // property difference; every other inherited property is still compared.
            get { return base.ComparableDynamicPropertiesFromSelf.Where(pair => pair.Key != HostDspIntegrationNode.GuidProperty); }
        }
        #endregion
    }

    /// <summary>
    /// Host DSP Integration Node Matchscope
    /// </summary>
    [Export(typeof(ICompareWrapperFactory))]
    public class HostDspIntegrationNodeWrapperFactory : GenericWrapperFactory<HostDspIntegrationNode, HostDspIntegrationNodeWrapper>
    {
    }
}
