/*
 * Models a dot-product node in a multirate dataflow diagram, with two vector inputs X and Y, a
 * product output and an overflow flag, all configured from an IDotProductConfig. Type propagation
 * first settles whether each input is scalar or array. It then runs UpdateInternalStateValue to
 * derive FullProductType and the pipeline stage split, picks the output type from those results,
 * and finally sets token counts. Because of that order, UpdateInternalStateValue must run before
 * the fixed-point output type is computed. Later passes replace the node: FPGATransformAsync
 * builds a handshaking sub-diagram around a LinearAlgebraDotProductNode, and
 * BehavioralSimulationTransformAsync rewires the node into a multiply-and-sum for floating point
 * or into an inlined fixed-point template, then removes it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.Fpga;
using NationalInstruments.Fpga.CommonModel;
using NationalInstruments.Fpga.Compiler;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;
using NationalInstruments.Restricted.Fpga.Compiler.Simulation;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.Interfaces;

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.Dfir
{
   /// <summary>
   /// Class to create the Node when an instance of IDotProductConfig is provided.
   /// </summary>
   public class DotProductNode : NodeExtension,
      IElementsPerTokenNode,
      IAsyncDspNodeDfirTransform,
      IDeferredSDFActorMOC,
      IAnalysisOverrides,
      IFixedPointOperationInformation
   {
      /// <summary>
      /// Word-length limit in bits, used in two places. UpdateInternalStateValue passes it to the
      /// high-resolution check. Fixed-point simulation takes the high-resolution dot-product VI
      /// only when FullProductType is wider than this value, so a 70-bit full type goes
      /// high-resolution while exactly 64 bits stays on the behavioral template.
      /// </summary>
      private const short MaxWordLength = 64;
      /// <summary>
      /// User-visible terminal names looked up on the inlined simulation templates.
      /// GetTerminalByUserVisibleName has to find a terminal under exactly these strings, which is
      /// why they are marked as not localized.
      /// </summary>
      private static readonly string _inputNameXr = LocalizationHelpers.NotLocalized("xr");
      private static readonly string _inputNameXi = LocalizationHelpers.NotLocalized("xi");
      private static readonly string _inputNameYr = LocalizationHelpers.NotLocalized("yr");
      private static readonly string _inputNameYi = LocalizationHelpers.NotLocalized("yi");
      private static readonly string _inputNameSimConfigArray = LocalizationHelpers.NotLocalized("SimConfigArray");
      private static readonly string _inputNameFullType = LocalizationHelpers.NotLocalized("full type");
      private static readonly string _inputNameRsltType = LocalizationHelpers.NotLocalized("rslt type");
      /// <summary>
      /// Names of the behavioral template's real product, imaginary product and overflow outputs,
      /// used when this node's output terminals are replaced during simulation.
      /// </summary>
      private static readonly string _outputNamePr = LocalizationHelpers.NotLocalized("pr");
      private static readonly string _outputNamePi = LocalizationHelpers.NotLocalized("pi");
      private static readonly string _outputNameOverflow = LocalizationHelpers.NotLocalized("overflow");
      #region CTor
      /// <summary>
      /// Initializes a constant vector size LinearAlgebraDotProductNode.
      /// </summary>
      protected DotProductNode(IDotProductConfig dotProductConfig, Diagram parentDiagram)
         : base(parentDiagram)
      {
         // Enables the node on the DSP analysis layer in addition to whatever layers the base
         // class supports.
         AddSupportForLayer(DefinedLayers.DspAnalysis);
         // Creates two inputs and two outputs. The terminal properties below depend on this order,
         // reading X, Y, the product and the overflow flag at indices 0 to 3.
         AllocateAllTerminals(2, 2);

         //Copy type info
         XTerminal.DataType = dotProductConfig.InputXTerminal.DataType;
         YTerminal.DataType = dotProductConfig.InputYTerminal.DataType;
         DotProductTerminal.DataType = dotProductConfig.OutputDotProductTerminal.DataType;
         // The overflow output is Boolean regardless of the configured input and output types.
         OperationOverflowTerminal.DataType = PFTypes.Boolean;

         //Initialize parameters
         VectorSize = dotProductConfig.VectorSize;
         PipelineStages = dotProductConfig.PipelineStages;
         ConjugateX = dotProductConfig.ConjugateX;
         ConjugateY = dotProductConfig.ConjugateY;
         ResourceOption = dotProductConfig.ResourceOption;

         // Has to follow the assignments above, because it reads the element types of X and Y
         // together with ConjugateX, ConjugateY, VectorSize and PipelineStages to derive
         // FullProductType and the stage split.
         UpdateInternalStateValue();
      }

      /// <summary>
      /// CopyTo constructor.
      /// </summary>
      // ReSharper disable once MemberCanBeProtected.Global
      protected DotProductNode(Diagram parentDiagram, DotProductNode nodeToCopy, NodeCopyInfo copyInfo)
         : base(parentDiagram, nodeToCopy, copyInfo)
      {
         // Copies the five user configuration values from the source node.
         VectorSize = nodeToCopy.VectorSize;
         PipelineStages = nodeToCopy.PipelineStages;
         ConjugateX = nodeToCopy.ConjugateX;
         ConjugateY = nodeToCopy.ConjugateY;
         ResourceOption = nodeToCopy.ResourceOption;
      }

      /// <summary>
      /// Initializes a constant vector size LinearAlgebraDotProductNode.
      /// </summary>
      /// <param name="config">Config data needed to create the IDotProductConfig</param>
      /// <param name="parentDiagram">Diagram in which to create the new primitive</param>
      public static DotProductNode Create(IDotProductConfig config, Diagram parentDiagram)
      {
         // Public entry point for the protected constructor.
         return new DotProductNode(config, parentDiagram);
      }
      #endregion

      #region External properties

      /// <summary>
      ///  Size of the one-dimensional input arrays, which can be a positive integer.
      /// </summary>
      public uint VectorSize { get; private set; }

      /// <summary>
      /// The number of primitive pipeline registers to add to the algorithm
      /// between the multiplier and the adder. The valid range for this value is
      /// between [0, log2(VectorSize)]
      /// </summary>
      public uint PipelineStages { get; private set; }

      /// <summary>
      /// The number of primitive resource usages that specifies whether this Express
      /// VI uses embedded memories or LUTs for its internal data buffer
      /// </summary>
      public LinearAlgebraDotProductConstants.ResourceOptionType ResourceOption { get; private set; }

      /// <summary>
      /// If X is a complex data type, 
      ///  TRUE—Conjugates X, or negates the imaginary part X. 
      ///  FALSE—Multiplies X as a complex data type without conjugate. 
      /// </summary>
      public bool ConjugateX { get; private set; }

      /// <summary>
      /// If Y is a complex data type, 
      ///  TRUE—Conjugates Y, or negates the imaginary part Y. 
      ///  FALSE—Multiplies Y as a complex data type without conjugate. 
      /// </summary>
      public bool ConjugateY { get; private set; }

      /// <summary>
      /// The result type of (X *.* Conjugate(Y))
      /// </summary>
      public ValriTor FullProductType { get; private set; }
      /// <summary>
      /// Result of the DSP48 check made in UpdateInternalStateValue for fixed-point inputs; it is
      /// false whenever either input element is floating point. It also feeds
      /// CalculatePipelineStages and the stage mapping.
      /// </summary>
      public bool IsFitInDSP48 { get; private set; }
      /// <summary>
      /// Set by the high-resolution check, which uses the element types, VectorSize and
      /// MaxWordLength. When it is true, the fixed-point simulation template is given no full-type
      /// constant.
      /// </summary>
      public bool IsHighResolution { get; private set; }
      /// <summary>
      /// Pipeline split produced by UpdateInternalStateValue. For floating point each of the three
      /// stage counts is 1; otherwise they are mapped from PipelineStages and IsFitInDSP48.
      /// </summary>
      public uint InputStages { get; private set; }
      public uint MultiplyStages { get; private set; }
      public uint AddSubStages { get; private set; }
      /// <summary>
      /// Set during type propagation. It is false for floating point; otherwise it is computed from
      /// FullProductType, the output type and the output quantization mode.
      /// </summary>
      public bool OverflowPossible { get; private set; }
      /// <summary>
      /// Set during type propagation. It is false for floating point; otherwise
      /// LinearAlgebraUtilities.RoundingNeeded computes it from FullProductType and the output
      /// type.
      /// </summary>
      public bool RoundingNeeded { get; private set; }
      #endregion

      #region Other properties

      /// <summary>
      /// DotProduct's X input terminal.
      /// </summary>
      public Terminal XTerminal
      {
         get
         {
            // Index 0 is the first of the two inputs allocated in the constructor.
            return Terminals[0];
         }
      }

      /// <summary>
      /// DotProduct's Y input terminal.
      /// </summary>
      public Terminal YTerminal
      {
         get
         {
            return Terminals[1];
         }
      }

      /// <summary>
      /// DotProduct's output terminal.
      /// </summary>
      public Terminal DotProductTerminal
      {
         get
         {
            // Index 2 is the first output. Its type starts from the configuration and is
            // recomputed during type propagation.
            return Terminals[2];
         }
      }

      /// <summary>
      /// DotProduct's Operation overflow terminal.
      /// </summary>
      public Terminal OperationOverflowTerminal
      {
         get
         {
            // Index 3 is the second output and is typed Boolean.
            return Terminals[3];
         }
      }
      #endregion

      #region Clone
      /// <inheritdoc />
      protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
         // Uses the copy constructor so that the five configuration values travel with the copy.
         return new DotProductNode((Diagram)newParentNode, this, copyInfo);
      }
      #endregion

      /// <summary>
      /// Writes one token count onto both inputs, both through the terminal helper and into the
      /// compile info's calculated token counts, so the two records match. Example with VectorSize
      /// 8: if both inputs are arrays, each consumes 1 token carrying 8 elements; if either input
      /// is scalar, both consume 8 tokens.
      /// </summary>
      private void SetTokenCounts()
      {
         uint xInTokenCount;
         // The following boolean logic is derived via truth table:
         // IsXArray | IsYArray  => XInTokenCount
         // --------------------------------
         // 1          1          => 1
         // 1          0          => VectorSize
         // 0          1          => VectorSize
         // 0          0          => VectorSize
         if (XTerminal.DataType.IsArray() && YTerminal.DataType.IsArray())
            xInTokenCount = 1;
         else
            xInTokenCount = VectorSize;

         // Y gets the same count as X, because the table depends only on the pair of shapes, so
         // the two inputs always advance together.
         DspDiagramDfirUtilities.SetTokenCount(XTerminal, xInTokenCount);
         DspDiagramDfirUtilities.SetTokenCount(YTerminal, xInTokenCount);
         // Also stores the counts, keyed by terminal, in the compile info attached to this node's
         // DFIR root.
         DspDiagramCompileInfo compileInfo = DspDiagramCompileInfoAttributeHelper.GetCompileInfo(((DfirElement)this).DfirRoot);
         compileInfo.CalculatedTokenCounts[XTerminal] = StaticTokenCount.Create(xInTokenCount);
         compileInfo.CalculatedTokenCounts[YTerminal] = StaticTokenCount.Create(xInTokenCount);
      }

      /// <summary>
      /// Builds the node's synchronous-dataflow model. Latency comes from the input and output
      /// types, vector size, pipeline stages, conjugation flags, and the output's quantization and
      /// overflow modes. xCount is chosen by the same truth table as SetTokenCounts and is passed
      /// alongside the latency.
      /// </summary>
      public ISDFActorMOC CalculateActorMOC(DeviceCharacteristics device, CompileCancellationToken cancellationToken)
      {
         // Repeats the SetTokenCounts decision so that the actor model and the token counts agree.
         var xCount = 0;
         // The following boolean logic is derived via truth table:
         // IsXArray | IsYArray  => XCount
         // --------------------------------
         // 1          1          => 1
         // 1          0          => VectorSize
         // 0          1          => VectorSize
         // 0          0          => VectorSize
         if (XTerminal.DataType.IsArray() && YTerminal.DataType.IsArray())
            xCount = 1;
         else // if the above array status is "some/none" then assign the vector size.
            xCount = (int)VectorSize;

         // Without an override on the output terminal, the defaults Truncate and Wrap are used for
         // the latency calculation.
         QuantizationMode quantizationMode = DotProductTerminal.IsOverridden() ? DotProductTerminal.GetQuantizationMode() : QuantizationMode.Truncate;
         OverflowMode overflowMode = DotProductTerminal.IsOverridden() ? DotProductTerminal.GetOverflowMode() : OverflowMode.Wrap;

         // GetDotProductLatency reads the current terminal types, so the result reflects whatever
         // type propagation left on them.
         ISDFActorMOC actorMOC = new SDFActorMOC(DspdLinearAlgebraUtilities.GetDotProductLatency(XTerminal.DataType, YTerminal.DataType,
                                                                                                 DotProductTerminal.DataType,
                                                                                                 VectorSize, PipelineStages,
                                                                                                 ConjugateX, ConjugateY,
                                                                                                 quantizationMode, overflowMode), xCount);
         return actorMOC;

      }

      /// <summary>
      /// Returns the number of elements for a specific input or output terminal.
      /// </summary>
      /// <returns>Terminal multirate property. 1 or VectorSize.</returns>
      public uint GetElementsPerTokenForTerminal(Terminal terminal)
      {
         // Only an array-typed input carries VectorSize elements per token. A scalar input, the
         // product output and the overflow output each carry 1. With VectorSize 4 and X an array,
         // X reports 4 and a scalar Y reports 1.
         if (terminal == XTerminal && XTerminal.DataType.IsArray())
         {
            return VectorSize;
         }
         else if (terminal == YTerminal && YTerminal.DataType.IsArray())
         {
            return VectorSize;
         }
         else
         {
            return 1;
         }
      }

      /// <summary>
      /// Perform type propagation of the LinearAlgebraDotProductNode
      /// </summary>
      /// <param name="node">Express node to propagation.</param>
      /// <param name="typePropagationAccessor">Type propagation accessor.</param>
      /// <param name="cancellationToken">Compile cancellation token.</param>
      public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
      {
         // The X and Y terminals must be connected
         SemanticAnalysisTools.TestRequiredTerminalConnected(XTerminal);
         // Both inputs are required, and each is tested for a connection before its type is
         // pulled.
         SemanticAnalysisTools.TestRequiredTerminalConnected(YTerminal);

         // Pulls each input's type through the accessor. The returned flags decide which side
         // drives the shape inference below; X's flag is checked first, so Y's flag matters only
         // when X's is false.
         bool isXFpScalarOrArray = DspdLinearAlgebraUtilities.PullRequiredFixedOrFloatingPointInputType(XTerminal, typePropagationAccessor);
         bool isYFpScalarOrArray = DspdLinearAlgebraUtilities.PullRequiredFixedOrFloatingPointInputType(YTerminal, typePropagationAccessor);
         // Shapes are read after pulling, so they reflect the types just propagated.
         bool xIsArray = XTerminal.DataType.IsArray();
         bool yIsArray = YTerminal.DataType.IsArray();

         // When X's flag is set, X keeps its shape and Y is adjusted. A scalar Y next to an array
         // X becomes an array, and an array Y next to a scalar X becomes its element type. When
         // both sides already share a shape, nothing changes.
         if (isXFpScalarOrArray) // scalar to infer from a fp scalar or array
         {
            if (xIsArray && !yIsArray) // X is fixed-length array, Y is scalar: could be a row vector with n-element or a array with 1-by-n in MPL (row-based). Make Y as an array.
            {
               YTerminal.DataType = YTerminal.DataType.MakeArray();
            }
            else if (!xIsArray & yIsArray)// X is a scalar, Y is fixed-length 1D-array: the type of x should be an element type of array, Same as the code above.
            {
               YTerminal.DataType = YTerminal.DataType.GetElementType();
            }
         }
         else if (isYFpScalarOrArray) // scalar to infer
         {
            // Reached only when X's flag is false and Y's is true, and here X is adjusted instead.
            // An array X next to a scalar Y becomes its element type, and a scalar X next to an
            // array Y becomes an array.
            if (xIsArray && !yIsArray) //x is vector and y is scalar, infer x's element type 
            {
               XTerminal.DataType = XTerminal.DataType.GetElementType();
            }
            else if (!xIsArray && yIsArray)// y is vctor and x is scalar, infer x to a 1-by-n array.
            {
               XTerminal.DataType = XTerminal.DataType.MakeArray();
            }
         }
         // Once the shapes are settled, both inputs are passed to ConfigureFixedSizeArrayInputType
         // with VectorSize. This happens before UpdateInternalStateValue reads their element
         // types.
         LinearAlgebraUtilities.ConfigureFixedSizeArrayInputType(XTerminal, VectorSize);
         LinearAlgebraUtilities.ConfigureFixedSizeArrayInputType(YTerminal, VectorSize);

         // Must run here: after the input types are final, and before the fixed-point branch
         // below, which reads FullProductType for its default output limits, its output formula
         // and the overflow and rounding checks.
         UpdateInternalStateValue();

         // A temporary multiply primitive supplies X, Y and product terminals for the binary
         // type-propagation helper. It is removed from the graph once the output type is known.
         MultiplyPrimitive multiply = MultiplyPrimitive.Create(node.ParentDiagram);
         //Get the element of x and y, no need to consider complex conjugate as the changes of output data type.
         ValriTor elementTypeX = LinearAlgebraUtilities.GetElementType(XTerminal.DataType);
         ValriTor elementTypeY = LinearAlgebraUtilities.GetElementType(YTerminal.DataType);
         // The multiply is typed with the element types, so the helper derives a scalar product
         // type even when the inputs are arrays.
         multiply.XTerminal.DataType = elementTypeX;
         multiply.YTerminal.DataType = elementTypeY;
         // A floating-point element on either side sends the node down the floating-point path,
         // even if the other side is fixed point.
         if (elementTypeX.IsFloatingPoint() || elementTypeY.IsFloatingPoint())
         {
            //Floating-Point Calculation                     
            DotProductTerminal.ClearOverride(); //we may overwritten the override settings to preserve a consistent operational result.
            // Derives the output type from the two element types using the real and complex
            // multiply formulas and the multiply's default output limits. The override on the
            // output was cleared just before, so it plays no part on this path.
            DotProductTerminal.DataType = BinaryTypePropagation.CorrectInputsCalculateOutput(typePropagationAccessor,
                                                                                                multiply.XTerminal, elementTypeX,
                                                                                                multiply.YTerminal, elementTypeY,
                                                                                                new BinaryTypesStrategy(
                                                                                                   BinaryTypePropagation.AttachFixedPointVerifier(BinaryTypePropagation.BinaryNumericArrayClusterTypeVerifier,
                                                                                                      NationalInstruments.DataTypes.FixedPointOutputFormula.RealMultiplyFormula,
                                                                                                      NationalInstruments.DataTypes.FixedPointOutputFormula.ComplexMultiplyFormulaNoInternalWordLengthLimit), // Selected verifier
                                                                                                   BinaryTypePropagation.BasicNumericTypeMergerCustomizedForFixedPoint(node.GetFixedPointParameters(), DotProductTerminal.GetDesiredOutputLimits(),
                                                                                                      node.GetFixedPointParameters().DefaultOutputLimitsForMultiply,
                                                                                                      DotProductTerminal.GetDesiredTypeOrUnset(),
                                                                                                      NationalInstruments.DataTypes.FixedPointOutputFormula.RealMultiplyFormula,
                                                                                                      NationalInstruments.DataTypes.FixedPointOutputFormula.ComplexMultiplyFormulaNoInternalWordLengthLimit)),
                                                                                                 multiply.XTimesYTerminal
                                                                                                );
            // The value UpdateInternalStateValue set for floating point, which is X's element
            // type, is replaced here by the propagated output type.
            FullProductType = DotProductTerminal.DataType;  //For floating point, result type is same to FullProduct type. It was set in the function above.
            // Floating-point results are reported as unable to overflow and as needing no
            // rounding.
            OverflowPossible = false;
            RoundingNeeded = false;
         }
         else
         {
            //Fixed-Point Calculation
            DotProductTerminal.DataType = BinaryTypePropagation.CorrectInputsCalculateOutput(typePropagationAccessor,
                                                                                               multiply.XTerminal, elementTypeX,
                                                                                               multiply.YTerminal, elementTypeY,
                                                                                               new BinaryTypesStrategy(
                                                                                                  BinaryTypePropagation.BinaryNumericScalarTypeVerifier,
                                                                                                  BinaryTypePropagation.BasicNumericTypeMergerCustomizedForFixedPoint(node.GetFixedPointParameters(),
                                                                                                     DotProductTerminal.GetDesiredOutputLimits(),
                                                                                                     LinearAlgebraUtilities.GetDefaultFixedPointOutputLimits(FullProductType),
                                                                                                     DotProductTerminal.GetDesiredTypeOrUnset(),
                                                                                                     LinearAlgebraUtilities.GetFixedPointOutputFormula(FullProductType))),
                                                                                               multiply.XTimesYTerminal
                                                                                            );
            // Since scalar multiply only supports real fxp, the result type check here should only deal with real type.
            QuantizationMode outQuantization = DotProductTerminal.IsOverridden() ? DotProductTerminal.GetQuantizationMode() : QuantizationMode.Truncate;
            // The fixed-point output type above is chosen with default limits and an output
            // formula derived from FullProductType, not with the multiply defaults used for
            // floating point. The quantization mode is the output's own only when overridden,
            // otherwise Truncate, which matches the default in CalculateActorMOC. OverflowPossible
            // and RoundingNeeded then compare FullProductType with the chosen output type.
            OverflowPossible = LinearAlgebraUtilities.OverflowPossible(FullProductType, DotProductTerminal.DataType, outQuantization);
            RoundingNeeded = LinearAlgebraUtilities.RoundingNeeded(FullProductType, DotProductTerminal.DataType);
         }

         //Set contextual elements per token
         SetTokenCounts();

         // Discards the temporary multiply and its wires; the output type has already been copied
         // onto DotProductTerminal.
         multiply.RemoveFromGraphWithUnwire();

         // All the work is synchronous, so a completed task is returned.
         return AsyncHelpers.CompletedTask;
      }

      /// <summary>
      /// Update the DotProduct internal state value, according to current input data type.
      /// </summary>
      private void UpdateInternalStateValue()
      {
         //Get Input types
         ValriTor elementTypeX = XTerminal.DataType.GetElementDataType();
         ValriTor elementTypeY = YTerminal.DataType.GetElementDataType();

         // A floating-point element on either side selects fixed values: X's element type as a
         // provisional full type, no DSP48 fit, no high-resolution mode, and one stage each for
         // input, multiply and add/subtract.
         if (elementTypeX.IsFloatingPoint() || elementTypeY.IsFloatingPoint())
         {
            FullProductType = elementTypeX;
            IsFitInDSP48 = false;
            IsHighResolution = false;
            InputStages = 1;
            // Floating-Point multiply and Dot product are implemented with DSP hardware
            MultiplyStages = 1;
            AddSubStages = 1;
         }
         else
         {
            //Calculate FullProduct type based on X, Y and Conjugate X, Conjugate Y 
            FullProductType = DspdLinearAlgebraUtilities.GetDotProductFullType(elementTypeX, elementTypeY, ConjugateX, ConjugateY, VectorSize);

            //Judge if it fits in DSP48
            IsFitInDSP48 = LinearAlgebraUtilities.ProductFitInDsp48(elementTypeX, elementTypeY, FullProductType);

            //Judge if it use high resolution implementation
            IsHighResolution = LinearAlgebraUtilities.HighResolutionJudgeDotProduct(elementTypeX, elementTypeY, VectorSize, MaxWordLength);
            // PipelineStages goes through CalculatePipelineStages with the DSP48 result and the
            // literals 3 and 6. The returned count is split into input, multiply and add/subtract
            // stages, which are copied into the properties below.
            LinearAlgebraUtilities.MapInputStagesMultiplyStagesAddSubStages(LinearAlgebraUtilities.CalculatePipelineStages(PipelineStages, IsFitInDSP48, 3, 6),
                                                                            IsFitInDSP48,
                                                                            out var inputStages,
                                                                            out var multiplyStages,
                                                                            out var addSubStages);
            InputStages = inputStages;
            MultiplyStages = multiplyStages;
            AddSubStages = addSubStages;
         }
      }

      /// <summary>
      /// Builds a separate sub-DFIR that wraps a LinearAlgebraDotProductNode in a handshaking
      /// interface. Each input gets data, valid and ready items; the product and the overflow flag
      /// each get data and valid items. The sub-diagram is shared-clone reentrant, and this node's
      /// own terminals are not rewired here.
      /// </summary>
      public Task<DfirRoot> FPGATransformAsync(DspDiagramCompileInfo compileInfo)
      {
         DfirRoot subDfirRoot = DSPDHelpers.CreateSubDfirRoot("DotProductTemplate.vi"/* NOT LOCALIZABLE */, ParentDiagram);
         subDfirRoot.Reentrancy = Reentrancy.SharedClone;
         Diagram innerDiagram = subDfirRoot.BlockDiagram;

         // Creates controls and indicators for LabVIEW FPGA DotProduct interface
         DataItem xData = subDfirRoot.CreateDataItem(CycleAccurateHelpers.DataInLabel(0), XTerminal.DataType);
         // Each input's handshake items are labelled by port index 0 or 1 through the
         // CycleAccurateHelpers label functions. The data item takes the node terminal's type, and
         // the valid and ready items are Boolean.
         DataItem xValid = subDfirRoot.CreateDataItem(CycleAccurateHelpers.DataInValidLabel(0), PFTypes.Boolean, false);
         DataItem xReady = subDfirRoot.CreateDataItem(CycleAccurateHelpers.ReadyForInputLabel(0), PFTypes.Boolean, true);

         DataItem yData = subDfirRoot.CreateDataItem(CycleAccurateHelpers.DataInLabel(1), YTerminal.DataType);
         DataItem yValid = subDfirRoot.CreateDataItem(CycleAccurateHelpers.DataInValidLabel(1), PFTypes.Boolean, false);
         DataItem yReady = subDfirRoot.CreateDataItem(CycleAccurateHelpers.ReadyForInputLabel(1), PFTypes.Boolean, true);

         // The product's data item takes the output terminal's current type, so this transform
         // relies on the type settled during propagation.
         DataItem dotProductData = subDfirRoot.CreateDataItem(CycleAccurateHelpers.DataOutLabel(0), DotProductTerminal.DataType);

         DataItem dotProductValid = subDfirRoot.CreateDataItem(CycleAccurateHelpers.DataOutValidLabel(0), PFTypes.Boolean, false);

         // The overflow flag uses output port index 1 and has its own valid item.
         DataItem overflow = subDfirRoot.CreateDataItem(CycleAccurateHelpers.DataOutLabel(1), PFTypes.Boolean, false);
         DataItem overflowValid = subDfirRoot.CreateDataItem(CycleAccurateHelpers.DataOutValidLabel(1), PFTypes.Boolean, false);

         // Source accessors bring the input items into the inner diagram, and sink accessors carry
         // the inner results and ready flags out, matching each item's role in the interface.
         DataAccessor xDataAccessor = DataAccessor.Create(innerDiagram, xData, Direction.Source);
         DataAccessor xValidAccessor = DataAccessor.Create(innerDiagram, xValid, Direction.Source);
         DataAccessor xReadyAccessor = DataAccessor.Create(innerDiagram, xReady, Direction.Sink);

         DataAccessor yDataAccessor = DataAccessor.Create(innerDiagram, yData, Direction.Source);
         DataAccessor yValidAccessor = DataAccessor.Create(innerDiagram, yValid, Direction.Source);
         DataAccessor yReadyAccessor = DataAccessor.Create(innerDiagram, yReady, Direction.Sink);

         DataAccessor dotProductAccessor = DataAccessor.Create(innerDiagram, dotProductData, Direction.Sink);
         DataAccessor dotProductValidAccessor = DataAccessor.Create(innerDiagram, dotProductValid, Direction.Sink);

         DataAccessor overflowAccessor = DataAccessor.Create(innerDiagram, overflow, Direction.Sink);
         DataAccessor overflowValidAccessor = DataAccessor.Create(innerDiagram, overflowValid, Direction.Sink);

         // The other constructor arguments come straight from this node's configuration; the last
         // one is passed as false.
         LinearAlgebraDotProductNode linearAlgebraDotProduct =
            new LinearAlgebraDotProductNode(subDfirRoot.BlockDiagram, VectorSize, PipelineStages, ResourceOption, ConjugateX, ConjugateY, false);

         // Copies the types onto the inner node, and also the output's override attributes, so the
         // FPGA node uses the same quantization and overflow settings as this node.
         linearAlgebraDotProduct.X.DataType = XTerminal.DataType;
         linearAlgebraDotProduct.Y.DataType = YTerminal.DataType;
         linearAlgebraDotProduct.DotProduct.DataType = DotProductTerminal.DataType;
         OverrideAttributes.CopyAttributes(DotProductTerminal, linearAlgebraDotProduct.DotProduct);

         // The inner node sees valid input only when both the X valid flag and the Y valid flag
         // are true, since the two are ANDed.
         AndPrimitive and = AndPrimitive.Create(innerDiagram);

         WiringHelpers.WireTogether(and.XTerminal, xValidAccessor.Terminal);
         WiringHelpers.WireTogether(and.YTerminal, yValidAccessor.Terminal);

         WiringHelpers.WireTogether(linearAlgebraDotProduct.X, xDataAccessor.Terminal);
         WiringHelpers.WireTogether(linearAlgebraDotProduct.Y, yDataAccessor.Terminal);
         WiringHelpers.WireTogether(linearAlgebraDotProduct.InputValid, and.IsXAndYTerminal);
         // ReadyForOutput is tied to a true constant, so the inner node is always told its output
         // can be accepted.
         WiringHelpers.WireTogether(linearAlgebraDotProduct.ReadyForOutput, Constant.Create(innerDiagram, true).OutputTerminal);

         WiringHelpers.WireTogether(linearAlgebraDotProduct.DotProduct, dotProductAccessor.Terminal);
         WiringHelpers.WireTogether(linearAlgebraDotProduct.OperationOverflow, overflowAccessor.Terminal);
         // A single OutputValid drives both valid indicators, so the product and the overflow flag
         // are reported valid together.
         WiringHelpers.WireTogether(linearAlgebraDotProduct.OutputValid, dotProductValidAccessor.Terminal);
         WiringHelpers.WireTogether(linearAlgebraDotProduct.OutputValid, overflowValidAccessor.Terminal);

         // ReadyForInput fans out to both ready indicators, so X and Y are always offered the same
         // ready state.
         WiringHelpers.WireTogether(linearAlgebraDotProduct.ReadyForInput, xReadyAccessor.Terminal);
         WiringHelpers.WireTogether(linearAlgebraDotProduct.ReadyForInput, yReadyAccessor.Terminal);

         return Task.FromResult(subDfirRoot);
      }

      /// <summary>
      /// Rewrites the diagram for behavioral simulation and removes this node. Scalar inputs are
      /// first wrapped into one-element arrays. A fixed-point output then takes the template-based
      /// path; any other output becomes conjugate, multiply and sum-of-elements primitives with a
      /// constant false overflow.
      /// </summary>
      public async Task BehavioralSimulationTransformAsync(DfirRoot dfirRoot, DspDiagramCompileInfo compileInfo)
      {
         // The configuration and the output type are captured before the rewiring below changes
         // the diagram around this node.
         bool conjugateX = ConjugateX;
         bool conjugateY = ConjugateY;
         ValriTor outProductDataType = DotProductTerminal.DataType;
         // Runs before either path, so both paths see array-typed inputs; a scalar source becomes
         // a one-element array.
         InjectBuildArrayIfScalar(XTerminal);
         InjectBuildArrayIfScalar(YTerminal);
         if (outProductDataType.IsAnyFixedPoint())
         {
            await BehavioralSimulationFixedPointTransformAsync(this, compileInfo);
         }
         else
         {
            // xInput and yInput track the terminal the multiply must read from. They start as this
            // node's own inputs and move to a conjugate output when conjugation applies.
            Terminal xInput = XTerminal;
            Terminal yInput = YTerminal;
            ValriTor xElementDataType = xInput.DataType.GetElementDataType();
            ValriTor yElementDataType = yInput.DataType.GetElementDataType();
            // Default connection when there is no conjugate in front: the existing input wire is
            // moved from this node onto the multiply's terminal.
            ConnectInputsDelegate connectToXInput = (dfirRoot1, existingTerminal, newTerminal) =>
               {
                  BehavioralSimulationUtilities.ReplaceInputTerminal(existingTerminal, newTerminal);
               };
            // Conjugation is inserted only for a complex element type; for a real X the flag has
            // no effect. Once the original wire has been moved onto the conjugate's input, the
            // multiply must be connected directly from the conjugate's output, which is why the
            // delegate is swapped.
            if (conjugateX && xElementDataType.IsComplex())
            {
               ComplexConjugatePrimitive complexConjugateOfX = BehavioralSimulationUtilities.CreateNode<ComplexConjugatePrimitive>(ParentDiagram, this);
               BehavioralSimulationUtilities.ReplaceInputTerminal(xInput, complexConjugateOfX.XPlusIyTerminal);
               xInput = complexConjugateOfX.XMinusIyTerminal;
               connectToXInput = (dfirRoot1, sourceTerminal, sinkTerminal) =>
                  {
                     BehavioralSimulationUtilities.ConnectTerminals(sourceTerminal, sinkTerminal);
                  };
            }
            // Same default as for X: Y's existing wire is moved onto the multiply.
            ConnectInputsDelegate connectToYInput = (dfirRoot1, existingTerminal, newTerminal) =>
               {
                  BehavioralSimulationUtilities.ReplaceInputTerminal(existingTerminal, newTerminal);
               };
            // Mirrors the X case for Y.
            if (conjugateY && yElementDataType.IsComplex())
            {
               ComplexConjugatePrimitive complexConjugateOfY = BehavioralSimulationUtilities.CreateNode<ComplexConjugatePrimitive>(ParentDiagram, this);
               BehavioralSimulationUtilities.ReplaceInputTerminal(yInput, complexConjugateOfY.XPlusIyTerminal);
               yInput = complexConjugateOfY.XMinusIyTerminal;
               connectToYInput = (dfirRoot1, sourceTerminal, sinkTerminal) =>
                  {
                     BehavioralSimulationUtilities.ConnectTerminals(sourceTerminal, sinkTerminal);
                  };
            }


            // The multiply takes the types of whatever feeds it, so a conjugated input supplies
            // the conjugate output's type.
            MultiplyPrimitive multiplyPrimitive = BehavioralSimulationUtilities.CreateNode<MultiplyPrimitive>(ParentDiagram, this);
            multiplyPrimitive.XTerminal.DataType = xInput.DataType;
            multiplyPrimitive.YTerminal.DataType = yInput.DataType;

            // Depending on the branch taken above, each delegate either moves the original wire or
            // wires the conjugate output to the multiply.
            connectToXInput(dfirRoot, xInput, multiplyPrimitive.XTerminal);
            connectToYInput(dfirRoot, yInput, multiplyPrimitive.YTerminal);

            // The product array is summed into a value of the propagated output type, and that sum
            // replaces this node's product output.
            AddArrayElementsPrimitive addArrayElements = BehavioralSimulationUtilities.CreateNode<AddArrayElementsPrimitive>(ParentDiagram, this);
            addArrayElements.SumTerminal.DataType = DotProductTerminal.DataType;
            BehavioralSimulationUtilities.ConnectTerminals(multiplyPrimitive.XTimesYTerminal, addArrayElements.NumericArrayTerminal);

            BehavioralSimulationUtilities.ReplaceOutputTerminal(DotProductTerminal, addArrayElements.SumTerminal);

            // Floating-point simulation reports no overflow, matching OverflowPossible being false
            // for floating point during type propagation.
            Constant falseConstant = Constant.Create(ParentDiagram, false);
            BehavioralSimulationUtilities.ReplaceOutputTerminal(OperationOverflowTerminal, falseConstant.OutputTerminal);
            // Removes this node once all of its connections have been handed over.
            RemoveFromGraphWithUnwire();
         }
      }

      /// <summary>
      /// Looks through to the ultimate source of the wire. If that source is a scalar, a
      /// one-element BuildArrayNode is inserted between it and the terminal, and the terminal's
      /// type becomes a fixed-size array of length 1. A terminal with no source, or with an array
      /// source, is left alone.
      /// </summary>
      private void InjectBuildArrayIfScalar(Terminal terminal)
      {
         Terminal ultimateTerminal = terminal.GetUltimateSourceTerminal();
         if ((ultimateTerminal != null) && (!ultimateTerminal.DataType.IsArray()))
         {
            BuildArrayNode buildArrayNode = BuildArrayNode.Create(ParentDiagram, 1, false);
            BehavioralSimulationUtilities.ReplaceInputTerminal(terminal, buildArrayNode.GetElementInTerminal(0));
            BehavioralSimulationUtilities.ConnectTerminals(buildArrayNode.ArrayOutTerminal, terminal);
            // Retypes the terminal itself so later steps see a one-element array instead of the
            // scalar type.
            terminal.DataType = terminal.DataType.MakeFixedSizeArray(1);
         }
      }

      /// <summary>
      /// Fixed-point simulation path. It reduces complex types to their real component types,
      /// checks whether the diagram is included in numeric profiling, and then chooses between the
      /// high-resolution dot-product VI and the behavioral template by the width of
      /// FullProductType. In both cases a method call is wired in place of the node and inlined,
      /// and then the node is removed.
      /// </summary>
      private static async Task BehavioralSimulationFixedPointTransformAsync(DotProductNode dotProduct, DspDiagramCompileInfo compileInfo)
      {
         Diagram parentDiagram = dotProduct.ParentDiagram;
         Terminal xInput = dotProduct.XTerminal;
         Terminal yInput = dotProduct.YTerminal;
         Terminal outputTerminal = dotProduct.DotProductTerminal;
         ValriTor inXDataType = xInput.DataType;
         ValriTor inYDataType = yInput.DataType;
         ValriTor outProductDataType = outputTerminal.DataType;
         //Flag to determine if the inputs/outputs are scalars or arrays is done in dotProductVi
         LinearAlgebraSimulationUtilities.GetBinaryOpRealDataType(inXDataType, inYDataType, outProductDataType, out ValriTor xRealDataType,
                                                                  out ValriTor yRealDataType, out ValriTor prodRealDataType,
                                                                  out bool isXReal, out bool isYReal);
         // Convert complex type to real type.
         inXDataType = xRealDataType;
         // From here on, the input and output types describe a single real component. isXReal and
         // isYReal record which sides the helper reported as real.
         inYDataType = yRealDataType;
         outProductDataType = prodRealDataType;

         // Find out if inclusion in numeric profiling is required
         bool includeInNumericProfiling = ExtensionsForNumericProfiling.GetIncludeInNumericProfilingAttribute(parentDiagram.DfirRoot)[parentDiagram.DfirRoot];

         // Example: a FullProductType of 80 bits exceeds MaxWordLength 64 and takes the
         // high-resolution branch, while a 48-bit full type uses the behavioral template.
         if (dotProduct.FullProductType.GetSizeOfTypeInBits() > MaxWordLength)
         {
            //Use the high resolution Dot Product instead of using HDL behavioral simulation vi.
            DfirRoot hiResDotProductVi = await MatrixMultiplyNode.GetHighResDotProductDfirRootAsync(compileInfo, parentDiagram, FpgaPackageHelper.FpgaLinearAlgebraPackageName.Add(MatrixMultiplyNode.HighResDotProductVIName), inXDataType.IsArray() ? inXDataType.GetElementType() : inXDataType,
                                                                                       inYDataType.IsArray() ? inYDataType.GetElementType() : inYDataType, prodRealDataType, includeInNumericProfiling);

            // The high-resolution VI was obtained for element types, with array inputs unwrapped
            // when it was requested, and is called through a method call that is later inlined.
            MethodCall methodCall = MethodCall.Create(parentDiagram, hiResDotProductVi);

            // Inputs and outputs are wired while this node's terminals still hold their
            // connections; the node itself is removed only at the end.
            WireUpInputsOfEmulationVi_HiRes(parentDiagram, dotProduct, methodCall, hiResDotProductVi, isXReal, inXDataType, isYReal, inYDataType);
            WireUpOutputsOfEmulationVi_HiRes(parentDiagram, dotProduct, methodCall, hiResDotProductVi, outProductDataType);

            // Replaces the method call with the body of the high-resolution VI in the parent
            // diagram.
            InlineSubroutineTransform.ReplaceNodeWithSubroutine(methodCall, hiResDotProductVi, parentDiagram);
         }
         else
         {
            //Use the HDL behavioral simulation vi
            DfirRoot dfirRootDotProductEmulation = await compileInfo.GetDfirFromTemplateAsync("DSPD_DotProduct_SimTemplateVectorIn_BehavioralSimulation.gvi"/* NOT LOCALIZABLE */, parentDiagram);

            // The behavioral-simulation template, loaded through the compile info, is called
            // through a method call on the parent diagram.
            MethodCall emulationMethodCall = ScriptDotProductEmulationVi(parentDiagram, dfirRootDotProductEmulation);

            // Unlike the high-resolution path, the template also receives a configuration array
            // and type constants for the full and result types.
            WireUpInputsOfEmulationVi(parentDiagram, dotProduct, emulationMethodCall, dfirRootDotProductEmulation, outProductDataType, isXReal, inXDataType, isYReal,
                                      inYDataType);
            WireUpOutputsOfEmulationVi(parentDiagram, dotProduct, emulationMethodCall, dfirRootDotProductEmulation, outProductDataType);

            //in-line emulation behavior
            InlineSubroutineTransform.ReplaceNodeWithSubroutine(emulationMethodCall, dfirRootDotProductEmulation, parentDiagram);
         }
         // Runs after either branch, once every terminal has been moved to the inlined code.
         dotProduct.RemoveFromGraphWithUnwire();
      }

      /// <summary>
      /// Connects the high-resolution VI's results to this node's outputs. A complex fixed-point
      /// output is rebuilt from separate real and imaginary results by a ReOrImToComplex primitive
      /// typed to the real component; a real output takes the real result directly. The overflow
      /// result replaces the overflow output in both cases.
      /// </summary>
      private static void WireUpOutputsOfEmulationVi_HiRes(Diagram diagram, DotProductNode dotProduct, MethodCall templateMethodCall, DfirRoot templateDfir,
                                         ValriTor outProductDataType)
      {
         Terminal outputTerminal = dotProduct.DotProductTerminal;
         Terminal overflowTerminal = dotProduct.OperationOverflowTerminal;

         if (outputTerminal.DataType.IsAnyComplexFixedPoint())
         {
            ReOrImToComplexPrimitive reOrImToComplexOutputProduct = ReOrImToComplexPrimitive.Create(diagram);
            reOrImToComplexOutputProduct.XTerminal.DataType = outProductDataType;
            reOrImToComplexOutputProduct.YTerminal.DataType = outProductDataType;
            reOrImToComplexOutputProduct.XPlusIyTerminal.DataType = outputTerminal.DataType;

            // The high-resolution VI's real and imaginary results are looked up under the names
            // held in _inputNameXr and _inputNameXi.
            Terminal prTemplateTerminal = templateMethodCall.GetTerminalByUserVisibleName(_inputNameXr, templateDfir);
            Terminal piTemplateTerminal = templateMethodCall.GetTerminalByUserVisibleName(_inputNameXi, templateDfir);

            BehavioralSimulationUtilities.ConnectTerminals(prTemplateTerminal, reOrImToComplexOutputProduct.XTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(piTemplateTerminal, reOrImToComplexOutputProduct.YTerminal);

            BehavioralSimulationUtilities.ReplaceOutputTerminal(outputTerminal, reOrImToComplexOutputProduct.XPlusIyTerminal);
         }
         else
         {
            Terminal prTemplateTerminal = templateMethodCall.GetTerminalByUserVisibleName(_inputNameXr, templateDfir);
            BehavioralSimulationUtilities.ReplaceOutputTerminal(outputTerminal, prTemplateTerminal);
         }

         Terminal overflowTemplateTerminal = templateMethodCall.GetTerminalByUserVisibleName(_outputNameOverflow, templateDfir);
         BehavioralSimulationUtilities.ReplaceOutputTerminal(overflowTerminal, overflowTemplateTerminal);
      }

      /// <summary>
      /// Connects this node's inputs to the high-resolution VI, which takes each operand as
      /// separate real and imaginary parts. A complex input is split with ComplexToReOrIm. A real
      /// input goes to the real part, and a zero-filled array goes to the imaginary part. The
      /// conjugate flags and the product terminal's overflow and rounding modes are passed in as
      /// constants.
      /// </summary>
      private static void WireUpInputsOfEmulationVi_HiRes(Diagram diagram, DotProductNode dotProduct, MethodCall templateMethodCall, DfirRoot templateDfir,
                                        bool isXReal, ValriTor xDataType,
                                        bool isYReal, ValriTor yDataType)
      {
         Terminal terminalX = dotProduct.XTerminal;
         Terminal terminalY = dotProduct.YTerminal;

         Terminal requestedXRealVi = templateMethodCall.GetTerminalByUserVisibleName(LocalizationHelpers.NotLocalized("x real"), templateDfir);
         Terminal requestedXImagVi = templateMethodCall.GetTerminalByUserVisibleName(LocalizationHelpers.NotLocalized("x imag"), templateDfir);
         Terminal taskArraySize = null;

         // Data type of array size for task
         if (isXReal || isYReal)
         {
            // The zero array is built only when at least one side is real, and it is sized from
            // the array currently feeding X. ArraySize gives the length, and InitializeArray fills
            // that many elements with 0 of type MakeUnsignedFixedPoint(1, 0). For a scalar input,
            // that source is the one-element BuildArray output inserted earlier, giving one zero;
            // an 8-element source gives eight zeros.
            Terminal xSource = terminalX.GetImmediateSourceTerminal();
            var size = BehavioralSimulationUtilities.CreateNode<ArraySizePrimitive>(diagram, dotProduct);
            BehavioralSimulationUtilities.ConnectTerminals(xSource, size.ArrayTerminal);
            var initTask = InitializeArrayNode.Create(diagram, 1);
            ValriTor uFxp1_0 = PFTypes.Factory.MakeUnsignedFixedPoint(1, 0);
            object uFxp1_0DefaultData = DataServices.ConvertData(0, uFxp1_0);
            BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, uFxp1_0DefaultData, uFxp1_0, initTask.ValueInTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(size.SizeTerminal, initTask.GetDimensionSizeTerminal(0));
            taskArraySize = initTask.ArrayOutTerminal;
         }

         // If x real, wire it diretly to the real terminal of the template vi
         if (isXReal)
         {
            // A real X keeps its original wire, now moved onto the real input, and the imaginary
            // input receives the zero array.
            BehavioralSimulationUtilities.ReplaceInputTerminal(terminalX, requestedXRealVi);
            BehavioralSimulationUtilities.ConnectTerminals(taskArraySize, requestedXImagVi);
         }
         else
         {
            // A complex X is split: its wire moves onto the splitter, whose real and imaginary
            // outputs are typed to the real component and feed the VI.
            ComplexToReOrImPrimitive reOrImToComplexOutputProduct = ComplexToReOrImPrimitive.Create(diagram);
            reOrImToComplexOutputProduct.XTerminal.DataType = xDataType;
            reOrImToComplexOutputProduct.YTerminal.DataType = xDataType;
            reOrImToComplexOutputProduct.XPlusIyTerminal.DataType = terminalX.DataType;

            BehavioralSimulationUtilities.ReplaceInputTerminal(terminalX, reOrImToComplexOutputProduct.XPlusIyTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(reOrImToComplexOutputProduct.XTerminal, requestedXRealVi);
            BehavioralSimulationUtilities.ConnectTerminals(reOrImToComplexOutputProduct.YTerminal, requestedXImagVi);
         }

         Terminal requestedYRealVi = templateMethodCall.GetTerminalByUserVisibleName(LocalizationHelpers.NotLocalized("y real"), templateDfir);
         Terminal requestedYImagVi = templateMethodCall.GetTerminalByUserVisibleName(LocalizationHelpers.NotLocalized("y imag"), templateDfir);

         // Y is handled the same way as X and reuses the same zero array when Y is real.
         if (isYReal)
         {
            BehavioralSimulationUtilities.ReplaceInputTerminal(terminalY, requestedYRealVi);
            BehavioralSimulationUtilities.ConnectTerminals(taskArraySize, requestedYImagVi);
         }
         else
         {
            ComplexToReOrImPrimitive reOrImToComplexOutputProduct = ComplexToReOrImPrimitive.Create(diagram);
            reOrImToComplexOutputProduct.XTerminal.DataType = yDataType;
            reOrImToComplexOutputProduct.YTerminal.DataType = yDataType;
            reOrImToComplexOutputProduct.XPlusIyTerminal.DataType = terminalY.DataType;

            BehavioralSimulationUtilities.ReplaceInputTerminal(terminalY, reOrImToComplexOutputProduct.XPlusIyTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(reOrImToComplexOutputProduct.XTerminal, requestedYRealVi);
            BehavioralSimulationUtilities.ConnectTerminals(reOrImToComplexOutputProduct.YTerminal, requestedYImagVi);
         }

         Terminal conjugateTemplateTerminalX = templateMethodCall.GetTerminalByUserVisibleName(LocalizationHelpers.NotLocalized("conjugate x"), templateDfir);
         Terminal conjugateTemplateTerminalY = templateMethodCall.GetTerminalByUserVisibleName(LocalizationHelpers.NotLocalized("conjugate y"), templateDfir);
         Terminal overflowMode = templateMethodCall.GetTerminalByUserVisibleName(LocalizationHelpers.NotLocalized("overflow mode"), templateDfir);
         Terminal roundingMode = templateMethodCall.GetTerminalByUserVisibleName(LocalizationHelpers.NotLocalized("rounding mode"), templateDfir);
         // The conjugate flags go in as Boolean constants. The overflow and rounding modes are
         // read from the product terminal, translated to numeric codes, and passed as UInt32
         // constants.
         Terminal conjugateConstantX = Constant.Create(diagram, dotProduct.ConjugateX, PFTypes.Boolean).OutputTerminal;
         Terminal conjugateConstantY = Constant.Create(diagram, dotProduct.ConjugateY, PFTypes.Boolean).OutputTerminal;
         Terminal overflowModeEnum = Constant.Create(diagram, LinearAlgebraSimulationUtilities.TranslateOverflowMode(dotProduct.DotProductTerminal.GetOverflowMode()), PFTypes.UInt32).OutputTerminal;
         Terminal roundingModeEnum = Constant.Create(diagram, LinearAlgebraSimulationUtilities.TranslateQuantizationMode(dotProduct.DotProductTerminal.GetQuantizationMode()), PFTypes.UInt32).OutputTerminal;

         BehavioralSimulationUtilities.ConnectTerminals(conjugateConstantX, conjugateTemplateTerminalX);
         BehavioralSimulationUtilities.ConnectTerminals(conjugateConstantY, conjugateTemplateTerminalY);
         BehavioralSimulationUtilities.ConnectTerminals(overflowModeEnum, overflowMode);
         BehavioralSimulationUtilities.ConnectTerminals(roundingModeEnum, roundingMode);

      }

      /// <summary>
      /// Same output wiring as the high-resolution variant, except that the behavioral template's
      /// real and imaginary results are found under the names in _outputNamePr and _outputNamePi.
      /// </summary>
      private static void WireUpOutputsOfEmulationVi(Diagram diagram, DotProductNode dotProduct, MethodCall templateMethodCall, DfirRoot templateDfir,
                                         ValriTor outProductDataType)
      {
         Terminal outputTerminal = dotProduct.DotProductTerminal;
         Terminal overflowTerminal = dotProduct.OperationOverflowTerminal;

         if (outputTerminal.DataType.IsAnyComplexFixedPoint())
         {
            ReOrImToComplexPrimitive reOrImToComplexOutputProduct = ReOrImToComplexPrimitive.Create(diagram);
            reOrImToComplexOutputProduct.XTerminal.DataType = outProductDataType;
            reOrImToComplexOutputProduct.YTerminal.DataType = outProductDataType;
            reOrImToComplexOutputProduct.XPlusIyTerminal.DataType = outputTerminal.DataType;

            Terminal prTemplateTerminal = templateMethodCall.GetTerminalByUserVisibleName(_outputNamePr, templateDfir);
            Terminal piTemplateTerminal = templateMethodCall.GetTerminalByUserVisibleName(_outputNamePi, templateDfir);

            BehavioralSimulationUtilities.ConnectTerminals(prTemplateTerminal, reOrImToComplexOutputProduct.XTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(piTemplateTerminal, reOrImToComplexOutputProduct.YTerminal);

            BehavioralSimulationUtilities.ReplaceOutputTerminal(outputTerminal, reOrImToComplexOutputProduct.XPlusIyTerminal);
         }
         else
         {
            Terminal prTemplateTerminal = templateMethodCall.GetTerminalByUserVisibleName(_outputNamePr, templateDfir);
            BehavioralSimulationUtilities.ReplaceOutputTerminal(outputTerminal, prTemplateTerminal);
         }

         // Overflow comes from the template's overflow output whether the product is real or
         // complex.
         Terminal overflowTemplateTerminal = templateMethodCall.GetTerminalByUserVisibleName(_outputNameOverflow, templateDfir);
         BehavioralSimulationUtilities.ReplaceOutputTerminal(overflowTerminal, overflowTemplateTerminal);

      }

      /// <summary>
      /// Connects the inputs to the behavioral template. Along with the split real and imaginary
      /// operands, built as in the high-resolution variant, it supplies the seven-element
      /// configuration array and constants typed as the real part of FullProductType and as the
      /// output's element type. The full-type constant is wired only when IsHighResolution is
      /// false.
      /// </summary>
      private static void WireUpInputsOfEmulationVi(Diagram diagram, DotProductNode dotProduct, MethodCall templateMethodCall, DfirRoot templateDfir,
                                        ValriTor outProductDataType, bool isXReal, ValriTor xDataType, bool isYReal, ValriTor yDataType)
      {
         Terminal terminalX = dotProduct.XTerminal;
         Terminal terminalY = dotProduct.YTerminal;
         ValriTor resultElementDataType = LinearAlgebraUtilities.GetElementType(outProductDataType);
         // Both constants hold default values, so what sets them apart is their type: the real
         // part of FullProductType and the output's element type.
         ValriTor fullType = LinearAlgebraSimulationUtilities.GetRealDataType(dotProduct.FullProductType);
         Terminal constTypeTerm = Constant.Create(diagram, fullType.CreateDefaultValue(), fullType).OutputTerminal;
         Terminal constRsltTypeTerm = Constant.Create(diagram, resultElementDataType.CreateDefaultValue(), resultElementDataType).OutputTerminal;
         // The configuration array is built up front and connected near the end.
         Terminal taskArraySize = CreateSimConfigArraySrcTerminal(diagram, dotProduct);

         Terminal requestedXRealVi = templateMethodCall.GetTerminalByUserVisibleName(_inputNameXr, templateDfir);
         Terminal requestedXImagVi = templateMethodCall.GetTerminalByUserVisibleName(_inputNameXi, templateDfir);

         Terminal taskArraySizeTerminal = null;

         // Data type of array size for task
         if (isXReal || isYReal)
         {
            // Same zero array as in the high-resolution variant, with its length taken from X's
            // current source and every element zero.
            Terminal xSource = terminalX.GetImmediateSourceTerminal();
            var size = BehavioralSimulationUtilities.CreateNode<ArraySizePrimitive>(diagram, dotProduct);
            BehavioralSimulationUtilities.ConnectTerminals(xSource, size.ArrayTerminal);
            var initTask = InitializeArrayNode.Create(diagram, 1);
            ValriTor uFxp1_0 = PFTypes.Factory.MakeUnsignedFixedPoint(1, 0);
            object uFxp1_0DefaultData = DataServices.ConvertData(0, uFxp1_0);
            BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, uFxp1_0DefaultData, uFxp1_0, initTask.ValueInTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(size.SizeTerminal, initTask.GetDimensionSizeTerminal(0));
            taskArraySizeTerminal = initTask.ArrayOutTerminal;
         }

         // If x real, wire it diretly to the real terminal of the template vi
         if (isXReal)
         {
            // A real operand keeps its wire on the real input and receives the zero array as its
            // imaginary part.
            BehavioralSimulationUtilities.ReplaceInputTerminal(terminalX, requestedXRealVi);
            BehavioralSimulationUtilities.ConnectTerminals(taskArraySizeTerminal, requestedXImagVi);
         }
         else
         {
            ComplexToReOrImPrimitive reOrImToComplexOutputProduct = ComplexToReOrImPrimitive.Create(diagram);
            reOrImToComplexOutputProduct.XTerminal.DataType = xDataType;
            reOrImToComplexOutputProduct.YTerminal.DataType = xDataType;
            reOrImToComplexOutputProduct.XPlusIyTerminal.DataType = terminalX.DataType;

            BehavioralSimulationUtilities.ReplaceInputTerminal(terminalX, reOrImToComplexOutputProduct.XPlusIyTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(reOrImToComplexOutputProduct.XTerminal, requestedXRealVi);
            BehavioralSimulationUtilities.ConnectTerminals(reOrImToComplexOutputProduct.YTerminal, requestedXImagVi);
         }

         Terminal requestedYRealVi = templateMethodCall.GetTerminalByUserVisibleName(_inputNameYr, templateDfir);
         Terminal requestedYImagVi = templateMethodCall.GetTerminalByUserVisibleName(_inputNameYi, templateDfir);

         // Y mirrors the X handling.
         if (isYReal)
         {
            BehavioralSimulationUtilities.ReplaceInputTerminal(terminalY, requestedYRealVi);
            BehavioralSimulationUtilities.ConnectTerminals(taskArraySizeTerminal, requestedYImagVi);
         }
         else
         {
            ComplexToReOrImPrimitive reOrImToComplexOutputProduct = ComplexToReOrImPrimitive.Create(diagram);
            reOrImToComplexOutputProduct.XTerminal.DataType = yDataType;
            reOrImToComplexOutputProduct.YTerminal.DataType = yDataType;
            reOrImToComplexOutputProduct.XPlusIyTerminal.DataType = terminalY.DataType;

            BehavioralSimulationUtilities.ReplaceInputTerminal(terminalY, reOrImToComplexOutputProduct.XPlusIyTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(reOrImToComplexOutputProduct.XTerminal, requestedYRealVi);
            BehavioralSimulationUtilities.ConnectTerminals(reOrImToComplexOutputProduct.YTerminal, requestedYImagVi);
         }

         // The configuration array goes to SimConfigArray, with the layout set by
         // CreateSimConfigArraySrcTerminal.
         Terminal requestedSimConfigArray = templateMethodCall.GetTerminalByUserVisibleName(_inputNameSimConfigArray, templateDfir);
         BehavioralSimulationUtilities.ConnectTerminals(taskArraySize, requestedSimConfigArray);
         // In high-resolution mode the template's full-type input is left unconnected, and only
         // the result type is supplied.
         if (!dotProduct.IsHighResolution)
         {
            Terminal requestedFullType = templateMethodCall.GetTerminalByUserVisibleName(_inputNameFullType, templateDfir);
            BehavioralSimulationUtilities.ConnectTerminals(constTypeTerm, requestedFullType);
         }
         Terminal requestedRsltType = templateMethodCall.GetTerminalByUserVisibleName(_inputNameRsltType, templateDfir);
         BehavioralSimulationUtilities.ConnectTerminals(constRsltTypeTerm, requestedRsltType);
      }

      /// <summary>
      /// Wraps the template in a method call on the given diagram, ready for its terminals to be
      /// wired and then inlined.
      /// </summary>
      private static MethodCall ScriptDotProductEmulationVi(Diagram diagram, DfirRoot templateDfir)
      {
         return MethodCall.Create(diagram, templateDfir);
      }

      /// <summary>
      /// Builds a seven-element UInt32 configuration array in a fixed order: vector size, X-real
      /// flag, Y-real flag, X-conjugate flag, Y-conjugate flag, translated overflow mode and
      /// translated rounding mode. Example: VectorSize 4 with a real X, a complex Y and ConjugateY
      /// set gives 4, 1, 0, 0, 1, followed by the two mode codes.
      /// </summary>
      private static Terminal CreateSimConfigArraySrcTerminal(Diagram diagram, DotProductNode dotProd)
      {
         BuildArrayNode select = BuildArrayNode.Create(diagram, 7, true);
         Terminal selectArray = select.GetElementInTerminal(0);
         Terminal selectArray1 = select.GetElementInTerminal(1);
         Terminal selectArray2 = select.GetElementInTerminal(2);
         Terminal selectArray3 = select.GetElementInTerminal(3);
         Terminal selectArray4 = select.GetElementInTerminal(4);
         Terminal selectArray5 = select.GetElementInTerminal(5);
         Terminal selectArray6 = select.GetElementInTerminal(6);

         // Each flag is 1 or 0, stored as UInt32 like the other elements. Whether a side is real
         // is judged by IsAnyRealFixedPoint on the terminal's current type.
         uint isXReal = (uint)(dotProd.XTerminal.DataType.IsAnyRealFixedPoint() ? 1 : 0);
         uint isYReal = (uint)(dotProd.YTerminal.DataType.IsAnyRealFixedPoint() ? 1 : 0);
         uint xConjugateUint = (uint)(dotProd.ConjugateX ? 1 : 0);
         uint yConjugateUint = (uint)(dotProd.ConjugateY ? 1 : 0);
         Terminal vectorSizeConstant = Constant.Create(diagram, dotProd.VectorSize, PFTypes.UInt32).OutputTerminal;
         Terminal isXRealConstant = Constant.Create(diagram, isXReal, PFTypes.UInt32).OutputTerminal;
         Terminal isYRealConstant = Constant.Create(diagram, isYReal, PFTypes.UInt32).OutputTerminal;
         Terminal xConjugateConstant = Constant.Create(diagram, xConjugateUint, PFTypes.UInt32).OutputTerminal;
         Terminal yConjugateConstant = Constant.Create(diagram, yConjugateUint, PFTypes.UInt32).OutputTerminal;
         // Both modes are read from the product terminal and translated to numeric codes by
         // LinearAlgebraSimulationUtilities.
         Terminal overflowMode = Constant.Create(diagram, LinearAlgebraSimulationUtilities.TranslateOverflowMode(dotProd.DotProductTerminal.GetOverflowMode()),
                                                 PFTypes.UInt32).OutputTerminal;
         Terminal rndMode = Constant.Create(diagram, LinearAlgebraSimulationUtilities.TranslateQuantizationMode(dotProd.DotProductTerminal.GetQuantizationMode()),
                                            PFTypes.UInt32).OutputTerminal;

         // The element-in index each constant is wired to fixes its position in the array, from 0
         // for the vector size to 6 for the rounding mode.
         BehavioralSimulationUtilities.ConnectTerminals(vectorSizeConstant, selectArray);
         BehavioralSimulationUtilities.ConnectTerminals(isXRealConstant, selectArray1);
         BehavioralSimulationUtilities.ConnectTerminals(isYRealConstant, selectArray2);
         BehavioralSimulationUtilities.ConnectTerminals(xConjugateConstant, selectArray3);
         BehavioralSimulationUtilities.ConnectTerminals(yConjugateConstant, selectArray4);
         BehavioralSimulationUtilities.ConnectTerminals(overflowMode, selectArray5);
         BehavioralSimulationUtilities.ConnectTerminals(rndMode, selectArray6);
         return select.ArrayOutTerminal;
      }

      /// <summary>
      /// Gets a value indicating the kind of live analysis to consider for 
      /// this node.
      /// </summary>
      public ConfigurableTerminalOperatorClass OperatorClass
      {
         // Identifies this node to live analysis as a linear-algebra operation.
         get { return ConfigurableTerminalOperatorClass.LinearAlgebraOperation; }
      }

      /// <summary>
      /// Gets a value indicating whether or not the semantics of this node will
      /// allow the live analysis to remove nodes 'before' and 'after' it in the DFIR.
      /// </summary>
      public bool IsConfigurable
      {
         get { return true; }
      }

      /// <summary>
      /// Implement IsNotClumpable to avoid this node from being clumped
      /// </summary>
      /// <param name="implementationMode"></param>
      /// <returns></returns>
      public bool IsNotClumpable(ImplementationMode implementationMode)
      {
         // Returns true for every implementation mode, so the node is never clumped.
         return true;
      }

      /// <summary>
      /// Signature shared by the two input-connection strategies in the floating-point simulation
      /// path: move the existing wire, or connect two terminals once a conjugate has been inserted.
      /// </summary>
      private delegate void ConnectInputsDelegate(DfirRoot dfirRoot, Terminal fromTerminal, Terminal toTerminal);
   }
}
