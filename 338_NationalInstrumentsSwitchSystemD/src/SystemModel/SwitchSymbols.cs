/*
 * Defines the dynamic property symbols the switch plug-in attaches to model content, all named
 * within the plug-in namespace and exported as that namespace's symbols. Catalog builders write
 * TopologyOptions and ConfiguredTopology, and GetTopologyOptions reads TopologyOptions back from a
 * device and its descendants. The symbols differ in how they persist and compare: lists and info
 * objects set at catalog time are neither copied nor saved, while the chosen topology and the
 * channel lists are serialized and compared by value.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;

namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    [ExportSymbols(SwitchSystemModelNamespaceSchema.ParsableNamespaceName)]
    internal sealed class SwitchSymbols : SymbolsExport
    {
        #region Fields

        /// <summary>
        /// Static initializers run in textual order, so this field must stay above the symbols;
        /// moved below them, it would still be null when they are created.
        /// </summary>
        private static readonly XNamespace _xmlNamespace = SwitchSystemModelNamespaceSchema.ParsableNamespaceName;

        #endregion

        #region Symbol Definitions

        /// <summary>
        /// Holds every topology an item supports; because it is neither copied nor saved with
        /// content, its value comes from whoever sets it at build time, such as
        /// SwitchTopologyHelper.
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<TopologyOption>> TopologyOptions =
            DynamicPropertySymbol.CreateBuilder<IReadOnlyList<TopologyOption>>("TopologyOptions", _xmlNamespace)
                                 .AsNonCopyable()
                                 .AsNonPersistent()
                                 .ToSymbol();

        /// <summary>
        /// Stores the chosen option's Value string, which SwitchTopologyHelper seeds with the first
        /// option; ordinal comparison makes a change in letter case alone count as a different
        /// value.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> ConfiguredTopology =
            DynamicPropertySymbol.CreateBuilder<string>("ConfiguredTopology", _xmlNamespace)
                                 .WithSerializer(PropertySerializers.StringSerializer)
                                 .WithEqualityComparer(StringComparer.Ordinal)
                                 .ToSymbol();

        public static readonly DynamicPropertySymbol<MatrixTopologyInfo> MatrixTopologyInfo =
            DynamicPropertySymbol.CreateBuilder<MatrixTopologyInfo>("MatrixTopologyInfo", _xmlNamespace)
                                 .AsNonCopyable()
                                 .AsNonPersistent()
                                 .ToSymbol();

        /// <summary>
        /// Unlike TopologyOptions, the three channel lists are persisted, so their serializer and
        /// comparer must stay compatible with content already saved.
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<string>> LoadChannels =
            DynamicPropertySymbol.CreateBuilder<IReadOnlyList<string>>("LoadChannels", _xmlNamespace)
                                 .WithSerializer(SystemDiagramPropertySerializers.StringReadOnlyListSerializer)
                                 .WithEqualityComparer(ListEqualityComparer<string>.Default)
                                 .ToSymbol();

        public static readonly DynamicPropertySymbol<IReadOnlyList<string>> ConfigurationChannels =
            DynamicPropertySymbol.CreateBuilder<IReadOnlyList<string>>("ConfigurationChannels", _xmlNamespace)
                                 .WithSerializer(SystemDiagramPropertySerializers.StringReadOnlyListSerializer)
                                 .WithEqualityComparer(ListEqualityComparer<string>.Default)
                                 .ToSymbol();

        public static readonly DynamicPropertySymbol<IReadOnlyList<string>> SourceChannels =
            DynamicPropertySymbol.CreateBuilder<IReadOnlyList<string>>("SourceChannels", _xmlNamespace)
                                 .WithSerializer(SystemDiagramPropertySerializers.StringReadOnlyListSerializer)
                                 .WithEqualityComparer(ListEqualityComparer<string>.Default)
                                 .ToSymbol();

        /// <summary>
        /// Returns the model name number (e.g. 2501)
        /// </summary>
        public static readonly DynamicPropertySymbol<UInt32> ModelNameNumber =
            DynamicPropertySymbol.CreateBuilder<UInt32>("ModelNameNumber", _xmlNamespace)
                                 .AsNonPersistent()
                                 .ToSymbol();

        /// <summary>
        /// Like ModelNameNumber, these slot and bridge values are not saved with content and have
        /// no serializer.
        /// </summary>
        public static readonly DynamicPropertySymbol<int> ProvidesNumberOfSlots =
            DynamicPropertySymbol.CreateBuilder<int>("ProvidesNumberOfSlots", _xmlNamespace)
                                 .AsNonPersistent()
                                 .ToSymbol();

        public static readonly DynamicPropertySymbol<bool> HasExpansionBridgeOnLeft =
            DynamicPropertySymbol.CreateBuilder<bool>("HasExpansionBridgeOnLeft", _xmlNamespace)
                                 .AsNonPersistent()
                                 .ToSymbol();

        public static readonly DynamicPropertySymbol<bool> HasExpansionBridgeOnRight =
            DynamicPropertySymbol.CreateBuilder<bool>("HasExpansionBridgeOnRight", _xmlNamespace)
                                 .AsNonPersistent()
                                 .ToSymbol();

        /// <summary>
        /// Unlike the symbols above, the two test-support flags carry a "Process." prefix in their
        /// names, are saved with a Boolean serializer and are marked non-semantic.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> SupportsConnectivityTest = 
            DynamicPropertySymbol.CreateBuilder<bool>("Process.SupportsConnectivityTest", _xmlNamespace).WithSerializer(PropertySerializers.BooleanSerializer).AsNonSemantic().ToSymbol();

        public static readonly DynamicPropertySymbol<bool> SupportsResistanceTest =
            DynamicPropertySymbol.CreateBuilder<bool>("Process.SupportsResistanceTest", _xmlNamespace).WithSerializer(PropertySerializers.BooleanSerializer).AsNonSemantic().ToSymbol();


        #endregion
    }
}
