using System.Collections.Generic;

namespace NationalInstruments.Conversion.Classic.Heap.Interfaces
   {
   /// <summary>
   /// Interface for a flat sequence
   /// </summary>
   public interface IFlatSequence : IStructure
      {
      #region Properties
      /// <summary>
      /// Gets the list of subdiagrams for sequence.
      /// </summary>
      [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.List)]
      [HeapTagName(HeapTagName.Sequences)]
      List<SequenceFrame> Sequences { get; }
      #endregion
      }
   }
