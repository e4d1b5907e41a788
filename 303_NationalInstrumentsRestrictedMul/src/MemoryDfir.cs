/*
 * Represents a memory node in the dataflow graph and lowers it in one of two ways: into a
 * behavioral-simulation graph built from loops, shift registers and a feedback node, or into an
 * FPGA graph loaded from a template. Type propagation takes the data-in and data-out types from
 * whatever feeds data in, and it checks that both address inputs are unsigned integers. The later
 * transforms use those types to size the memory. BehavioralSimulationTransformAsync keeps the
 * memory contents in a feedback node between firings, builds a read loop and a write loop, and
 * wires the reads to the array from before or after the writes according to ExecutionOrder. It
 * then removes the node itself. FPGATransformAsync instead creates memory create, read and write
 * nodes and puts them in place of labeled placeholders in the template.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Nodes.Memory.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Fpga.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.Memory
{
   ///<summary>
   /// A DFIR representation of a <see cref="MemoryPrimitive"/> node.
   ///</summary>
   public class MemoryDfir : NodeExtension, IAsyncDspNodeDfirTransform, IAnalysisOverrides
   {
      ///<summary>
      /// Warning creation is capped at this maximum number. More indicates something strange is going on.
      ///</summary>
      const int MaxWarningMessages = 10;

      ///<summary>
      /// Initializes an instance of the <see cref="MemoryDfir"/>.
      ///</summary>
      ///<param name="initialValues">A list of values that can be mapped to a <see cref="ValriTor"/>.</param>
      protected
         MemoryDfir(Diagram parentDiagram, string initialValues, int memorySize, uint writesPerFiring,
            uint readsPerFiring, ExecutionOrder executionOrder) : base(parentDiagram)
      {
         AddSupportForLayer(DefinedLayers.GraphicalProgram);
         // The terminal properties below reach the terminals by position: index 0 is data in, 1 is
         // write address, 2 is read address and 3 is data out. That mapping depends on the
         // terminal layout allocated here.
         AllocateAllTerminals(3, 1);

         InitialValues = initialValues;
         MemorySize = memorySize;
         WritesPerFiring = writesPerFiring;
         ReadsPerFiring = readsPerFiring;
         ExecutionOrder = executionOrder;

         // The write side moves WritesPerFiring tokens per firing and the read side moves
         // ReadsPerFiring. For example, with 4 writes and 2 reads, data in and write address each
         // carry 4 tokens per firing, while read address and data out each carry 2.
         DspDiagramDfirUtilities.SetTokenCount(DataInTerminal, WritesPerFiring);
         DspDiagramDfirUtilities.SetTokenCount(WriteAddressTerminal, WritesPerFiring);
         DspDiagramDfirUtilities.SetTokenCount(ReadAddressTerminal, ReadsPerFiring);
         DspDiagramDfirUtilities.SetTokenCount(DataOutTerminal, ReadsPerFiring);
      }

      ///<summary>
      /// Constructs a copy of the node.
      ///</summary>
      protected MemoryDfir(Diagram parentDiagram, MemoryDfir nodeToCopy, NodeCopyInfo copyInfo)
         : base(parentDiagram, nodeToCopy, copyInfo)
      {
         // Only the data and output types are copied onto the new terminals. These are the types
         // that DoTypePropagationAsync may have replaced. The address terminal types are not
         // copied here.
         DataInTerminal.DataType = nodeToCopy.DataInTerminal.DataType;
         DataOutTerminal.DataType = nodeToCopy.DataOutTerminal.DataType;
         InitialValues = nodeToCopy.InitialValues;
         MemorySize = nodeToCopy.MemorySize;
         WritesPerFiring = nodeToCopy.WritesPerFiring;
         ReadsPerFiring = nodeToCopy.ReadsPerFiring;
         ExecutionOrder = nodeToCopy.ExecutionOrder;
      }

      ///<summary>
      /// Factory method for creating a new instance of the <see cref="MemoryDfir"/>.
      ///</summary>
      ///<param name="parentDiagram">The diagram this <see cref="Node"/> will reside in.</param>
      ///<param name="initialValues">A list of values that can be mapped to a <see cref="ValriTor"/>.</param>
      public static MemoryDfir
         Create(Diagram parentDiagram, string initialValues, int memorySize, uint writesPerFiring,
            uint readsPerFiring, ExecutionOrder executionOrder)
      {
         return new MemoryDfir(parentDiagram, initialValues, memorySize, writesPerFiring, readsPerFiring, executionOrder);
      }

      /// <summary>
      /// Handler for visitors that walk every <see cref="Node"/>.
      /// </summary>
      public override void AcceptVisitor(INodeVisitor visitor)
      {
         // the node visitor needs to support dspd extensions to access children
         if (visitor is INodeVisitorDSPDExtensions dspdNodeVisitor)
         {
            // Visitors that implement the extension interface get this node through
            // VisitNodeExtension. Every other visitor falls back to the base handling.
            dspdNodeVisitor.VisitNodeExtension(this);
         }
         else
         {
            base.AcceptVisitor(visitor);
         }
      }

      ///<inheritdoc/>
      protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
         // The new parent is cast to Diagram, so this copy can only be placed directly inside a
         // diagram.
         return new MemoryDfir((Diagram)newParentNode, this, copyInfo);
      }

      ///<summary>
      /// Gets the read count per firing.
      ///</summary>
      public uint ReadsPerFiring { get; }

      ///<summary>
      /// Gets the write count per firing.
      ///</summary>
      public uint WritesPerFiring { get; }

      /// <summary>
      /// Gets the Data In Terminal.
      /// </summary>
      internal Terminal DataInTerminal => Terminals[0];

      /// <summary>
      /// Gets the Write Address Terminal.
      /// </summary>
      internal Terminal WriteAddressTerminal => Terminals[1];

      /// <summary>
      /// Gets the Read Address Terminal.
      /// </summary>
      internal Terminal ReadAddressTerminal => Terminals[2];

      /// <summary>
      /// Gets the Data Out Terminal.
      /// </summary>
      internal Terminal DataOutTerminal => Terminals[3];

      /// <summary>
      /// Memory Read and Write Execution Order
      /// </summary>
      public ExecutionOrder ExecutionOrder { get; }

      /// <summary>
      /// Integer value for the Memory Size
      /// </summary>
      public int MemorySize { get; }

      /// <summary>
      /// Initial values
      /// </summary>
      public string InitialValues { get; }

      /// <summary>
      /// Gets a terminal annotation.
      /// </summary>
      public override string GetTerminalAnnotation(Terminal terminal)
      {
         // Terminals are matched by reference. Any terminal that is not one of the four memory
         // terminals gets the base annotation.
         if (terminal == DataInTerminal)
         {
            return "Data In".NotLocalized();
         }

         if (terminal == ReadAddressTerminal)
         {
            return "Read Address".NotLocalized();
         }

         if (terminal == WriteAddressTerminal)
         {
            return "Write Address".NotLocalized();
         }

         if (terminal == DataOutTerminal)
         {
            return "Data Out".NotLocalized();
         }

         return base.GetTerminalAnnotation(terminal);
      }

      ///<summary>
      /// Executes the type propagation algorithm on this <see cref="Node"/>.
      ///</summary>
      ///<param name="node">The node to propagate.</param>
      ///<param name="typePropagationAccessor">An accessor to the Type Propagation Cache</param>
      ///<param name="cancellationToken">The <see cref="CompileCancellationToken"/> used to cancel the operation.</param>
      public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
      {
         // Both address inputs are checked before any types are assigned. A bad address type
         // reports an error on its terminal but does not stop propagation.
         ValidateAddressTerminal(ReadAddressTerminal);
         ValidateAddressTerminal(WriteAddressTerminal);

         // Int16 is the fallback data type. It stays in place when data in is unconnected or when
         // its source type is not supported.
         DataInTerminal.DataType = PFTypes.Int16;
         DataOutTerminal.DataType = PFTypes.Int16;
         ReadAddressTerminal.DataType = PFTypes.UInt32;
         WriteAddressTerminal.DataType = PFTypes.UInt32;

         // When a supported type is wired in, both data in and data out take it, so the memory
         // always returns the same type it stores. For example, a source of a fixed-size array
         // type makes data out that array type as well.
         if (DataInTerminal.TestRequiredTerminalConnected())
         {
            ValriTor dataType = DataInTerminal.ConnectedTerminal.DataType;

            if (DataTypeHelpers.IsSupportedDataType(dataType, false))
            {
               DataInTerminal.DataType = dataType;
               DataOutTerminal.DataType = dataType;
            }
         }

         return AsyncHelpers.CompletedTask;
      }

      /// <summary>
      /// Accepts an unsigned integer, or an unsigned fixed-point value with zero fractional bits. A
      /// signed integer fails, and so does an unsigned fixed-point value with 4 fractional bits;
      /// both get a type-conflict error. An unconnected terminal is not checked here.
      /// </summary>
      static void ValidateAddressTerminal(Terminal addressTerminal)
      {
         if (addressTerminal.TestRequiredTerminalConnected())
         {
            var dataType = addressTerminal.ConnectedTerminal.DataType;

            if (!dataType.IsUnsignedInteger() &&
               (!dataType.IsAnyUnsignedFixedPoint() || dataType.GetNumberOfFractionalBits() != 0))
            {
               TypePropHelpers.SetTypeConflictRequiresUnsignedIntegerError(addressTerminal,
                  addressTerminal.ConnectedTerminal.DataType);
            }
         }
      }

      ///<inheritdoc/>
      public Task BehavioralSimulationTransformAsync(DfirRoot dfirRoot, DspDiagramCompileInfo compileInfo)
      {
         // The memory is modelled as one flat array of elements.
         // GetElementTypeIfArrayUsingEphemeral strips an array data type down to its element type,
         // and MakeArray builds the array that holds all elements.
         Diagram diagram = ParentDiagram;
         ValriTor memDataType = PFTypes.GetElementTypeIfArrayUsingEphemeral(DataInTerminal.DataType);
         ValriTor memArrayDataType = memDataType.MakeArray();
         //size of the memory in elements, not tokens
         uint elementsPerToken = DataInTerminal.GetElementsPerToken();
         int memorySizeInTokens = MemorySize;
         // MemorySize counts tokens, but the simulated array counts elements. For example, 16
         // tokens of 4 elements each gives 64 elements, and the initial values are parsed into a
         // 64-element constant.
         int memorySizeInElements = memorySizeInTokens * (int)elementsPerToken;
         object initialValuesData =
            new ParsedDataValues(InitialValues, memorySizeInElements, memDataType).DataForDfirConstant(
               memArrayDataType);
         Constant initialValuesConstant = Constant.Create(diagram, initialValuesData, memArrayDataType);

         // The feedback node holds the memory array from one firing to the next. It is first
         // seeded with the initial-values constant.
         FeedbackNodeCreator arrayFeedbackNode =
            BehavioralSimulationUtilities.CreateFeedbackNodeWithFirstCallInitialization(diagram, this,
               1, initialValuesConstant, GetNodeAnnotation());

         // Simultaneous adds an overlap warning check and then builds the same graph as the other
         // orders. The read-versus-write difference itself is decided later, in
         // ExecutionOrderCase.
         if (ExecutionOrder == ExecutionOrder.Simultaneous)
         {
            BehavioralSimulationTransformSimultaneous(diagram, memDataType, memArrayDataType, arrayFeedbackNode);
         }
         else
         {
            BehavioralSimulationTransformSequential(diagram, memDataType, memArrayDataType, arrayFeedbackNode);
         }
         // Removal comes last because the builders above read and rewire this node's terminals,
         // for example through ReplaceInputTerminal and ReplaceOutputTerminal.
         RemoveFromGraphWithUnwire();

         return AsyncHelpers.CompletedTask;
      }

      /// <summary>
      /// Builds one loop for all reads and one loop for all writes in a firing. With one element
      /// per token, each address selects a single array element. Otherwise each address selects a
      /// block of elementsPerToken elements that starts at address times elementsPerToken.
      /// </summary>
      void BehavioralSimulationTransformSequential(Diagram diagram, ValriTor memDataType, ValriTor memArrayDataType,
         FeedbackNodeCreator arrayFeedbackNode)
      {
         uint elementsPerToken = DataInTerminal.GetElementsPerToken();
         if(elementsPerToken == 1)
         {
            // Read Loop
            ForLoop readForLoop = CreateForLoop(diagram, ReadsPerFiring);
            // The read loop runs ReadsPerFiring times. In each iteration the array index node
            // reads the element at that iteration's read address.
            Diagram readLoopDiagram = readForLoop.Diagram;
            ArrayIndexNode readArrayIndex = ArrayIndexNode.Create(readLoopDiagram, 1, 1);

            Tunnel readIndexTunnel = CreateAddressInTunnel(readForLoop, ReadsPerFiring, ReadAddressTerminal);
            readIndexTunnel.GetInnerTerminal(0).ConnectTerminals(readArrayIndex.GetIndexTerminal(0, 0));

            // A single read produces a scalar through LastValue. Several reads are collected into
            // an array by auto-indexing, one element per iteration.
            var tunnelMode = ReadsPerFiring == 1 ? TunnelMode.LastValue : TunnelMode.AutoIndexing;
            Tunnel readTunnel = readForLoop.CreateTunnel(Direction.Output, tunnelMode, memArrayDataType , memDataType);
            readArrayIndex.GetElementOutTerminal(0).ConnectTerminals(readTunnel.GetInnerTerminal(0));

            // The check is wired inside the loop, so every read address is tested against the
            // memory size.
            BehavioralSimulationEmitOutOfBoundsError(readLoopDiagram, readIndexTunnel.GetInnerTerminal(0), false);

            // Write loop
            ForLoop writeForLoop = CreateForLoop(diagram, WritesPerFiring);
            // The shift register carries the memory array through the write iterations. Each
            // replace starts from the array left by the previous write, so later writes in a
            // firing overwrite earlier ones at the same address.
            Diagram writeLoopDiagram = writeForLoop.Diagram;
            ReplaceArraySubsetNode replaceArraySubsetNode = ReplaceArraySubsetNode.Create(writeLoopDiagram, 1, 1);
            LeftShiftRegister leftShiftRegister = CreateAndWireShiftRegister(writeForLoop, memArrayDataType,
               replaceArraySubsetNode.ArrayInTerminal, replaceArraySubsetNode.ArrayOutTerminal);
            RightShiftRegister rightShiftRegister = leftShiftRegister.AssociatedRightShiftRegister;

            // Setup the memory address input.
            var indexTunnelMode = WritesPerFiring == 1 ? TunnelMode.LastValue : TunnelMode.AutoIndexing;
            // The index tunnel and the data tunnel use the same tunnel mode, so iteration i writes
            // the i-th data token to the i-th write address.
            Tunnel writeIndexTunnel = CreateAddressInTunnel(writeForLoop, WritesPerFiring, WriteAddressTerminal);
            writeIndexTunnel.GetInnerTerminal(0).ConnectTerminals(replaceArraySubsetNode.GetIndexTerminal(0, 0));

            // Setup the data array input.
            Tunnel dataTunnel = writeForLoop.CreateTunnel(Direction.Input, indexTunnelMode, memArrayDataType, memDataType);
            dataTunnel.GetInnerTerminal(0).ConnectTerminals(replaceArraySubsetNode.GetElementInTerminal(0));

            // Replace instance of data in with data from tunnel #1
            BehavioralSimulationUtilities.ReplaceInputTerminal(DataInTerminal, dataTunnel.GetOuterTerminal(0));

            // Connect the left shift register to the array feedback node.
            arrayFeedbackNode.OutputNode.OutputTerminal.ConnectTerminals(leftShiftRegister.GetOuterTerminal(0));

            BehavioralSimulationEmitOutOfBoundsError(writeLoopDiagram, writeIndexTunnel.GetInnerTerminal(0), true);

            // Execution Order
            ExecutionOrderCase(rightShiftRegister, readArrayIndex.ArrayInTerminal,
               arrayFeedbackNode.InputNode.FeedbackTerminal, arrayFeedbackNode.OutputNode.OutputTerminal);

            // Connect the read tunnel to the outer terminal
            BehavioralSimulationUtilities.ReplaceOutputTerminal(DataOutTerminal, readTunnel.GetOuterTerminal(0));
         }
         else
         {
            // Read Loop
            ForLoop readForLoop = CreateForLoop(diagram, ReadsPerFiring);
            Diagram readLoopDiagram = readForLoop.Diagram;
            // Each read takes a subset of the array instead of one element. The start is the read
            // address times elementsPerToken and the length is elementsPerToken. For example, with
            // 4 elements per token, address 3 reads elements 12 to 15.
            ArraySubsetNode readArraySubset = ArraySubsetNode.Create(readLoopDiagram, 1);

            Tunnel readIndexTunnel = CreateAddressInTunnel(readForLoop, ReadsPerFiring, ReadAddressTerminal);
            CreateAndWireMultiply(readLoopDiagram, elementsPerToken, readIndexTunnel.GetInnerTerminal(0),
               readArraySubset.GetIndexTerminal(0));
            readLoopDiagram.CreateAndConnectConstant(elementsPerToken, PFTypes.UInt32,
               readArraySubset.GetLengthTerminal(0));

            // The build-array node concatenates each read's block onto the array gathered in the
            // read shift register. For example, 2 reads of 4 elements each leave 8 elements after
            // the loop.
            BuildArrayNode buildArray = BuildArrayNode.Create(readLoopDiagram, 2, true);
            readArraySubset.ArrayOutTerminal.ConnectTerminals(buildArray.GetElementInTerminal(1));

            LeftShiftRegister readLeftShiftRegister = CreateAndWireShiftRegister(readForLoop, memArrayDataType,
               buildArray.GetElementInTerminal(0), buildArray.ArrayOutTerminal);
            RightShiftRegister readRightShiftRegister = readLeftShiftRegister.AssociatedRightShiftRegister;

            // The read shift register starts each firing from an empty default array, so blocks
            // read in earlier firings are not carried over.
            diagram.CreateAndConnectConstant(memArrayDataType.CreateDefaultValue(), memArrayDataType,
               readLeftShiftRegister.GetOuterTerminal(0));

            // The bounds check uses the token address before it is multiplied, so it compares
            // against MemorySize in tokens, not in elements.
            BehavioralSimulationEmitOutOfBoundsError(readLoopDiagram, readIndexTunnel.GetInnerTerminal(0), false);

            // Write loop
            ForLoop writeForLoop = CreateForLoop(diagram, WritesPerFiring);
            Diagram writeLoopDiagram = writeForLoop.Diagram;
            ReplaceArraySubsetNode replaceArraySubsetNode = ReplaceArraySubsetNode.Create(writeLoopDiagram, 1, 1);
            LeftShiftRegister writeLeftShiftRegister = CreateAndWireShiftRegister(writeForLoop, memArrayDataType,
               replaceArraySubsetNode.ArrayInTerminal, replaceArraySubsetNode.ArrayOutTerminal);
            RightShiftRegister writeRightShiftRegister = writeLeftShiftRegister.AssociatedRightShiftRegister;


            Tunnel writeIndexTunnel = CreateAddressInTunnel(writeForLoop, WritesPerFiring, WriteAddressTerminal);
            CreateAndWireMultiply(writeLoopDiagram, elementsPerToken, writeIndexTunnel.GetInnerTerminal(0),
               replaceArraySubsetNode.GetIndexTerminal(0, 0));

            // The whole input array enters the write loop once through LastValue. Each iteration
            // then slices its own token out of it, so auto-indexing is not used here.
            Tunnel dataArray = writeForLoop.CreateTunnel(Direction.Input, TunnelMode.LastValue, memArrayDataType,
               memArrayDataType);
            BehavioralSimulationUtilities.ReplaceInputTerminal(DataInTerminal, dataArray.GetOuterTerminal(0));

            ArraySubsetNode arraySubset = ArraySubsetNode.Create(writeLoopDiagram, 1);
            dataArray.GetInnerTerminal(0).ConnectTerminals(arraySubset.ArrayInTerminal);
            // The loop index picks the token from the input array and the write address picks
            // where it lands. For example, with 2 elements per token, iteration 1 and address 5
            // copy input elements 2 and 3 into memory elements 10 and 11.
            CreateAndWireMultiply(writeLoopDiagram, elementsPerToken,
               writeForLoop.LoopIndex.Terminals[0], arraySubset.GetIndexTerminal(0));
            writeLoopDiagram.CreateAndConnectConstant(elementsPerToken, PFTypes.UInt32,
               arraySubset.GetLengthTerminal(0));
            arraySubset.ArrayOutTerminal.ConnectTerminals(replaceArraySubsetNode.GetElementInTerminal(0));

            //Wire the feedback node to the left shift register
            arrayFeedbackNode.OutputNode.OutputTerminal.ConnectTerminals(writeLeftShiftRegister.GetOuterTerminal(0));

            BehavioralSimulationEmitOutOfBoundsError(writeLoopDiagram, writeIndexTunnel.GetInnerTerminal(0), true);

            ExecutionOrderCase(writeRightShiftRegister, readArraySubset.ArrayInTerminal,
               arrayFeedbackNode.InputNode.FeedbackTerminal, arrayFeedbackNode.OutputNode.OutputTerminal);

            // Data out is taken from the read shift register, which holds all the blocks read in
            // this firing concatenated together. In the scalar branch it comes from a tunnel
            // instead.
            BehavioralSimulationUtilities.ReplaceOutputTerminal(DataOutTerminal, readRightShiftRegister.GetOuterTerminal(0));
         }
      }

      /// <summary>
      /// With a count of 1 the tunnel passes a single scalar address to every iteration. Otherwise
      /// it auto-indexes a UInt32 array, one address per iteration. The memory's address input
      /// source is moved onto the tunnel's outer terminal.
      /// </summary>
      static Tunnel CreateAddressInTunnel(ForLoop forLoop, uint count, Terminal addressTerminal)
      {
         var tunnelMode = count == 1 ? TunnelMode.LastValue : TunnelMode.AutoIndexing;
         Tunnel tunnel = forLoop.CreateTunnel(Direction.Input, tunnelMode, PFTypes.UInt32Array1D, PFTypes.UInt32);
         BehavioralSimulationUtilities.ReplaceInputTerminal(addressTerminal, tunnel.GetOuterTerminal(0));

         return tunnel;
      }

      ForLoop
         CreateForLoop(Diagram diagram, uint loopCount)
      {
         // The loop count is a constant wired to LoopMax, so the loop runs a fixed number of times
         // per firing.
         var forLoop = diagram.CreateNode<ForLoop>(this, null, ForLoop.Create);
         diagram.CreateAndConnectConstant(loopCount, PFTypes.UInt32, forLoop.LoopMax.Terminals[0]);
         return forLoop;
      }

      static void CreateAndWireMultiply(Diagram diagram, uint elementsPerToken, Terminal yTerminalSource,
         Terminal xTimesYTerminalConnect)
      {
         // Computes elementsPerToken times the source value and wires the product to the target.
         // This converts a token index into the index of its first element.
         var multiply = MultiplyPrimitive.Create(diagram);
         diagram.CreateAndConnectConstant(elementsPerToken, PFTypes.UInt32, multiply.XTerminal);
         yTerminalSource.ConnectTerminals(multiply.YTerminal);
         multiply.XTimesYTerminal.ConnectTerminals(xTimesYTerminalConnect);
      }

      static LeftShiftRegister CreateAndWireShiftRegister(ForLoop forLoop, ValriTor dataType, Terminal leftInner,
         Terminal rightInner)
      {
         // Wires the left register's inner output into leftInner and rightInner into the right
         // register's inner input. The array therefore flows from each iteration into the next,
         // and the right register's outer terminal gives the final value. Callers reach the right
         // register through AssociatedRightShiftRegister.
         LeftShiftRegister leftShiftRegister = forLoop.CreateShiftRegister(dataType, 1);
         leftShiftRegister.GetInnerTerminal(0, 0).ConnectTerminals(leftInner);
         RightShiftRegister rightShiftRegister = leftShiftRegister.AssociatedRightShiftRegister;
         rightInner.ConnectTerminals(rightShiftRegister.GetInnerTerminal(0, 0));

         return leftShiftRegister;
      }

      void ExecutionOrderCase(RightShiftRegister rightShiftRegisterWrite, Terminal terminal, Terminal feedbackTerminalIn,
         Terminal feedbackTerminalOut)
      {
         // For Simultaneous, reads take the array after all writes of this firing. For
         // ReadOperationFirst and ReadBeforeWrite, reads take the feedback output, which is the
         // array from before any write in this firing. In every case the written array goes back
         // to the feedback input. Any other value throws ArgumentOutOfRangeException.
         switch (ExecutionOrder)
         {
            case ExecutionOrder.Simultaneous:
               rightShiftRegisterWrite.GetOuterTerminal(0).ConnectTerminals(terminal);
               rightShiftRegisterWrite.GetOuterTerminal(0).ConnectTerminals(feedbackTerminalIn);
               break;
            case ExecutionOrder.ReadOperationFirst:
            case ExecutionOrder.ReadBeforeWrite:
               feedbackTerminalOut.ConnectTerminals(terminal);
               rightShiftRegisterWrite.GetOuterTerminal(0).ConnectTerminals(feedbackTerminalIn);
               break;
            default:
               throw new ArgumentOutOfRangeException("Invalid Memory Read/Write Execution Order", innerException: null);
         }
      }

      void BehavioralSimulationTransformSimultaneous(Diagram diagram, ValriTor memDataType, ValriTor memArrayDataType,
         FeedbackNodeCreator arrayFeedbackNode)
      {
         // The counter output is used only as a format item in the overlap warning message.
         Terminal iterationNumberTerminal = BehavioralSimulationUtilities.CreateCounter(diagram, this, 1);

         // This runs before BehavioralSimulationTransformSequential, which moves the address
         // inputs onto loop tunnels. The warning loop connects to the address terminals' sources
         // as they are at this point.
         BehavioralSimulationOverlappedMemoryReadWriteWarning(diagram, iterationNumberTerminal);

         // The rest of the code is the same as SCTL and does not change.
         BehavioralSimulationTransformSequential(diagram, memDataType, memArrayDataType, arrayFeedbackNode);
      }

      void BehavioralSimulationOverlappedMemoryReadWriteWarning(Diagram diagram, Terminal iterationNumberTerminal)
      {
         // Only the first min(reads, writes) address pairs are compared. For example, with 4 reads
         // and 2 writes, read addresses 0 and 1 are checked against write addresses 0 and 1, and
         // the last two reads are not checked.
         uint minReadWrite = Math.Min(ReadsPerFiring, WritesPerFiring);

         // Emit Warning If there is overlap between read and write
         ForLoop forLoop = ForLoop.Create(diagram);
         Diagram loopDiagram = forLoop.Diagram;
         diagram.CreateAndConnectConstant(minReadWrite, PFTypes.UInt32, forLoop.LoopMax.Terminals[0]);

         // The tunnel modes follow the same rule as CreateAddressInTunnel: one access passes a
         // scalar, several are auto-indexed.
         var readTunnelMode = ReadsPerFiring == 1 ? TunnelMode.LastValue : TunnelMode.AutoIndexing;
         Tunnel readTunnel = forLoop.CreateTunnel(Direction.Input, readTunnelMode, PFTypes.UInt32Array1D, PFTypes.UInt32);
         ReadAddressTerminal.GetImmediateSourceTerminal().ConnectTerminals(readTunnel.GetOuterTerminal(0));

         var writeTunnelMode = WritesPerFiring == 1 ? TunnelMode.LastValue : TunnelMode.AutoIndexing;
         Tunnel writeTunnel = forLoop.CreateTunnel(Direction.Input, writeTunnelMode, PFTypes.UInt32Array1D, PFTypes.UInt32);
         WriteAddressTerminal.GetImmediateSourceTerminal().ConnectTerminals(writeTunnel.GetOuterTerminal(0));

         // Equal read and write addresses in the same iteration trigger the overlapped-access
         // warning. The read address and iteration number are formatted into the message.
         IsEqualPrimitive isEqualPrimitive = loopDiagram.CreateNode<IsEqualPrimitive>(this, null, IsEqualPrimitive.Create);
         readTunnel.GetInnerTerminal(0).ConnectTerminals(isEqualPrimitive.XTerminal);
         writeTunnel.GetInnerTerminal(0).ConnectTerminals(isEqualPrimitive.YTerminal);

         BehavioralSimulationEmitWarning(loopDiagram, isEqualPrimitive.IsXEqualToYTerminal,
            LocalizedStrings.MemoryDfir_BehavioralSimulationOverlappedMemoryReadWriteWarning,
            readTunnel.GetInnerTerminal(0),
            iterationNumberTerminal);
      }

      void BehavioralSimulationEmitOutOfBoundsError(Diagram diagram, Terminal addressTerminal, bool isWrite)
      {
         // Addresses are compared with MemorySize - 1. For example, with MemorySize 16 the largest
         // allowed address is 15, and address 16 fails the greater-than test and raises the error.
         int maxMemoryIndex = MemorySize - 1;
         IsGreaterPrimitive isReadGreater = diagram.CreateNode<IsGreaterPrimitive>(this, null, IsGreaterPrimitive.Create);
         addressTerminal.ConnectTerminals(isReadGreater.XTerminal);
         diagram.CreateAndConnectConstant(maxMemoryIndex, PFTypes.Int32, isReadGreater.YTerminal);
         isReadGreater.IsXGreaterThanYTerminal.DataType = PFTypes.Boolean;

         // The message is the localized prefix, then the largest valid index, then a closing
         // bracket. The offending address is formatted into it by FormatIntoString.
         string memoryError = isWrite ? LocalizedStrings.MemoryDfir_BehavioralSimulationEmitWriteAddressOutOfBoundsError + maxMemoryIndex + "]" : 
            LocalizedStrings.MemoryDfir_BehavioralSimulationEmitReadAddressOutOfBoundsError + maxMemoryIndex + "]";
         Terminal errorStringConstant = BehavioralSimulationUtilities.FormatIntoString(diagram, memoryError, addressTerminal);
         BehavioralSimulationUtilities.CreateStatusCheck(diagram, this, isReadGreater.IsXGreaterThanYTerminal,
            errorStringConstant, true);
      }

      /// <summary>
      /// The warning logic sits in a Boolean case structure, so it runs only when
      /// conditionalTerminal is true.
      /// </summary>
      void BehavioralSimulationEmitWarning(Diagram diagram, Terminal conditionalTerminal, string warningMessage, params Terminal[] formatItems)
      {
         CaseStructure caseStructure = BehavioralSimulationUtilities.CreateBooleanCaseStructure(diagram, this,
            "Emit Warning", out Diagram caseDiagram, out Diagram defaultDiagram);
         conditionalTerminal.ConnectTerminals(caseStructure.Selector.GetOuterTerminal(0));

         // The counter lives inside the true case, so it advances only on firings where the
         // condition held. A status check is raised only while that count is below
         // MaxWarningMessages, which limits how many warnings are emitted.
         Terminal counterTerminal = BehavioralSimulationUtilities.CreateCounter(caseDiagram, this, 1);
         Constant maxWarningCount = Constant.Create(caseDiagram, MaxWarningMessages, PFTypes.Int32);

         IsLessPrimitive isLessPrimitive = caseDiagram.CreateNode<IsLessPrimitive>(this, null, IsLessPrimitive.Create);
         counterTerminal.ConnectTerminals(isLessPrimitive.XTerminal);
         maxWarningCount.OutputTerminal.ConnectTerminals(isLessPrimitive.YTerminal);
         isLessPrimitive.IsXLessThanYTerminal.DataType = PFTypes.Boolean;

         Terminal boolTerminalWarning =
            BehavioralSimulationUtilities.FormatIntoString(caseDiagram, warningMessage, formatItems);

         BehavioralSimulationUtilities.CreateStatusCheck(caseDiagram, this, isLessPrimitive.IsXLessThanYTerminal,
            boolTerminalWarning, false);
      }

      ///<inheritdoc/>
      public async Task<DfirRoot> FPGATransformAsync(DspDiagramCompileInfo compileInfo)
      {
         string templateName;

         // The template is chosen from ExecutionOrder. For ReadBeforeWrite, the choice also
         // depends on whether both ReadsPerFiring and WritesPerFiring are 1. Any order not listed
         // uses the default template.
         switch(ExecutionOrder)
         {
            case ExecutionOrder.Simultaneous:
               templateName = @"DSPD_SCTL_PrimTemplate_Memory_Write_Before_Read".NotLocalized() + ".gcdl";
               break;
            case ExecutionOrder.ReadBeforeWrite:
               templateName = ReadsPerFiring == 1 && WritesPerFiring == 1 ?
                  @"DSPD_SCTL_PrimTemplate_Memory_Simultaneous".NotLocalized() + ".gcdl" :
                  @"DSPD_SCTL_PrimTemplate_Memory_Read_Before_Write".NotLocalized() + ".gcdl";
               break;
            default:
               templateName = @"DSPD_SCTL_PrimTemplate_Memory_Simultaneous".NotLocalized() + ".gcdl";
               break;
         }

         DfirRoot dfirRoot = await compileInfo.GetDfirFromTemplateAsync(templateName, ParentDiagram);

         Diagram diagram = dfirRoot.BlockDiagram;

         //Set the InitialValues, Memory Size, RPI and WPI
         List<DataAccessor> accessors = new List<DataAccessor>(diagram.GetAllNodes().OfType<DataAccessor>());

         ValriTor memDataType = DataInTerminal.DataType;
         ValriTor memElementType = PFTypes.GetElementTypeIfArrayUsingEphemeral(memDataType);
         uint elementsPerToken = DataInTerminal.GetElementsPerToken();
         // A scalar memory stores single elements, with MemorySize entries of the element type.
         // Otherwise each memory entry is a whole token of memDataType.
         var isScalar = elementsPerToken == 1;

         // The write node is created in the diagram that holds the write-data placeholder, which
         // can be a nested diagram. The read node is created in the top-level block diagram.
         Diagram parentDiagramForWrite = DSPDHelpers.FindAccessorWithLabel(accessors, "Memory write data".NotLocalized()).ParentDiagram;
         IMemoryCreate memoryCreateNode;
         IMemoryWrite memoryWriteNode;
         IMemoryRead memoryReadNode;

         if (isScalar)
         {
            object memoryInitialValues =
               new ParsedDataValues(InitialValues, MemorySize, memElementType).DataForDfirConstant(memElementType
                  .MakeArray());
            memoryCreateNode = MemoryMethods.CreateMemoryWithInitialValues(diagram,
               "Memory".NotLocalized(), MemoryType.RandomAccessMemory, MemoryMode.CrossClockDomain, 1, memElementType,
               memoryInitialValues as Array);
         }
         else
         {
            object memoryInitialValues =
               new ParsedDataValues(InitialValues, MemorySize, memDataType).CreateDimensionalCorrectCompatibleData();
            memoryCreateNode = MemoryMethods.CreateMemoryWithInitialValues(diagram,
               "Memory".NotLocalized(), MemoryType.RandomAccessMemory, MemoryMode.CrossClockDomain, 1, memDataType,
               memoryInitialValues as Array);
         }

         memoryWriteNode = MemoryMethods.CreateWrite(parentDiagramForWrite);
         memoryReadNode = MemoryMethods.CreateRead(diagram);
         
         // The read node and the write node both take their memory reference from the same create
         // node, so they share one memory.
         WiringHelpers.WireTogether(memoryCreateNode.RefOutTerminal, memoryWriteNode.RefInTerminal, SourceModelIdSource.Local);
         WiringHelpers.WireTogether(memoryCreateNode.RefOutTerminal, memoryReadNode.RefInTerminal, SourceModelIdSource.Local);


         ///Case on the data type for the constant.
         DSPDHelpers.ReplaceAccessorWithObjectConstant(DSPDHelpers.FindAccessorWithLabel(accessors, "Initial value".NotLocalized()),
            isScalar ? memDataType.CreateDefaultValue() : memDataType.CreateDefaultValueAllocatingArrays(), memDataType);

         DSPDHelpers.ReplaceAccessorWithNodeConnection(DSPDHelpers.FindAccessorWithLabel(accessors, "Memory write data".NotLocalized()), memoryWriteNode.DataTerminal);
         DSPDHelpers.ReplaceAccessorWithNodeConnection(DSPDHelpers.FindAccessorWithLabel(accessors, "Memory write address".NotLocalized()), memoryWriteNode.AddressTerminal);
         DSPDHelpers.ReplaceAccessorWithNodeConnection(DSPDHelpers.FindAccessorWithLabel(accessors, "Memory read address".NotLocalized()), memoryReadNode.AddressTerminal);
         DSPDHelpers.ReplaceAccessorWithNodeConnection(DSPDHelpers.FindAccessorWithLabel(accessors, "Memory read data out".NotLocalized()), memoryReadNode.DataTerminal);
         // The reads and writes per firing are cast to int and put into the template as UInt16
         // constants.
         DSPDHelpers.ReplaceAccessorWithNumericConstant(DSPDHelpers.FindAccessorWithLabel(accessors, "RPI".NotLocalized()), (int)ReadsPerFiring, PFTypes.UInt16);
         DSPDHelpers.ReplaceAccessorWithNumericConstant(DSPDHelpers.FindAccessorWithLabel(accessors, "WPI".NotLocalized()), (int)WritesPerFiring, PFTypes.UInt16);

         return dfirRoot;
      }

      ///<inheritdoc />
      public bool IsNotClumpable(ImplementationMode implementationMode)
      {
         // Returns true for every implementation mode.
         return true;
      }
   }
}
