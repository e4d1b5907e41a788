using System.Collections.Generic;

namespace NationalInstruments.Conversion.Classic.Heap.Interfaces
   {
   /// <summary>
   /// Structure interface combining node terminals and sizing, adding its tunnels and the number of
   /// subdiagrams it holds.
   /// </summary>
   public interface IStructure : INode, ISizedNode
      {
      #region Properties
      /// <summary>
      /// Gets the tunnels in a structure
      /// </summary>
      List<ITunnel> Tunnels { get; }
      /// <summary>
      /// Gets the number of subdiagram in a structure
      /// </summary>
      int DiagramCount { get; }
      #endregion
      }
   }
