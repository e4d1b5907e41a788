/*
 * Collects type table entries by object identity, plus a separate set of type builders. Each entry
 * is wrapped in a key whose hash and equality use the reference itself, ignoring any Equals or
 * GetHashCode the entry overrides. Both Add methods return false for duplicates. Enumeration
 * yields the entries only, never the builders.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataTypes
{
	internal struct TypeTableEntryKey : System.IEquatable<TypeTableEntryKey>
	{
		private readonly TypeTableEntry _entry;

		public TypeTableEntryKey(TypeTableEntry entry)
		{
			_entry = entry;
		}

		public override int GetHashCode()
		{
			// Uses the identity hash of the object, so two structurally equal but distinct entries
			// land in separate slots.
			return RuntimeHelpers.GetHashCode(_entry);
		}

		public bool Equals(TypeTableEntryKey others)
		{
			// Equal only when both keys hold the very same entry instance, or when both hold null.
			return ReferenceEquals(_entry, others._entry);
		}

		public TypeTableEntry Entry
		{
			get { return _entry; }
		}
	}

	internal class TypeTableEntrySet : IEnumerable<TypeTableEntry>
	{
		public bool Add(ValriTor type)
		{
			return _set.Add(new TypeTableEntryKey(type.TypeTableEntry));
		}

		public bool Add(ValriTorBuilder typeBuilder)
		{
			// Builders are stored apart from entries and are never yielded when the set is
			// enumerated.
			return _builderSet.Add(typeBuilder);
		}

		public IEnumerator<TypeTableEntry> GetEnumerator()
		{
			// Unwraps each key back to its entry; iteration order follows the HashSet.
			return _set.Select(e => e.Entry).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		private readonly HashSet<TypeTableEntryKey> _set = new HashSet<TypeTableEntryKey>();
		private readonly HashSet<ValriTorBuilder> _builderSet = new HashSet<ValriTorBuilder>();
	}
}
