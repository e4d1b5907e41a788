using System.Collections.Generic;

namespace NationalInstruments.Conversion.Classic.Heap.Interfaces
   {
   /// <summary>
   /// Interface for a tunnel and its derivatives
   /// </summary>
   public interface ITunnel : IPositionedObject
      {
      #region Properties
      /// <summary>
      /// Gets if this tunnel is indicator only (output). Cannot be used for inputs.
      /// </summary>
      bool IndicatorOnly { get; }

      /// <summary>
      /// Gets the terminal inside the structure at the given index if register size is greater than 1.
      /// </summary>
      Terminal GetInnerTerminal(int index);

      /// <summary>
      /// Gets the terminal outside the structure.
      /// </summary>
      Terminal OuterTerminal { get; }


      /// <summary>
      /// Gets/Sets a list of terminal on this node.
      /// </summary>
      List<Terminal> Terminals { get; }
      #endregion
      }
   }
