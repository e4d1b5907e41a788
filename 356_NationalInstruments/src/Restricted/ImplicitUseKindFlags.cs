/*
 * Bit flags for kinds of implicit use, which combine with bitwise OR.
 */
using System;
using System.ComponentModel;
namespace NationalInstruments.Restricted
{
  [EditorBrowsable(EditorBrowsableState.Never)]
  [Flags]

  public enum ImplicitUseKindFlags
  {

    /// <summary>
    /// Default equals 1|2|4 = 7, leaving out the 8 flag.
    /// </summary>
    Default = Access | Assign | InstantiatedWithFixedConstructorSignature,

    Access = 1,
    Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8
  }
}
