/*
 * Parameter flags use the lowest three bits and can be combined; for example, Constant with
 * ParamTypeOnly gives 5.
 */
using System;

namespace NationalInstruments.Conversion.Classic.Heap
{
  [ClassicSource("//labview/branches/2010/dev/source/include/LabVIEW/ObjectFlags.h#7")]
  [Flags]
  public enum ParameterInfoFlags
  {
    /// <summary>
    /// Each member is one distinct bit, so each can be tested independently of the others.
    /// </summary>
    [ClassicSource("//labview/branches/2010/dev/source/include/LabVIEW/ObjectFlags.h#7", Symbol = "extFuncParamConst")]
    Constant = 0x0000_0001,
    [ClassicSource("//labview/branches/2010/dev/source/include/LabVIEW/ObjectFlags.h#7", Symbol = "extFuncParamInstanceDP")]
    InstanceDP = 0x0000_0002,
    [ClassicSource("//labview/branches/2010/dev/source/include/LabVIEW/ObjectFlags.h#7", Symbol = "extFuncParamTypeOnly")]
    ParamTypeOnly = 0x0000_0004
  }
}
