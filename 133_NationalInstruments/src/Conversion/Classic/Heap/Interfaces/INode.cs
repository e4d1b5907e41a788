using System.Collections.Generic;

namespace NationalInstruments.Conversion.Classic.Heap.Interfaces
   {
   /// <summary>
   /// Interface all Block Diagram nodes
   /// </summary>
   public interface INode : IPositionedObject
      {

      #region Properties
      /// <summary>
      /// Gets all input terminals on the contributor
      /// </summary>
      IEnumerable<Terminal> InputTerminals { get; }
      /// <summary>
      /// Gets all output terminals on contributor
      /// </summary>
      IEnumerable<Terminal> OutputTerminals { get; }

      /// <summary>
      /// Gets all terminals on the node.
      /// </summary>
      List<Terminal> Terminals { get; }
      #endregion
      }
   }
