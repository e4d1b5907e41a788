using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using NationalInstruments;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Provides an implementation of the analog waveform polymorphic VI "x = 0?". Overload group is "NI:IsEqualTo0". The c version is an inlinable node (PluginNode),
    /// this is a script (ScriptNode) version for graphical programming that uses DFIR.
    /// </summary>
    public sealed class WaveformIsEqualTo0Node : WaveformUnaryComparisonNode, IOverloadGroup
    {
        /// <summary>
        /// Used as the name of the Boolean output terminal in CreateTerminalData.
        /// </summary>
        private const string OutputTerminalIdentifier = "x = 0?";

        private WaveformIsEqualTo0Node(Diagram diagram, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalData)
            : base(diagram, terminalData)
        {
        }

        private WaveformIsEqualTo0Node(
            Diagram newParentDiagram,
            WaveformIsEqualTo0Node nodeToCopy,
            NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Create an instance of an x = 0 node on the specified diagram.
        /// </summary>
        /// <param name="diagram"> Diagram to create a WaveformIsEqualTo0Node on.</param>
        /// <returns>Instance of WaveformIsEqualTo0 node.</returns>
        public static WaveformIsEqualTo0Node Create(Diagram diagram)
        {
            // The single input is a double waveform and the output a single Boolean, not an array
            // per sample.
            IReadOnlyList<CommonPluginNodeTerminalInfo> terminalData =
                CreateTerminalData("x", OutputTerminalIdentifier, SolvaNia.DoubleAnalogWaveform, SolvaNia.Boolean);

            return new WaveformIsEqualTo0Node(diagram, terminalData);
        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new WaveformIsEqualTo0Node((Diagram)newParentNode, this, copyInfo);
        }

        /// <include file='PluginNodeIncludes.xml' path='PluginNodeMethods/member[@name="M:DoScriptingAsync"]/*' />
        protected override void ScriptPrimitiveCode(
            Diagram diagram,
            Terminal inputTerminal,
            out Terminal outputTerminal)
        {
            // The primitive compares each sample with zero, giving a Boolean array.
            IsEqualTo0Primitive isEqualTo0Primitive = IsEqualTo0Primitive.Create(diagram);
            WiringHelpers.WireTogether(inputTerminal, isEqualTo0Primitive.InputTerminal, SourceModelIdSource.TakeFromSource);

            // The per-sample results are combined with AND into one Boolean that is true only when
            // every sample is zero.
            ScriptAndArrayElements(isEqualTo0Primitive.OutputTerminal, out var isTrueTerminal);

            // AND over an empty array gives true, so an empty waveform would report zero; the
            // empty check makes empty input give false.
            IsEmptyArrayPrimitive isEmptyArrayPrimitive = IsEmptyArrayPrimitive.Create(diagram);
            // The same input feeds both primitives; only the first wire takes the source model id.
            WiringHelpers.WireTogether(inputTerminal, isEmptyArrayPrimitive.InputTerminal, SourceModelIdSource.NoSourceModelId);

            NotPrimitive notPrimitive = NotPrimitive.Create(diagram);
            WiringHelpers.WireTogether(isEmptyArrayPrimitive.OutputTerminal, notPrimitive.InputTerminal, SourceModelIdSource.NoSourceModelId);

            // Result = not empty AND all samples equal zero; for example [0, 0] gives true, []
            // gives false, and [0, 1] gives false.
            AndPrimitive andPrimitive = AndPrimitive.Create(diagram);
            WiringHelpers.WireTogether(notPrimitive.OutputTerminal, andPrimitive.XTerminal, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(andPrimitive.YTerminal, isTrueTerminal, SourceModelIdSource.NoSourceModelId);

            outputTerminal = andPrimitive.OutputTerminal;
        }

        #region IOverloadGroup members

        /// <summary>
        /// Gets the OriginalNode.
        /// </summary>
        public Node OriginalNode { get; set; }

        /// <summary>
        /// Gets the overload group name defined for WaveformIsEqualTo0Node.
        /// </summary>
        public string OverloadGroup => "NI:IsEqualTo0";

        /// <summary>
        /// An implementation of the IOverloadGroup member, OverloadGroupSubId
        /// </summary>
        public string OverloadGroupSubId => typeof(WaveformIsEqualTo0Node).ToString();

        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal) => GetSideIndexFromTerminal(terminal);

        #endregion
    }
}
