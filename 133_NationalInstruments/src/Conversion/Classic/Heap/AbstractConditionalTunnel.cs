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
/// Represents an abstract heap object of base type ClassID.AbstractConditionalTunnel
/// </summary>
  [ClassID(ClassID.AbstractConditionalTunnel)]
  public abstract class AbstractConditionalTunnel : Tunnel
    {
      /// <summary>
/// Gets or sets TunnelLink property.
/// </summary>
      [HeapTagName(HeapTagName.TunnelLink)]
      [TagDataTypeAttribute(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ScopedObject)]
      public AbstractConditionalTunnel TunnelLink { get; set; }
    }
}
