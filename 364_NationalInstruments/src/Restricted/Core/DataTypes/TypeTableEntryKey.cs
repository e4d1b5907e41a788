/*
 * Wraps an entry so that hash sets compare by object identity, whatever equality the entry itself
 * defines.
 */
using System;
using System.Runtime.CompilerServices;

namespace NationalInstruments.Restricted.Core.DataTypes
{
  internal struct TypeTableEntryKey : IEquatable<TypeTableEntryKey>
  {
    private readonly TypeTableEntry _entry;

    public TypeTableEntryKey(TypeTableEntry entry)
    {
      _entry = entry;
    }

    public TypeTableEntry Entry
    {
      get { return _entry; }
    }

    /// <summary>
    /// Uses the runtime identity hash, so any override of GetHashCode on the entry is ignored.
    /// </summary>
    public override int GetHashCode()
    {
      return RuntimeHelpers.GetHashCode(_entry);
    }

    /// <summary>
    /// HashSet's default comparer calls this IEquatable method, so two distinct but structurally
    /// equal entries stay separate keys.
    /// </summary>
    public bool Equals(TypeTableEntryKey others)
    {
      return ReferenceEquals(_entry, others._entry);
    }
  }
}
