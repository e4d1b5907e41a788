using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
   /// <summary>
   /// Represents a Wire.
   /// </summary>
   public sealed class Wire : Node
   {
      private Wire(Diagram parentDiagram, IList<Terminal> terminals)
         : base(parentDiagram)
      {
         Verifier.VerifyArgumentIsNotNull(parentDiagram, nameof(parentDiagram));
         Verifier.VerifyArgumentIsNotNull(terminals, nameof(terminals));

         foreach (var terminal in terminals)
         {
            // Each wire terminal takes the opposite direction of the terminal it connects to, so
            // wiring to an output creates a wire input.
            var newTerminal = CreateTerminal(terminal.Direction.GetOppositeDirection(), terminal.DataType);
            newTerminal.ConnectTo(terminal);
         }
      }

      private Wire(Diagram newParentDiagram, Wire nodeToCopy, NodeCopyInfo copyInfo)
        : base(newParentDiagram, nodeToCopy, copyInfo)
      {
      }

      /// <inheritdoc />
      protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
         return new Wire((Diagram)newParentNode, this, copyInfo);
      }

      /// <summary>
      /// Gets the sink terminals of this wire.  This includes all the output terminals.
      /// </summary>
      public EnumerableView<Terminal> SinkTerminals => OutputTerminals;

      /// <summary>
      /// Gets the source terminal of a valid wire.  Wires with exclusively bidirectional terminals should not call this function.
      /// </summary>
      /// <returns>The source terminal.</returns>
      /// <exception cref="InvalidOperationException">If the wire has no source terminal.</exception>
      public Terminal SourceTerminal
      {
         get
         {
            if (!TryGetSourceTerminal(out var terminal))
            {
               throw new InvalidOperationException("Wire does not have a source terminal.");
            }
            return terminal;
         }
      }

      /// <summary>
      /// Attempts to get the source terminal of a wire.
      /// </summary>
      /// <param name="result">Contains the source terminal on exit if one exists.  This terminal is not necessarily the target's source terminal (the propagator).</param>
      /// <returns>True if the exit status.</returns>
      public bool TryGetSourceTerminal(out Terminal result)
      {
         // Any input terminal is taken as the source. When there are several, the first one wins.
         result = InputTerminals.FirstOrDefault();
         if (result != null)
         {
            return true;
         }

         // The Count check matters because All returns true for a wire with no terminals. Without
         // it, an empty wire would reach Terminals[0].
         if (Terminals.All(Terminal.IsBidirectionalPredicate) && Terminals.Count > 0)
         {
            result = Terminals[0];
            return true;
         }
         return false;
      }

      /// <summary>
      /// Creates a wire.
      /// </summary>
      /// <param name="parentDiagram">The parent diagram.</param>
      /// <param name="terminals">Initial Terminal. Can be empty.</param>
      /// <returns>Returns the created Wire</returns>
      public static Wire Create(Diagram parentDiagram, List<Terminal> terminals)
      {
         Verifier.VerifyArgumentIsNotNull(parentDiagram, nameof(parentDiagram));
         return new Wire(parentDiagram, terminals);
      }

      /// <summary>
      /// Creates a Wire.
      /// </summary>
      /// <param name="parentDiagram">The diagram in which to add the Wire.</param>
      /// <param name="terminalArray">The array of Terminals</param> 
      /// <returns>Returns the created Wire</returns>
      public static Wire Create(Diagram parentDiagram, params Terminal[] terminalArray)
      {
         Verifier.VerifyArgumentIsNotNull(parentDiagram, nameof(parentDiagram));
         return new Wire(parentDiagram, terminalArray);
      }

      /// <inheritdoc />
      public override void AcceptVisitor(INodeVisitor visitor)
      {
         visitor.VisitWire(this);
      }

      /// <summary>
      /// Creates a diagram output terminal for this Wire.
      /// </summary>
      /// <returns>Returns the created newly diagram output terminal</returns>
      public Terminal CreateBranch()
      {
         var terminal = CreateTerminal(Direction.Output);

         NotifyPropertyChange(nameof(Terminals));

         return terminal;
      }

      /// <summary>
      /// Removes an output terminal on this Wire.
      /// </summary>
      /// <param name="outputTerminal">The output terminal to be removed.</param>
      /// <exception cref="InvalidOperationException">If the output terminal is not actually an output terminal or belongs to some other wire.</exception>
      /// <exception cref="InvalidOperationException">If the output terminal is connected.</exception>
      public void RemoveOutput(Terminal outputTerminal)
      {
         Verifier.VerifyArgumentIsNotNull(outputTerminal, nameof(outputTerminal));

         // Only unconnected output terminals can be removed, so no connection is left dangling.
         if (outputTerminal.IsConnected || !outputTerminal.IsOutput)
         {
            throw new InvalidOperationException("Cannot remove connected/non-output Wire terminal.");
         }

         if (!ReferenceEquals(outputTerminal.ParentNode, this))
         {
            throw new InvalidOperationException("Terminal to be deleted belongs to some other wire.");
         }

         RemoveTerminalAtIndex(outputTerminal.Index);
      }

      /// <summary>
      /// Removes multiple output terminals on this Wire.
      /// </summary>
      /// <param name="outputTerminals">The output terminals to be removed.</param>
      /// <exception cref="InvalidOperationException">If a terminal is not actually an output terminal or belongs to some other wire.</exception>
      /// <exception cref="InvalidOperationException">If a terminal is connected.</exception>
      public void RemoveOutputs(ISet<Terminal> outputTerminals)
      {
         Verifier.VerifyArgumentIsNotNull(outputTerminals, nameof(outputTerminals));

         // Every terminal is checked before any is removed, so a bad entry throws and leaves the
         // wire unchanged.
         foreach (var terminal in outputTerminals)
         {
            if (terminal.IsConnected || !terminal.IsOutput)
            {
               throw new InvalidOperationException("Cannot remove connected/non-output Wire terminal.");
            }

            if (!ReferenceEquals(terminal.ParentNode, this))
            {
               throw new InvalidOperationException("Terminal to be deleted belongs to some other wire.");
            }
         }

         RemoveTerminals(outputTerminals);
      }

      /// <inheritdoc />
      public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
      {
         if (GetType() != compareAgainst.GetType())
         {
            return false;
         }

         if (Terminals.Count != compareAgainst.Terminals.Count)
         {
            return false;
         }

         if (InputTerminals.Count != compareAgainst.InputTerminals.Count)
         {
            return false;
         }

         if (OutputTerminals.Count != compareAgainst.OutputTerminals.Count)
         {
            return false;
         }

         var other = (Wire)compareAgainst;
         // The sets ignore order and duplicates. Sinks of {int, int, string} and {int, string,
         // string} compare as equal, while {int, int} and {int, string} do not.
         var sinkTerminalSet1 = new HashSet<ValriTor>();
         var sinkTerminalSet2 = new HashSet<ValriTor>();
         // The output counts already matched, so indexing into the other wire's sinks stays in
         // range.
         for (int i = 0; i < SinkTerminals.Count; ++i)
         {
            sinkTerminalSet1.Add(SinkTerminals.ElementAt(i).DataType);
            sinkTerminalSet2.Add(other.SinkTerminals.ElementAt(i).DataType);
         }

         if (!sinkTerminalSet1.SetEquals(sinkTerminalSet2))
         {
            return false;
         }

         var inputTerminalSet1 = new HashSet<ValriTor>();
         foreach (var terminal in InputTerminals)
         {
            inputTerminalSet1.Add(terminal.DataType);
         }

         var inputTerminalSet2 = new HashSet<ValriTor>();
         foreach (var terminal in other.InputTerminals)
         {
            inputTerminalSet2.Add(terminal.DataType);
         }

         if (!inputTerminalSet1.SetEquals(inputTerminalSet2))
         {
            return false;
         }

         // Intentionally not checking the outputTerminalSet because OutputTerminals are wire sink terminals
         return true;
      }
   }
}
