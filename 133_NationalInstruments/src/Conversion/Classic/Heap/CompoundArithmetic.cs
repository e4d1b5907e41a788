/*
 * Models a classic compound arithmetic node, storing its operation in mode bits of the node's own
 * flags. The inversion of each input is kept in the GrpLockedMask flag of the matching controller,
 * and the inversion of the output in the same flag of the aggregate controller. Terminal 0 is the
 * output and the inputs follow it, so GetInputTerminal offsets indices by one. On post-traversal a
 * node with exactly two terminals goes to a single-input helper, and any other count becomes a
 * growable node chosen by Mode.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Core;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
   /// <summary>
   /// This class represents the LabVIEW 'dio:CompoundArithmeticClass' class.
   /// </summary>
   [ClassID(ClassID.CompoundArithmetic)]
   public class CompoundArithmetic : GrowNode, ICompoundArithmetic
   {
      /// <summary>
      /// Flags the Mode setter keeps: none of the four mode bits (GrpLockedMask, GrpSelfDispMask,
      /// TabSizeMask, GrpIndependentObjectsMask) is listed, so ANDing with this mask drops the old
      /// mode, and any other flag absent from the list is dropped too.
      /// </summary>
      private const BasicObjectFlag NonModeFlagsMask = BasicObjectFlag.IndicatorOnly | BasicObjectFlag.CanUseImmediateDraw | BasicObjectFlag.Underlap | BasicObjectFlag.Hidden
                                                  | BasicObjectFlag.NoSelectMask | BasicObjectFlag.NoGrowMask
                                                  | BasicObjectFlag.TermVisibleMask | BasicObjectFlag.AsyncMask | BasicObjectFlag.NoChgOwnerMask
                                                  | BasicObjectFlag.NonFunctionMask | BasicObjectFlag.NoTextEditMask | BasicObjectFlag.NoPopUpMask
                                                  | BasicObjectFlag.FloatingMask | BasicObjectFlag.StubbedDCOMask | BasicObjectFlag.TempShowMask
                                                  | BasicObjectFlag.LvsbLinkErrorMask | BasicObjectFlag.BadSubDDOExternalMask | BasicObjectFlag.WizardObjectFlag
                                                  | BasicObjectFlag.GrpNoDCOMask | BasicObjectFlag.XctlHasBkupInfo | BasicObjectFlag.TabAsFlatMask
                                                  | BasicObjectFlag.ClusterAutoSizeHorizontalMask | BasicObjectFlag.ClusterAutoSizeVerticalMask
                                                  | BasicObjectFlag.ClearColorChgMask | BasicObjectFlag.ClusterAutoArrangeHorizontalMask
                                                  | BasicObjectFlag.ClusterAutoArrangeVerticalMask | BasicObjectFlag.DeferUpdates | BasicObjectFlag.DuplicateRadioItemMask | BasicObjectFlag.PictMenuActualSize;

      /// <summary>
      /// The compound arithmetic node mode.
      /// </summary>
      public CompoundArithmeticMode Mode
      {
         get
         {
            // Only the bits under PrimBinopModeMask are compared, so other flags on the node do
            // not affect the result; any masked value other than the five listed throws.
            switch (Flags & BasicObjectFlag.PrimBinopModeMask)
            {
               case BasicObjectFlag.None:
                  return CompoundArithmeticMode.Add;
               case BasicObjectFlag.GrpLockedMask:
                  return CompoundArithmeticMode.Multiply;
               case BasicObjectFlag.GrpSelfDispMask:
                  return CompoundArithmeticMode.And;
               case BasicObjectFlag.TabSizeMask:
                  return CompoundArithmeticMode.Or;
               case BasicObjectFlag.GrpIndependentObjectsMask:
                  return CompoundArithmeticMode.ExclusiveOr;
               default:
                  throw new InvalidStateException("Invalid mode for Compound Arithmetic node");
            }
         }
         set
         {
            // Clearing first makes the setter replace the mode rather than add a bit to the old
            // one; for example, switching from Multiply to Or removes GrpLockedMask before
            // TabSizeMask is set.
            Flags &= NonModeFlagsMask;

            switch (value)
            {
               case CompoundArithmeticMode.Add:
                  // Add is encoded by the None value that the getter maps to Add, so after the
                  // clear above no other mode bit remains.
                  SetFlag(BasicObjectFlag.None, true);
                  break;
               case CompoundArithmeticMode.Multiply:
                  SetFlag(BasicObjectFlag.GrpLockedMask, true);
                  break;
               case CompoundArithmeticMode.And:
                  SetFlag(BasicObjectFlag.GrpSelfDispMask, true);
                  break;
               case CompoundArithmeticMode.Or:
                  SetFlag(BasicObjectFlag.TabSizeMask, true);
                  break;
               case CompoundArithmeticMode.ExclusiveOr:
                  SetFlag(BasicObjectFlag.GrpIndependentObjectsMask, true);
                  break;
               default:
                  throw new InvalidStateException("Invalid mode for Compound Arithmetic node");
            }
         }
      }

      /// <summary>
      /// Enumerable of booleans is true if the corresponding input of the node is inverted.  This value is in the controller.
      /// </summary>
      public IEnumerable<bool> InvertedInputs
      {
         // Yields one value per controller, in controller order; the GrpLockedMask bit is read
         // from each controller here, not from the node, where the same bit encodes Multiply.
         get { return Controllers.Select(controller => controller.GetFlag(BasicObjectFlag.GrpLockedMask)); }
      }

      /// <summary>
      /// Sets the corresponding flag in the controller specified by the index.
      /// </summary>
      /// <param name="index">Index of the controller.</param>
      /// <param name="inverted">The inverted value.  true If the input is inverted. </param>
      public void SetInputInvertedStatus(int index, bool inverted)
      {
         Controllers[index].SetFlag(BasicObjectFlag.GrpLockedMask, inverted);
      }

      /// <summary>
      /// True if the output of the compound arithmetic (plus or times) node is inverted.  This value is held in this object.
      /// </summary>
      public bool InvertedOutput
      {
         // The output inversion is read from and written to AggregateController rather than this
         // node's Flags.
         get { return AggregateController.GetFlag(BasicObjectFlag.GrpLockedMask); }
         set { AggregateController.SetFlag(BasicObjectFlag.GrpLockedMask, value); }
      }

      /// <summary>
      /// The output terminal.
      /// </summary>
      public Terminal OutputTerminal
      {
         get { return Terminals[0]; }
      }

      /// <summary>
      /// Gets the input terminal by index.
      /// </summary>
      /// <returns>The terminal.</returns>
      public Terminal GetInputTerminal(int index)
      {
         // Inputs start at terminal 1, so the largest valid index is Terminals.Count - 2; with
         // three terminals, index 1 returns Terminals[2], while index 2 gives 3 >= 3 and throws.
         if (index + 1 >= Terminals.Count)
         {
            throw new InvalidStateException("Index out of range");
         }

         // +1 because the first terminal is the output terminal
         return Terminals[index + 1];
      }

      /// <inheritdoc />
      internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
      {
         // Two terminals means the output plus one input, which is handed to a separate
         // single-input conversion helper instead of becoming a growable arithmetic node.
         if (Terminals.Count() == 2)
         {
            ClassicConversionHelpers.ConvertSingleInputCompoundArithmeticNode(context, this, context.TerminalMapping, context.ErrorLog);
         }
         else
         {
            GrowableArithmeticNode nextGenNode;

            // Reading Mode throws InvalidStateException for an unrecognized flag value, so that
            // exception is raised before this switch's default case can run.
            switch (Mode)
            {
               case CompoundArithmeticMode.Add:
                  nextGenNode = context.VirtualInstrument.CreateNode<Add>();
                  break;
               case CompoundArithmeticMode.Multiply:
                  nextGenNode = context.VirtualInstrument.CreateNode<Multiply>();
                  break;
               case CompoundArithmeticMode.And:
                  nextGenNode = context.VirtualInstrument.CreateNode<LogicalAnd>();
                  break;
               case CompoundArithmeticMode.Or:
                  nextGenNode = context.VirtualInstrument.CreateNode<LogicalOr>();
                  break;
               case CompoundArithmeticMode.ExclusiveOr:
                  nextGenNode = context.VirtualInstrument.CreateNode<LogicalExclusiveOr>();
                  break;
               default:
                  throw new System.InvalidOperationException("Invalid mode for Compound Arithmetic node.");
            }
            ClassicConversionHelpers.ConvertGrowableNode(context, this, nextGenNode);
            // Both the classic node and the converted node are passed to the diagram builder for
            // the inverted-terminal setup, and the node is added only after that.
            context.DiagramBuilder.SetCompoundArithmeticInvertedTerminals(this, nextGenNode);
            ClassicConversionHelpers.AddNode(context, this, nextGenNode);
         }
         return AsyncHelpers.CompletedTask;
      }
   }
}
