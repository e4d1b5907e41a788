using System.Runtime.CompilerServices;

namespace NationalInstruments.Core
{
	/// <summary>
	/// A dictionary that holds its keys weakly: an entry goes away when its key is collected.
	/// </summary>
	public class WeakKeyDictionary<TKey, TValue>
		where TKey : class
	{
		private readonly ConditionalWeakTable<TKey, StrongBox<TValue>> _table = new ConditionalWeakTable<TKey, StrongBox<TValue>>();

		/// <summary>Sets the value of a key (adding or replacing it).</summary>
		public TValue this[TKey key]
		{
			set
			{
				_table.GetOrCreateValue(key).Value = value;
			}
		}

		/// <summary>Gets the value of a key, if the dictionary holds it.</summary>
		public bool TryGetValue(TKey key, out TValue value)
		{
			if (_table.TryGetValue(key, out var box))
			{
				value = box.Value;
				return true;
			}
			value = default(TValue);
			return false;
		}
	}
}
