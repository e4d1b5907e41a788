/*
 * Holds the description of a primitive: its group and subcode, resource name and id, terminal
 * counts, connector pane layout, terminal list and three behaviour flags. The first constructor
 * stores each argument unchanged in a property with a private setter, and no shown code sets these
 * properties afterwards, so the values stay fixed once built. The second constructor chains to the
 * first. It casts the proc to PrimitiveGroup and turns each TypeSpecificTerminalData into a
 * CommonPluginNodeTerminalInfo through ToTerminalInfo, collecting them in a new list. The
 * constructor marked Obsolete with the error flag cannot be called from compiled code.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// This class was replaced with <see cref="NationalInstruments.CommonModel.CommonPluginNodeInfo"/> which is the subset of data needed from the old plugin object graph.
    /// </summary>
    public sealed class TypeSpecificPrimitiveData
    {
        /// <summary>
        /// Replaced
        /// </summary>
        #pragma warning disable 1591
        public TypeSpecificPrimitiveData(PrimitiveGroup group, 
                                        int subCode, 
                                        string resourceName, 
                                        int resourceId, 
                                        int numberOfTerminals,
                                        int numberOfInputTerminals,
                                        int numberOfOutputTerminals,
                                        int connectorPanePatternRaw,
                                        int connectorPanePattern,
                                        int connectorPaneRotation,
                                        bool connectorPaneFlip,
                                        IList<CommonPluginNodeTerminalInfo> terminalData, 
                                        bool functional,
                                        bool async,
                                        bool operatorOverloading)
        #pragma warning restore 1591
        {
            // The enum cast in the second constructor keeps the underlying integer, so a proc
            // value with no matching PrimitiveGroup member still arrives here without error;
            // naryId becomes SubCode.
            PrimitiveGroup = group;
            SubCode = subCode;
            ResourceName = resourceName;
            ResourceId = resourceId;
            // The three counts are stored as given and are never checked against each other or
            // against TerminalInfo.Count, so a caller must keep them consistent, for example 3
            // terminals as 2 inputs plus 1 output.
            NumberOfTerminals = numberOfTerminals;
            NumberOfInputTerminals = numberOfInputTerminals;
            NumberOfOutputTerminals = numberOfOutputTerminals;
            // Instances built from a PrimitiveProc always reach these four assignments with 0, 0,
            // 0 and false.
            ConnectorPanePatternRaw = connectorPanePatternRaw;
            ConnectorPanePattern = connectorPanePattern;
            ConnectorPaneRotation = connectorPaneRotation;
            ConnectorPaneFlip = connectorPaneFlip;
            // The reference is kept, not copied. Through the first constructor, later changes to
            // the caller's list show through TerminalInfo, and a null list is stored as null. The
            // second constructor always passes a new list from ToList, and a null terminalData
            // there throws ArgumentNullException from Select before this point is reached.
            TerminalInfo = terminalData;
            // All three flags are false for every instance built through the second constructor.
            Functional = functional;
            Async = async;
            OperatorOverloading = operatorOverloading;
        }

        /// <summary>
        /// Builds the data of a primitive described the way sixteen of the primitives' files still describe it: a
        /// <see cref="PrimitiveProc"/> (the same values as <see cref="PrimitiveGroup"/>) and
        /// <see cref="TypeSpecificTerminalData"/>, which become the <see cref="CommonPluginNodeTerminalInfo"/> of
        /// each terminal. The method ids, category and flags of that description have no counterpart here and are
        /// not kept; the connector pane fields stay zero.
        /// </summary>
        public TypeSpecificPrimitiveData(PrimitiveProc proc,
                                        int naryId,
                                        string resourceName,
                                        int resourceId,
                                        int numberOfTerminals,
                                        int numberOfInputTerminals,
                                        int numberOfOutputTerminals,
                                        int staticMethodId,
                                        int dynamicMethodId,
                                        int staticCategory,
                                        bool isPolymorphic,
                                        IList<TypeSpecificTerminalData> terminalData,
                                        bool supportsOccurrenceSet,
                                        bool isInlinable,
                                        bool isSpecial)
            : this((PrimitiveGroup)proc, naryId, resourceName, resourceId, numberOfTerminals, numberOfInputTerminals, numberOfOutputTerminals,
                0, 0, 0, false, terminalData.Select(ToTerminalInfo).ToList(), false, false, false)
        {
        }

        /// <summary>
        /// Copies the name, direction, default data type and side index. A SideIndex.Unknown from
        /// the shorter TypeSpecificTerminalData constructor passes through unchanged. Usage gives
        /// Required precedence: required true gives Required even when recommended is also true;
        /// required false with recommended true gives Recommended; both false give Optional.
        /// ConnectorPaneIndex, InPlaceIndex, Overridable, SizeStomp, CopyRequired and
        /// NoInPlaceWrite are not carried over.
        /// </summary>
        private static CommonPluginNodeTerminalInfo ToTerminalInfo(TypeSpecificTerminalData data) => new CommonPluginNodeTerminalInfo
        {
            Name = data.Name,
            Direction = data.TerminalDirection,
            DataType = data.DefaultDataType,
            SideIndex = data.SideIndex,
            Usage = data.Required ? TerminalUsage.Required : data.Recommended ? TerminalUsage.Recommended : TerminalUsage.Optional,
        };

        /// <inheritdoc cref="CommonPluginNodeInfo.PrimitiveGroup"/>
        public PrimitiveGroup PrimitiveGroup { get; private set; }

        /// <inheritdoc cref="CommonPluginNodeInfo.SubCode"/>
        public int SubCode { get; private set; }

        /// <inheritdoc cref="CommonPluginNodeInfo.Name"/>
        public string ResourceName { get; private set; }

        /// <inheritdoc cref="CommonPluginNodeInfo.Id"/>
        public int ResourceId { get; private set; }

        /// <inheritdoc cref="CommonPluginNodeInfo.NumberOfTerminals"/>
        public int NumberOfTerminals { get; private set; }

        /// <inheritdoc cref="CommonPluginNodeInfo.NumberOfInputTerminals"/>
        public int NumberOfInputTerminals { get; private set; }

        /// <inheritdoc cref="CommonPluginNodeInfo.NumberOfOutputTerminals"/>
        public int NumberOfOutputTerminals { get; private set; }

        /// <inheritdoc cref="CommonPluginNodeInfo.ConnectorPanePatternRaw"/>
        public int ConnectorPanePatternRaw { get; private set; }

        /// <inheritdoc cref="CommonPluginNodeInfo.ConnectorPanePattern"/>
        public int ConnectorPanePattern { get; private set; }

        /// <inheritdoc cref="CommonPluginNodeInfo.ConnectorPaneRotation"/>
        public int ConnectorPaneRotation { get; private set; }

        /// <inheritdoc cref="CommonPluginNodeInfo.ConnectorPaneFlip"/>
        public bool ConnectorPaneFlip { get; private set; }

        /// <inheritdoc cref="CommonPluginNodeInfo.Terminals"/>
        public IList<CommonPluginNodeTerminalInfo> TerminalInfo { get; private set; }

        /// <inheritdoc cref="CommonPluginNodeInfo.Functional"/>
        public bool Functional { get; private set; }

        /// <inheritdoc cref="CommonPluginNodeInfo.Async"/>
        public bool Async { get; private set; }

        /// <inheritdoc cref="CommonPluginNodeInfo.OperatorOverloading"/>
        public bool OperatorOverloading { get; private set; }

        /// <summary>
        /// This constructor was replaced by the one taking <see cref="CommonPluginNodeTerminalInfo"/>.
        /// </summary>
        [Obsolete("TypeSpecificTerminalData has been replaced with CommonPluginNodeTerminalInfo which contains the subset of information needed. Update your code to produce CommonPluginNodeTerminalInfo and use the other constructor.", true)]
        public TypeSpecificPrimitiveData(PrimitiveGroup group,
                                        int subCode,
                                        string resourceName,
                                        int resourceId,
                                        int numberOfTerminals,
                                        int numberOfInputTerminals,
                                        int numberOfOutputTerminals,
                                        int connectorPanePatternRaw,
                                        int connectorPanePattern,
                                        int connectorPaneRotation,
                                        bool connectorPaneFlip,
                                        IList<TypeSpecificTerminalData> terminalData,
                                        bool functional,
                                        bool async,
                                        bool operatorOverloading)
        {
        }
    }
}
