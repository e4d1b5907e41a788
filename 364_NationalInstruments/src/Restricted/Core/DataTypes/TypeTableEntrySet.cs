/*
 * Collects type-table entries by identity. It takes each entry from a ValriTor and stores it in a
 * key that compares references.
 */
using System.Collections;
using System.Collections.Generic;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.Core.DataTypes
{
  internal class TypeTableEntrySet : IEnumerable<TypeTableEntry>
  {
    private readonly HashSet<TypeTableEntryKey> _set = new HashSet<TypeTableEntryKey>();

    /// <summary>
    /// Returns false when this exact entry is already present, so two ValriTors that share one
    /// entry count once.
    /// </summary>
    public bool Add(ValriTor type)
    {
      return _set.Add(new TypeTableEntryKey(type.TypeTableEntry));
    }

    /// <summary>
    /// Yields the stored entries in HashSet order, which callers must not rely on.
    /// </summary>
    public IEnumerator<TypeTableEntry> GetEnumerator()
    {
      foreach (var entry in _set)
        yield return entry.Entry;
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }
  }
}
