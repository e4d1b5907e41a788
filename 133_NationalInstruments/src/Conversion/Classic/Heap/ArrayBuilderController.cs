/*
 * One controller type serves both the ABuildDCO and the MergeSignalDCO class IDs. Its flag is what
 * ArrayBuilder reads through its first controller to decide whether Build Array concatenates its
 * inputs.
 */
using System;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using System.Threading.Tasks;using NationalInstruments.VI.SourceModel;using Convert = System.Convert;

namespace NationalInstruments.Conversion.Classic.Heap
{
  /// <summary>
/// Represents a heap object of type ClassID.ABuildDCO or ClassID.MergeSignalDCO
/// </summary>
  [ClassID(ClassID.ABuildDCO)]
  [ClassID(ClassID.MergeSignalDCO)]
  public class ArrayBuilderController : BlockDiagramController
    {
      /// <summary>
/// Gets Flag data property.
/// </summary>
      public bool ConcatenateInputs
      {
      	 get
      	 {
      	     // The concatenate choice is kept in the bit named GrpLockedMask.
      	     return GetFlag(BasicObjectFlag.GrpLockedMask);
      	 }
      	 set
      	 {
      	 	 SetFlag(BasicObjectFlag.GrpLockedMask, value);
      	 }
      }
    }
}
