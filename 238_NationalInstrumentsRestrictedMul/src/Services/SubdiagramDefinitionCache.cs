/*
 * A DSP definition cache for subdiagrams. Besides the DSP fields, it rebuilds one
 * DataItemCacheInfo per connected connector pane terminal inside a transaction, replacing every
 * previously cached parameter entry. The cache is stored in XML under the element name below. The
 * static factory is registered as the XML parser for that element, and it is also used when the
 * base asks for a new function signature cache.
 */
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.MocCommon.SourceModel;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.MultirateDiagram.Services
{
    public class SubdiagramDefinitionCache : BasicDspDefinitionCache
    {
        private const string ElementName = "SubdiagramDefinitionCache";

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                // Pairs ElementName with the same namespace given in the parser attribute on
                // DspDefinitionCacheFactory, so saved caches are read back through that factory.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.DspDiagram");
            }
        }

        /// <inheritdoc />
        protected override FunctionSignatureCache CreateFunctionSignatureCache(IElementCreateInfo elementCreateInfo)
        {
            return DspDefinitionCacheFactory(elementCreateInfo);
        }

        /// <inheritdoc />
        public override void CacheDspSignature(NationalInstruments.MultirateDiagram.SourceModel.IDspDiagramModel dspModel)
        {
            // The DSP fields are captured first; the parameter entries are rebuilt separately
            // below.
            base.CacheDspSignature(dspModel);

            // The null check before Commit covers the case where no transaction is begun here.
            using (var transaction = TransactionManager.BeginTransactionIfNecessary("Updating Data Items in FunctionSignature Cache.", TransactionPurpose.Internal))
            {
                //remove any existing DataItemCacheInfo
                foreach (FunctionParameterCacheInfo paramInfo in this.CachedParameters.ToList())
                {
                    // ToList above takes a snapshot, so components can be removed while iterating.
                    this.RemoveComponent(paramInfo);
                }

                // Entries receive positions 0, 1, 2 and so on, in connected-terminal order. The
                // positional lookups in BasicDspMethodCallService index into this order.
                int index = 0;
                var connectorPane = dspModel.ConnectorPane;
                foreach (var parameter in connectorPane.ConnectedTerminals.Select(terminal => terminal.Parameter))
                {
                    SideIndex terminalSideIndex = connectorPane.FindTerminalForParameter(parameter).GetSideIndex();
                    // Inputs become call arguments; every other call direction is treated as a
                    // return value.
                    ParameterCallUsage parameterCallUsage = (parameter.CallDirection == ParameterCallDirection.Input)
                                    ? ParameterCallUsage.Argument
                                    : ParameterCallUsage.ReturnValue;
                    var info = new DataItemCacheInfo(
                        parameter.Name,
                        terminalSideIndex,
                        parameter.CallDirection,
                        parameterCallUsage,
                        parameter.DataType,
                        index++,
                        connectorPane.FindTerminalForParameter(parameter).Hotspot,
                        connectorPane.FindTerminalForParameter(parameter).ListViewHotspot);
                    this.AddComponent(info);
                }

                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
        }

        #region Caching
        /// <summary>
        /// Deserialize function to allow dynamic calls to retrieve an instance.
        /// </summary>
        /// <param name="elementCreateInfo">Information about how to deserialize this element (not null).</param>
        /// <returns>A valid <see cref="FunctionDefinitionSignatureCache"/> (never null).</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.DspDiagram")]
        public static FunctionDefinitionSignatureCache DspDefinitionCacheFactory(IElementCreateInfo elementCreateInfo)
        {
            // Init parses the element described by elementCreateInfo into the new cache.
            SubdiagramDefinitionCache funcSigParser = new SubdiagramDefinitionCache();
            funcSigParser.Init(elementCreateInfo); //parses
            return funcSigParser;
        }
        #endregion
    }
}
