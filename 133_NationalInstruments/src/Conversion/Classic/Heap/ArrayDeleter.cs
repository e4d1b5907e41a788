using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Conversion.Classic.Types;
using System.Collections;
using IRankAdaptiveNode = NationalInstruments.Conversion.Classic.Heap.Interfaces.IRankAdaptiveNode;
using System.Threading.Tasks;using NationalInstruments.VI.SourceModel;using Convert = System.Convert;

namespace NationalInstruments.Conversion.Classic.Heap
{
  /// <summary>
/// Represents a heap object of type ClassID.ArrayDeleter
/// </summary>
  [ClassID(ClassID.ArrayDeleter)]
  public class ArrayDeleter : GrowArray, IRankAdaptiveNode
    {
      /// <summary>
/// Gets or sets SourceDataController property.
/// </summary>
      [HeapTagName(HeapTagName.SourceController4)]
      [TagDataTypeAttribute(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ScopedObject)]
      public DataController SourceDataController { get; set; }
      /// <summary>
/// Gets or sets LengthController property.
/// </summary>
      [HeapTagName(HeapTagName.LengthController)]
      [TagDataTypeAttribute(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ScopedObject)]
      public DataController LengthController { get; set; }
        
      /// <summary>
      /// The base output order is reversed so that the outputs line up with the order of the new
      /// node's output terminals.
      /// </summary>
      public override IEnumerable<Terminal> OutputTerminals
      {
        get
        {
          return base.OutputTerminals.Reverse();
        }
      }
      /// <summary>
/// Gets or sets DeleteController property.
/// </summary>
      [HeapTagName(HeapTagName.DeleteController)]
      [TagDataTypeAttribute(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ScopedObject)]
      public DataController DeleteController { get; set; }
      
      internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
      {
      var deleteFromArrayNode = context.VirtualInstrument.CreateNode<global::NationalInstruments.VI.SourceModel.DeleteFromArray>();
        // Uses the rank-adaptive conversion, which reads Rank to size the node's dimension inputs.
        ClassicConversionHelpers.ConvertRankAdaptiveNode(context, this, deleteFromArrayNode);
        ClassicConversionHelpers.AddNode<global::NationalInstruments.VI.SourceModel.DeleteFromArray>(context, this, deleteFromArrayNode);
        return Core.AsyncHelpers.CompletedTask;
      }
      
      /// <summary>
      /// Rank is the number of dimensions of the source array, e.g. 2 for a 2D array. A source that
      /// is not an array throws NotSupportedException instead of guessing.
      /// </summary>
      public int Rank { 
          get
          {
            if (SourceDataController != null)
            {
                if (!(SourceDataController.Type is ArrayType))
                    throw new System.NotSupportedException("Expected an array.");

                return ((ArrayType) SourceDataController.Type).Dimensions.Count;
            }
            else
                // The current untyped array constant convention is to assume that a 
                // Delete from Array node following an untyped array constant will, in fact, have rank 1.
                return 1;
          }
      }
    }
}
