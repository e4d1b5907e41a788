using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NextGenNestedDiagram = NationalInstruments.VI.SourceModel.DisableDiagram;
using BorderNode = NationalInstruments.SourceModel.BorderNode;
using DisableStructure = NationalInstruments.VI.SourceModel.DisableStructure;

namespace NationalInstruments.Conversion.Classic.Heap
{
   /// <summary>
   /// This class represents the LabVIEW 'dio:CommentClass' class.
   /// </summary>
   [ClassID(ClassID.Comment)]
   public class Comment : MultiFrameStructure
   {
      /// <summary>
      /// This is the heap class number used to read each CommentSelInfoArray entry as a
      /// CommentSelectorInfo.
      /// </summary>
      private const int CommentSelectorInfoHeapClass = 915;

      /// <summary>
      /// Heap pointer to the value of 'Sel String' in the block diagram context.
      /// </summary>
      [HeapTagName(HeapTagName.SelString)]
      [TagDataType(TagDataType.ScopedObject)]
      public BasicObject SelString { get; set; }

      /// <summary>
      /// The dataspace containing this structure.
      /// </summary>
      [HeapTagName(HeapTagName.DataspaceOffset)]
      [TagDataType(TagDataType.IgnoredInt32)]
      public int DataspaceOffset { get; set; }

      /// <summary>
      /// The dataspace type index.
      /// </summary>
      [HeapTagName(HeapTagName.DataspaceTypeIndex)]
      [TagDataType(TagDataType.Int32)]
      public int TypeMapIndex { get; set; }

      /// <summary>
      /// ActiveDiagram field.
      /// </summary>
      [HeapTagName(HeapTagName.ActiveDiagram)]
      [TagDataType(TagDataType.Int16)]
      public short ActiveCase { get; set; }

      /// <summary>
      /// DefaultDiagram field.
      /// </summary>
      [HeapTagName(HeapTagName.DefaultDiag)]
      [TagDataType(TagDataType.Int16)]
      public short DefaultCase { get; set; }

      /// <summary>
      /// Bool true if this structure is in comment mode.
      /// </summary>
      [HeapTagName(HeapTagName.CommentMode)]
      [TagDataType(TagDataType.FirstType)]
      public bool CommentMode { get; set; }

      /// <summary>
      /// m_selLabFlags
      /// </summary>
      [HeapTagName(HeapTagName.CommentSelLabFlags)]
      [TagDataType(TagDataType.Int32)]
      [ClassicSource("//labview/branches/2010/dev/source/heapobjs/CommentNode.cpp#15", Symbol = "CommentNode::GetSavableTags")]
      public int SelLabFlags { get; set; }

      /// <summary>
      /// m_selLabData
      /// </summary>
      [HeapTagName(HeapTagName.CommentSelLabData)]
      [TagDataType(TagDataType.Int32)]
      [ClassicSource("//labview/branches/2010/dev/source/heapobjs/CommentNode.cpp#15", Symbol = "CommentNode::GetSavableTags")]
      public int SelLabData { get; set; }

      /// <summary>
      /// If true this structure is in disable mode, otherwise it is an enable structure.
      /// </summary>
      [HeapTagName(HeapTagName.TypeEnableMode)]
      [TagDataType(TagDataType.FirstType)]
      [ClassicSource("//labview/branches/2018/dev/source/heapobjs/CommentNode.cpp#7", Symbol = "CommentNode::m_typeEnableMode")]
      public bool TypeEnableMode { get; set; }

      /// <summary>
      /// The collection of <see cref="CommentSelectorInfo"/> objects for this node.
      /// </summary>
      [HeapTagName(HeapTagName.CommentSelInfoArray)]
      [TagDataType(TagDataType.List)]
      [PropertyContextHeapClass(CommentSelectorInfoHeapClass, typeof(CommentSelectorInfo))]
      public List<CommentSelectorInfo> CommentSelInfoArray { get; set; } = new List<CommentSelectorInfo>();

