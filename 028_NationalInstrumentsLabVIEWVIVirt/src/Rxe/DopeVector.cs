/*
 * Holds five 16-bit values for one vector record and writes them to an RXE stream. Callers fill it
 * through the constructor, then call WriteToStream to append the record.
 */
using System.IO;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Rxe
{
  [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace",
        Justification = "TODO")]
  internal struct DopeVector
  {
    private ushort _offset;
    private ushort _elementSize;
    private ushort _elementCount;
    private ushort _backPointer;
    private ushort _linkIndex;

    /// <summary>
    /// Values are stored exactly as given, with no checks; a default instance instead has every
    /// field at zero.
    /// </summary>
    internal DopeVector(ushort offset, ushort elementSize, ushort elementCount,
      ushort backPointer, ushort linkIndex)
    {
      _offset = offset;
      _elementSize = elementSize;
      _elementCount = elementCount;
      _backPointer = backPointer;
      _linkIndex = linkIndex;
    }

    /// <summary>
    /// Writes each field with one WriteUInt16ToStream call, in declaration order; that order is the
    /// record layout, so reordering these calls changes the output format.
    /// </summary>
    internal void WriteToStream(MemoryStream stream)
    {
      RxeStreamBuilder.WriteUInt16ToStream(_offset, stream);
      RxeStreamBuilder.WriteUInt16ToStream(_elementSize, stream);
      RxeStreamBuilder.WriteUInt16ToStream(_elementCount, stream);
      RxeStreamBuilder.WriteUInt16ToStream(_backPointer, stream);
      RxeStreamBuilder.WriteUInt16ToStream(_linkIndex, stream);
    }
  }
}
