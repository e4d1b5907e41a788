using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using QuikGraph;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Edge connecting two vertices in an analysis graph
    /// </summary>
    [DebuggerDisplay("{Source}->{Target}")]
    public class AnalysisEdge : TermEdge<IAnalysisVertex>, IAnalysisEdge
    {
        /// <summary>
        /// Gets the production access pattern attribute
        /// Could be null as we now allow access patterns on producer not consumers or vice versa
        /// or not have them at all
        /// </summary>
        public IAccessPatternAttributeValue ProductionAccessPatternAttribute { get; private set; }

        /// <summary>
        /// Gets the consumption access pattern attribute
        /// Could be null as we now allow access patterns on producer not consumers or vice versa
        /// or not have them at all
        /// </summary>
        public IAccessPatternAttributeValue ConsumptionAccessPatternAttribute { get; private set; }

        /// <summary>
        /// An empty structure means "not set yet" to the write-once setters below.
        /// </summary>
        private TokenCount _productionCountStructure = new TokenCount();
        private TokenCount _consumptionCountStructure = new TokenCount();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="source">Source</param>
        /// <param name="target">Target</param>
        /// <param name="sourceTerminal">Source terminal</param>
        /// <param name="targetTerminal">Target terminal</param>
        /// <param name="productionCount">Actual production counts for different configurations</param>
        /// <param name="consumptionCount">Actual consumption counts for different configurations</param>
        /// <param name="productionAccessPattern">Production access pattern</param>
        /// <param name="consumptionAccessPattern">Consumption access pattern</param>
        /// <param name="dataType">Data type</param>
        /// <param name="initialTokenCount">Initial tokens</param>
        /// <param name="channelBufferDepth">Buffer depth</param>
        /// <param name="delay">Delay</param>
        public AnalysisEdge(IAnalysisVertex source, IAnalysisVertex target, int sourceTerminal, int targetTerminal, TokenCount productionCount, TokenCount consumptionCount,
            IAccessPatternAttributeValue productionAccessPattern, IAccessPatternAttributeValue consumptionAccessPattern, ValriTor dataType, int initialTokenCount, int channelBufferDepth, int delay)
            : base(source, target, sourceTerminal, targetTerminal)
        {
            // Stored by reference, so edges built from the same TokenCount share its arrays.
            _productionCountStructure = productionCount;
            _consumptionCountStructure = consumptionCount;
            ProductionAccessPatternAttribute = productionAccessPattern;
            ConsumptionAccessPatternAttribute = consumptionAccessPattern;
            DataType = dataType;
            InitialTokenCount = initialTokenCount;
            // 0 means unbounded and a negative value means don't care. The factories default to
            // -1.
            ChannelBufferDepth = channelBufferDepth;
            Delay = delay;
        }

        /// <summary>
        /// Copy constructor with terminal indices and other edge being passed in
        /// </summary>
        /// <param name="source">Source</param>
        /// <param name="target">Target</param>
        /// <param name="sourceTerminal">Source terminal</param>
        /// <param name="targetTerminal">Target terminal</param>
        /// <param name="productionCount">Actual production counts for different configurations</param>
        /// <param name="consumptionCount">Actual consumption counts for different configurations</param>
        /// <param name="productionAccessPattern">Production access pattern</param>
        /// <param name="consumptionAccessPattern">Consumption access pattern</param>
        /// <param name="other">Other edge whose data type, initial token count, buffer depth and delay to copy</param>
        public AnalysisEdge(IAnalysisVertex source, IAnalysisVertex target, int sourceTerminal, int targetTerminal, TokenCount productionCount, TokenCount consumptionCount,
            IAccessPatternAttributeValue productionAccessPattern, IAccessPatternAttributeValue consumptionAccessPattern, IAnalysisEdge other)
            : this(source, target, sourceTerminal, targetTerminal, productionCount, consumptionCount, productionAccessPattern, consumptionAccessPattern,
            other.DataType, other.InitialTokenCount, other.ChannelBufferDepth, other.Delay)
        {
        }

        /// <summary>
        /// Actual production tokens for different configurations
        /// </summary>
        public TokenCount ProductionCountStructure
        {
            get { return _productionCountStructure; }
            // Write-once: only a structure with no configurations may be replaced. A blank edge
            // can take counts once, and a second assignment throws.
            set
            {
                // Do not overwrite production count.
                if (_productionCountStructure.ForAllConfigurations.Length != 0)
                    throw new InvalidOperationException("cannot overwrite production count of an edge");
                _productionCountStructure = value;
            }
        }

        /// <summary>
        /// Actual consumption tokens for different configurations
        /// </summary>
        public TokenCount ConsumptionCountStructure
        {
            get { return _consumptionCountStructure; }
            // Same write-once rule as the production count.
            set
            {
                // Do not overwrite consumption count.
                if (_consumptionCountStructure.ForAllConfigurations.Length != 0)
                    throw new InvalidOperationException("cannot overwrite consumption count of an edge");
                _consumptionCountStructure = value;
            }
        }

        /// <summary>
        /// Data type of the edge
        /// </summary>
        public ValriTor DataType { get; private set; }

        /// <summary>
        /// Get ProductionPhaseCount
        /// </summary>
        /// <param name="configurationIndex">Configuration index</param>
        /// <returns>Array of production phase count for the given configuration</returns>
        public int[] ProductionPhaseCount(int configurationIndex)
        {
            // A single configuration applies to every index, e.g. [[2, 1]] returns [2, 1] for
            // configuration 5. With several configurations the index must be in range. With none,
            // every index throws.
            if (ProductionCountStructure.ForAllConfigurations.Length == 1)
            {
                return ProductionCountStructure.ForAllConfigurations[0];
            }
            // Returns the stored array itself, so changing it changes the edge.
            return ProductionCountStructure.ForAllConfigurations[configurationIndex];
        }

        /// <summary>
        /// Get ConsumptionPhaseCount
        /// </summary>
        /// <param name="configurationIndex">Configuration index</param>
        /// <returns>Array of consumption phase count for the given configuration</returns>
        public int[] ConsumptionPhaseCount(int configurationIndex)
        {
            // Same single-configuration rule as ProductionPhaseCount.
            if (ConsumptionCountStructure.ForAllConfigurations.Length == 1)
            {
                return ConsumptionCountStructure.ForAllConfigurations[0];
            }
            return ConsumptionCountStructure.ForAllConfigurations[configurationIndex];
        }

        /// <summary>
        /// Number of initial tokens on the channel
        /// </summary>
        public int InitialTokenCount { get; set; }

        /// <summary>
        /// Depth of the channel (0 for unbounded and negative for don't care)
        /// </summary>
        public int ChannelBufferDepth { get; set; }

        /// <summary>
        /// Delay along the channel
        /// </summary>
        public int Delay { get; set; }

        /// <summary>
        /// Access pattern attribute value corresponding to the production for the specified configuration,
        /// or null if there is no production access pattern attribute.
        /// </summary>
        public AccessPattern ProductionAccessPattern(int configurationIndex)
        {
            // Callers such as IsShiftedStaticAccessPattern must handle this null.
            if (ProductionAccessPatternAttribute == null)
                return null;

            return ProductionAccessPatternAttribute.ForConfigurationIndex(configurationIndex);
        }

        /// <summary>
        /// Access pattern attribute value corresponding to the consumption for the specified configuration,
        /// or null if there is no consumption access pattern attribute.
        /// </summary>
        public AccessPattern ConsumptionAccessPattern(int configurationIndex)
        {
            if (ConsumptionAccessPatternAttribute == null)
                return null;

            return ConsumptionAccessPatternAttribute.ForConfigurationIndex(configurationIndex);
        }

        /// <summary>
        /// Initial token count for write back to GraphML
        /// </summary>
        public int InitialTokenCountForGraphML
        {
            get { return InitialTokenCount; }
            set { InitialTokenCount = value; }
        }

        /// <summary>
        /// Production count for write back to GraphML
        /// </summary>
        public IList<int> ProductionCountForGraphML
        {
            // Only configuration 0 is written back. Other configurations are not exported.
            get { return ProductionPhaseCount(0); }
            // Goes through the write-once setter, so this only succeeds while no count has been
            // set. The list becomes a single configuration.
            set { ProductionCountStructure = new TokenCount(new[] { value.ToArray() }); }
        }

        /// <summary>
        /// Consumption count for write back to GraphML
        /// </summary>
        public IList<int> ConsumptionCountForGraphML
        {
            get { return ConsumptionPhaseCount(0); }
            // Same rules as ProductionCountForGraphML.
            set { ConsumptionCountStructure = new TokenCount(new[] { value.ToArray() }); }
        }

        /// <summary>
        /// Buffer depth for write back to GraphML
        /// </summary>
        public int ChannelBufferDepthForGraphML
        {
            get { return ChannelBufferDepth; }
            set { ChannelBufferDepth = value; }
        }

        /// <summary>
        /// Weight for write back to GraphML.  Don't care.
        /// </summary>
        public int WeightForGraphML
        {
            // Always reads 0. Assigned values are discarded.
            get { return 0; }
            set { }
        }

        /// <summary>
        /// String representation
        /// </summary>
        /// <returns>String representing the edge</returns>
        public override string ToString()
        {
            var prodAps = ProductionCountStructure.ForAllConfigurations.ToString2();
            var consAps = ConsumptionCountStructure.ForAllConfigurations.ToString2();

            // The last three numbers are initial tokens, buffer depth and delay in that order,
            // e.g. a factory default SDF edge ends "0 -1 0".
            return string.Format(
                CultureInfo.InvariantCulture, "{0}.{1} {2} -> {3}.{4} {5}: [{6}] [{7}] {8} {9} {10}",
                Source.Id, SourceTerminal, Source.Name,
                Target.Id, TargetTerminal, Target.Name,
                prodAps, consAps, 
                InitialTokenCount, ChannelBufferDepth, Delay
                );
        }
    }
}