      /// <inheritdoc />
      internal override Task DoPreTraversalAsync(BasicObjectConversionContext context)
      {
         var disableStructure = context.VirtualInstrument.CreateNode<DisableStructure>();
         // The structure is registered before diagrams and tunnels are added, because later steps
         // look it up through the context.
         SetConvertedStructure(context, disableStructure);

         disableStructure.Top = Bounds.Top;
         disableStructure.Left = Bounds.Left;

         // A type-enable structure is still converted as a disable structure; only a message is
         // logged.
         if (TypeEnableMode)
         {
            context.ErrorLog.LogMessage(ConversionMessageFactory.TypeSpecializationStructureNotSupported());
         }

         // One empty nested diagram is created per source frame, sized to the whole structure
         // bounds, so that index i maps directly to frame i.
         for (int i = 0; i < Diagrams.Count; i++)
         {
            var diagram = NextGenNestedDiagram.Create(ElementCreateInfo.ForNew);
            diagram.Width = Bounds.Width;
            diagram.Height = Bounds.Height;
            disableStructure.InsertDisableDiagram(i, diagram);
         }

         // Set the selected nested diagram brefore adding the disable conditions
         if (ActiveCase >= 0 && ActiveCase < disableStructure.NestedDiagrams.Count())
         {
            if (!(disableStructure.NestedDiagrams.ElementAt(ActiveCase) is NextGenNestedDiagram))
            {
               throw new InvalidStateException("Expected a DisableDiagram");
            }
            disableStructure.ActiveDiagram = (NextGenNestedDiagram)disableStructure.NestedDiagrams.ElementAt(ActiveCase);
         }

         // DiagramIndex is not range checked, so an out-of-range value makes ElementAt throw.
         if (!(disableStructure.NestedDiagrams.ElementAt(DiagramIndex) is NextGenNestedDiagram))
         {
            throw new InvalidStateException("Expected a DisableDiagram");
         }
         disableStructure.SelectedDiagram = disableStructure.NestedDiagrams.ElementAt(DiagramIndex);

         var count = Diagrams.Count();
         for (int i = 0; i < count; i++)
         {
            NextGenNestedDiagram diagram = disableStructure.NestedDiagrams.ElementAt(i) as NextGenNestedDiagram;
            if (diagram == null)
            {
               throw new InvalidStateException("Expected a DisableDiagram");
            }

            DisableCondition disableCondition;

            // In comment mode, only the frame at ActiveCase is enabled; if ActiveCase matches no
            // frame, every frame is disabled.
            if (CommentMode == true)
            {
               //If in comment mode just accept the Active case marker and all other frames are disabled
               disableCondition = new DisableCondition(i == ActiveCase ? "Enabled" : "Disabled");
            }
            else
            {
               //if not in comment mode, set the frames to have the disable configuration in accordance with the selector+labels
               //and if this diagram is set to be the default, then set it accordingly
               if (i == DefaultCase)
               {
                  // This diagram is the default, so set it up as so...
                  disableStructure.DefaultDiagram = diagram;
               }
               // This requires CommentSelInfoArray to hold at least as many entries as there are
               // frames, otherwise ElementAt throws. A null expression yields an empty condition.
               ExpressionNode expression = CommentSelInfoArray.ElementAt(i).ExpressionRoot;
               disableCondition = new DisableCondition(expression != null ? expression.ToNextGenExpression(false) : string.Empty);
            }
            diagram.AddCondition(disableCondition);
         }

         ClassicConversionHelpers.AddStructure(context.VirtualInstrument, this, disableStructure);

         // Tunnels are added after the structure is registered, because SetupDisableTunnel records
         // each one in TunnelMap for later wiring.
         StructureUtilities.AddTunnels<DisableStructure>(this, disableStructure, context, SetupDisableTunnel);

         // This check catches diagrams inserted or lost during tunnel setup, which would break the
         // index mapping between source frames and nested diagrams.
         if (Diagrams.Count() != disableStructure.NestedDiagrams.Count())
         {
            throw new InvalidStateException("Classic and NextGen versions of the same structure have different number of nested diagrams");
         }

         return Core.AsyncHelpers.CompletedTask;
      }

      /// <summary>
      /// This method only accepts CommentTunnel instances and keeps each tunnel at its original
      /// position within the structure.
      /// </summary>
      private BorderNode SetupDisableTunnel(DisableStructure disableStructure, bool indicatorOnly, ITunnel classicTunnel,
                                            BasicObjectConversionContext context)
      {
         var classicCommentTunnel = classicTunnel as CommentTunnel;
         if (classicCommentTunnel == null)
         {
            throw new InvalidStateException("Expected a CommentTunnel");
         }

         var disableTunnel = ClassicConversionHelpers.CreateTunnel<DisableTunnel>(disableStructure,
                                                                                  indicatorOnly,
                                                                                  new System.Drawing.Point(classicTunnel.Bounds.X, classicTunnel.Bounds.Y));

         TunnelMap[classicCommentTunnel] = disableTunnel;

         // The default-if-unwired setting comes from a reused flag bit on the source tunnel.
         disableTunnel.DefaultIfUnwired = classicCommentTunnel.UseDefaultIfUnwired;

         ClassicConversionHelpers.SetupTunnelBase(classicTunnel, disableTunnel, context.TerminalMapping);

         return disableTunnel;
      }
   }
}
