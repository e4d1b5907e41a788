/*
 * Document-model node that transposes a matrix: it has one input x, one configurable output y and
 * a Boolean overflow output. Row and column sizes, conjugation, input pattern and resource option
 * are held in transacted properties, which are also exposed as serialized property symbols under
 * the same names. Output capabilities come from DspdLinearAlgebraUtilities, using a full element
 * type built from the input's element type and the conjugation flag. Token counts for the
 * multirate schedule come from the model's calculated counts when it has them, and otherwise from
 * the sizes and the input pattern. CreateDfir turns the node into a MatrixTransposeNode whose
 * actor name is the element name followed by the identifier.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Xml.Linq;

using NationalInstruments;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Compiler;

using NationalInstruments.Fpga;
using NationalInstruments.Fpga.CommonModel;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Fpga.SourceModel;

using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.Interfaces;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;

using Dfd = NationalInstruments.Dfir.Diagram;

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.DocumentModel
{
    public class MatrixTranspose : ConfigurableTerminalNode,
                                  IMatrixTransposeConfig,
                                  IDspNodeDfirGenerator,
                                  IMultipleRateNode
    {
        #region Input and Output Terminal Hotspots

        /// <summary>
        /// The input sits at hotspot index 1, while the outputs use indexes 0 and 2. The output
        /// positions are measured from NodeWidth, so these static points have to change whenever
        /// the width does.
        /// </summary>
        private static readonly SMPoint _inputXTerminalHotspot =
            TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.DspDiagramTerminalSize,
                                                        index: 1, left: 0, top: 5);

        private static readonly SMPoint _outputYTerminalHotspot =
            TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.DspDiagramTerminalSize,
                                                         width: NodeWidth, index: 0,
                                                         left: 0, top: 5);

        private static readonly SMPoint _outputOperationOverflowTerminalHotspot =
            TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.DspDiagramTerminalSize,
                                                         width: NodeWidth, index: 2,
                                                         left: 0, top: 5);

        #endregion

        #region Element Name

        /// <summary>
        /// Used as the XML element name, in the parser factory attribute and as the prefix of the
        /// actor attribute name in CreateDfir.
        /// </summary>
        private const string ElementName = "MatrixTranspose";

        #endregion

        #region Node Size

        private const float NodeWidth = 40f;
        private const float NodeHeight = 40f;

        #endregion

        #region ConfigurableTerminal and NodeTerminal Ids

        // NOTE: a NodeTerminal id is not necessarily the same as a ConfigurableTerminal id.
        // -----------------------------------------------------------------------
        // NodeTerminal id              ConfigurableTerminal id
        // -----------------------------------------------------------------------
        //                              OutputYTerminalId = "y"
        private const string InputXTerminalId = "x";
        private const string OutputYTerminalId = "y";
        /// <summary>
        /// TokenCountForTerminal has no case for this id, so the overflow output always gets one
        /// token.
        /// </summary>
        private const string OverflowTerminalId = "operation overflow";
        // -----------------------------------------------------------------------

        #endregion

        #region Property Names

        private const string RowSizePropertyName = "RowSize";
        /// <summary>
        /// Each name is passed both to ExposeStaticProperty and to the matching TransactedProperty
        /// in the constructor, so the serialized key and the stored property stay the same.
        /// </summary>
        private const string ColumnSizePropertyName = "ColumnSize";
        private const string IsConjugationPropertyName = "IsConjugation";
        private const string InputPatternPropertyName = "InputPattern";
        private const string ResourceOptionPropertyName = "ResourceOption";

        #endregion

        #region Matrix Transpose Type Exposure

        /// <summary>
        /// Read by both token-count calculations, together with ColumnSize and InputPattern.
        /// </summary>
        public uint RowSize
        {
            set { _rowSize.Value = value; }
            get { return _rowSize.Value; }
        }

        /// <summary>
        /// The setter lambda unboxes with a direct cast to uint, so the value it receives must be a
        /// boxed uint.
        /// </summary>
        public static readonly PropertySymbol RowSizePropertySymbol =
            ExposeStaticProperty<MatrixTranspose>(RowSizePropertyName,
                obj => obj.RowSize,
                (obj, value) => obj.RowSize = (uint)value,
                PropertySerializers.UnsignedIntegerSerializer,
                RowSizeDefault);

        public uint ColumnSize
        {
            set { _columnSize.Value = value; }
            get { return _columnSize.Value; }
        }

        public static readonly PropertySymbol ColumnSizePropertySymbol =
            ExposeStaticProperty<MatrixTranspose>(ColumnSizePropertyName,
                obj => obj.ColumnSize,
                (obj, value) => obj.ColumnSize = (uint)value,
                PropertySerializers.UnsignedIntegerSerializer,
                ColumnSizeDefault);

        public bool IsConjugation
        {
            set { _isConjugation.Value = value; }
            get { return _isConjugation.Value; }
        }

        public static readonly PropertySymbol IsConjugationPropertySymbol =
            ExposeStaticProperty<MatrixTranspose>(IsConjugationPropertyName,
                obj => obj.IsConjugation,
                (obj, value) => obj.IsConjugation = (bool)value,
                PropertySerializers.BooleanSerializer,
                IsConjugationDefault);

        /// <summary>
        /// Chooses which size a vector input or output carries: with HorizontalInput, x takes
        /// RowSize tokens and y takes ColumnSize, and with any other pattern the two are swapped.
        /// </summary>
        public LinearAlgebraMatrixTransposeConstants.InputPatternType InputPattern
        {
            set { _inputPattern.Value = value; }
            get { return _inputPattern.Value; }
        }

        public static readonly PropertySymbol InputPatternPropertySymbol =
            ExposeStaticProperty<MatrixTranspose>(
                InputPatternPropertyName,
                obj => obj.InputPattern,
                (obj, value) => obj.InputPattern = (LinearAlgebraMatrixTransposeConstants.InputPatternType)value,
                PropertySerializers.CreateEnumSerializer<LinearAlgebraMatrixTransposeConstants.InputPatternType>(),
                InputPatternDefault);

        /// <summary>
        /// Stored and serialized with the other settings. This file only stores it and never uses
        /// its value in any calculation.
        /// </summary>
        public LinearAlgebraMatrixTransposeConstants.ResourceOptionType ResourceOption
        {
            set { _resourceOption.Value = value; }
            get { return _resourceOption.Value; }
        }

        public static readonly PropertySymbol ResourceOptionPropertySymbol =
            ExposeStaticProperty<MatrixTranspose>(
                ResourceOptionPropertyName,
                obj => obj.ResourceOption,
                (obj, value) => obj.ResourceOption = (LinearAlgebraMatrixTransposeConstants.ResourceOptionType)value,
                PropertySerializers.CreateEnumSerializer<LinearAlgebraMatrixTransposeConstants.ResourceOptionType>(),
                ResourceOptionDefault);

        #endregion

        #region Matrix Transpose Properties

        private const bool IsConjugationDefault = false;

        /// <summary>
        /// The defaults describe a 2 by 2 matrix, so a scalar terminal carries 4 tokens and a
        /// vector terminal carries 2.
        /// </summary>
        private const uint RowSizeDefault = 2;
        private const uint ColumnSizeDefault = 2;

        private const LinearAlgebraMatrixTransposeConstants.InputPatternType InputPatternDefault =
            LinearAlgebraMatrixTransposeConstants.InputPatternType.HorizontalInput;

        private const LinearAlgebraMatrixTransposeConstants.ResourceOptionType ResourceOptionDefault =
            LinearAlgebraMatrixTransposeConstants.ResourceOptionType.BlockRam;

        /// <summary>
        /// Not readonly, because AddParsedComponent replaces it by ref with the terminal parsed
        /// from a saved document.
        /// </summary>
        private ConfigurableTerminal _outputYTerminal;

        private readonly TransactedProperty<uint> _rowSize;
        private readonly TransactedProperty<uint> _columnSize;

        private readonly TransactedProperty<bool> _isConjugation;

        private readonly TransactedProperty<LinearAlgebraMatrixTransposeConstants.InputPatternType> _inputPattern;
        private readonly TransactedProperty<LinearAlgebraMatrixTransposeConstants.ResourceOptionType> _resourceOption;

        #endregion

        /// <summary>
        /// Protected, so instances are made through Create. Both x and y start with the same
        /// fixed-point type until propagation replaces it. The properties are created after the
        /// terminals, each with its default.
        /// </summary>
        protected MatrixTranspose()
        {
            InputXTerminal = new NodeTerminal(
                Direction.Input,
                PFTypes.Factory.MakeFixedPoint(
                    true,
                    1,
                    15),
                InputXTerminalId);


            _outputYTerminal = new ConfigurableTerminal(
                    Direction.Output,
                    PFTypes.Factory.MakeFixedPoint(
                        true,
                        1,
                        15),
                    OutputYTerminalId);

            OutputOperationOverflowTerminal = new NodeTerminal(
                    Direction.Output,
                    PFTypes.Boolean,
                    OverflowTerminalId);

            _rowSize = new TransactedProperty<uint>(this, RowSizePropertyName, RowSizeDefault);
            _columnSize = new TransactedProperty<uint>(this, ColumnSizePropertyName, ColumnSizeDefault);

            _isConjugation = new TransactedProperty<bool>(this, IsConjugationPropertyName, IsConjugationDefault);

            _inputPattern = new TransactedProperty<LinearAlgebraMatrixTransposeConstants.InputPatternType>(
                this, InputPatternPropertyName, InputPatternDefault);
            _resourceOption = new TransactedProperty<LinearAlgebraMatrixTransposeConstants.ResourceOptionType>(
                this, ResourceOptionPropertyName, ResourceOptionDefault);
        }

        /// <summary>
        /// Yields all three terminals in a fixed order: input, output, overflow.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                yield return InputXTerminal;
                yield return OutputYTerminal;
                yield return OutputOperationOverflowTerminal;
            }
        }

        /// <summary>
        /// Only the configurable output has a stored field to refresh. The helper updates
        /// _outputYTerminal through the reference when the component matches.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            UpdateConfigurableTerminalReference(
                component, ref _outputYTerminal);
        }

        #region Component Creation Support

        /// <summary>
        /// Registered under the same element name and namespace that XmlElementName returns, so a
        /// saved node is parsed back through this factory.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.DspDiagram.Nodes.LinearAlgebra")]
        public static Element Create(IElementCreateInfo elementCreateInfo)
        {
            var newEl = new MatrixTranspose();

            newEl.Init(elementCreateInfo);

            return newEl;
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(MatrixTranspose.ElementName, "http://www.ni.com/LabVIEW.DspDiagram.Nodes.LinearAlgebra");
            }
        }

        #endregion


        #region Domain Support

        public override string DomainName
        {
            get { return "NI.LabVIEW.DspDiagram"; }
        }

        #endregion

        #region Visual Support

        /// <summary>
        /// The icon view uses a fixed 40 by 40 size and the three precomputed hotspots. The list
        /// view layout is left to the shared linear-algebra arranger.
        /// </summary>
        protected override void SetIconViewGeometry()
        {
            Width = NodeWidth;
            Height = NodeHeight;

            InputXTerminal.Hotspot = _inputXTerminalHotspot;
            OutputYTerminal.Hotspot = _outputYTerminalHotspot;
            OutputOperationOverflowTerminal.Hotspot = _outputOperationOverflowTerminalHotspot;
        }

        protected override void SetListViewGeometry()
        {
            NationalInstruments.Fpga.SourceModel.LinearAlgebraUtilities.ArrangeListViewLinearAlgebra(this);
        }

        #endregion Visual Support

        #region ConfigurableTerminalNode Support

        /// <summary>
        /// Capabilities are offered only for an output whose element type is numeric. They are
        /// computed from FullElementType, which comes from the input and conjugation, not from the
        /// output's own type. Inputs and non-numeric outputs get None.
        /// </summary>
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            if (terminal.Direction == Direction.Output && NationalInstruments.Fpga.Dfir.LinearAlgebraUtilities.GetElementType(terminal.DataType).IsNumeric())
            {
                return DspdLinearAlgebraUtilities.GetLinearAlgebraNodeConfigurableTerminalCapabilities(FullElementType);
            }
            else
            {
                return ConfigurableTerminalCapabilities.None;
            }
        }

        #endregion ConfigurableTerminalNode Support

        #region IMatrixTransposeConfig Members

        /// <summary>
        /// An array input is unwrapped to its element type, which is then passed to the transpose
        /// full-type rule together with IsConjugation.
        /// </summary>
        public ValriTor FullElementType
        {
            get
            {
                return NationalInstruments.Fpga.Dfir.LinearAlgebraUtilities.GetMatrixTransposeFullType(
                    NationalInstruments.Fpga.Dfir.LinearAlgebraUtilities.GetElementType(InputXTerminal.DataType), IsConjugation);
            }
        }

        /// <summary>
        /// The output's type options depend on x alone.
        /// </summary>
        public override IEnumerable<Terminal> RelatedInputTerminals(IConfigurableTerminal terminal)
        {
            yield return InputXTerminal;
        }

        #endregion

        #region IMultipleRateNode

        /// <summary>
        /// Matches on the terminal's identifier string, so x and y go to their computed counts and
        /// any other terminal, including overflow, gets 1.
        /// </summary>
        public uint TokenCountForTerminal(NodeTerminal nodeTerminal)
        {
            switch (nodeTerminal.TerminalIdentifier)
            {
                case (InputXTerminalId):
                    return TokenCountX;
                case (OutputYTerminalId):
                    return TokenCountY;
                default:
                    return 1;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Set in the constructor and read by Components, geometry, FullElementType and the token
        /// counts.
        /// </summary>
        public Terminal InputXTerminal { set; get; }

        public ConfigurableTerminal OutputYTerminal
        {
            set { _outputYTerminal = value; }
            get { return _outputYTerminal; }
        }

        public Terminal OutputOperationOverflowTerminal { set; get; }

        #endregion

        #region IDspNodeDfirGenerator

        /// <summary>
        /// MatrixTransposeNode.Create builds the node from this model and its owning diagram. The
        /// actor attributes are then set using ElementName plus Identifier as the name.
        /// </summary>
        public NationalInstruments.Dfir.Node CreateDfir(NationalInstruments.Dfir.Diagram owningDiagram)
        {
            MatrixTransposeNode newMatrixMultiply;

            // Create actor instance node
            newMatrixMultiply = MatrixTransposeNode.Create(this, owningDiagram);

            // Set actor attributes
            DspDiagramDfirUtilities.InitializeActorAttributes(newMatrixMultiply,
                ElementName + Identifier);

            return newMatrixMultiply;
        }

        #endregion IDspNodeDfirGenerator

        /// <summary>
        /// A count already calculated by the diagram model wins. Otherwise a vector input carries
        /// one row or column per token: for 3 rows, 4 columns and HorizontalInput that is 3 tokens.
        /// A scalar input carries every element, which is 12 tokens.
        /// </summary>
        private uint TokenCountX
        {
            get
            {
                var inputXTerminal = InputXTerminal as NodeTerminal;
                if (DspDiagramModel != null && inputXTerminal != null && 
                                DspDiagramModel.HasCalculatedTokenCount(inputXTerminal))
                {
                    return DspDiagramModel.GetDisplayTokenCount(inputXTerminal);
                }

                bool isVector = InputXTerminal.DataType.IsArray();

                if (isVector)
                {
                    return InputPattern == LinearAlgebraMatrixTransposeConstants.InputPatternType.HorizontalInput ? RowSize : ColumnSize;
                }

                return RowSize * ColumnSize;
            }
        }

        /// <summary>
        /// Mirrors TokenCountX with the sizes swapped for vectors, so the 3 by 4 horizontal example
        /// gives 4 tokens per output vector, and 12 for scalar output. If the output is not a
        /// NodeTerminal, the cast gives null and the model lookup is skipped.
        /// </summary>
        private uint TokenCountY
        {
            get
            {
                var nodeOutputTerminal = OutputYTerminal as NodeTerminal;
                if (DspDiagramModel != null && nodeOutputTerminal != null && 
                                DspDiagramModel.HasCalculatedTokenCount(nodeOutputTerminal))
                {
                    return DspDiagramModel.GetDisplayTokenCount(nodeOutputTerminal);
                }

                bool isVector = OutputYTerminal.DataType.IsArray();
                if (isVector)
                {
                    return InputPattern == LinearAlgebraMatrixTransposeConstants.InputPatternType.HorizontalInput ? ColumnSize : RowSize;
                }
                return RowSize * ColumnSize;
            }
        }
    }
}
