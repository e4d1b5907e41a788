/*
 * Bit flags selecting whether implicit use covers an item, its members, or both.
 */
using System;
using System.ComponentModel;
namespace NationalInstruments.Restricted
{
  [EditorBrowsable(EditorBrowsableState.Never)]
  [Flags]
  public enum ImplicitUseTargetFlags
  {
    Default = Itself,
    Itself = 1,
    Members = 2,
    WithMembers = Itself | Members,
  }
}
