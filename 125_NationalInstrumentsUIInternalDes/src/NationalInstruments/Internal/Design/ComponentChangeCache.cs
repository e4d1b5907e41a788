using System.ComponentModel;
using System.Collections;

namespace NationalInstruments.Internal.Design
{
	/// <summary>
	/// A container for tracking changes. Underlying changes are cached by component.
	/// When needed, the underlying changes can be rolled back in the rollback method.
	/// Also allows clearing of changes.
	/// </summary>
	internal class ComponentChangeCache
	{
		#region Constructors

		public ComponentChangeCache()
		{
			_componentTable = new Hashtable();
			_destroyedInstances = new Hashtable();
		}

		#endregion

		#region Private/Protected Methods

		public bool Empty
		{
			get { return _componentTable.Count == 0; }
		}

		/// <summary>
		/// Keeps only the first change per component and member name, so rollback restores the
		/// value from before the session. Example: 1 to 2 to 3 records old value 1.
		/// </summary>
		public void TrackChange(object component, MemberDescriptor member, object oldValue, object newValue)
		{
			if (!_componentTable.ContainsKey(component))
			{
				// add this component to the cache
				_componentTable.Add(component, new Hashtable());
			}

			Hashtable componentProperties = (Hashtable)_componentTable[component];
			// don't track the same change more than once, false if change already ocurred
			if (!componentProperties.ContainsKey(member.Name))
			{
				componentProperties.Add(member.Name, new ComponentChangeCacheEntry(member, oldValue, newValue));
			}
		}

		/// <summary>
		/// Kept as a set: keys only, with null values.
		/// </summary>
		public void TrackDestroyedInstance(object component)
		{
			// add component to the set of destroyed instances, if it has not already been destroyed
			if (!_destroyedInstances.ContainsKey(component))
			{
				_destroyedInstances.Add(component, null);
			}
		}

		public bool IsInstanceDestroyed(object component)
		{
			if (_destroyedInstances.ContainsKey(component))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Restores old values through the property descriptors and skips destroyed components. The
		/// order across components and properties follows hashtable order, so it is not fixed.
		/// </summary>
		public void RollbackChanges()
		{
			// iterate through components
			foreach (object component in _componentTable.Keys)
			{
				// if the component isn't destroyed
				if (!_destroyedInstances.ContainsKey(component))
				{
					Hashtable componentProperties = (Hashtable)_componentTable[component];

					// iterate through tracked properties for that component and reset the values to their original values
					foreach (ComponentChangeCacheEntry cacheEntry in componentProperties.Values)
					{
						if (cacheEntry.Member is PropertyDescriptor)
						{
							((PropertyDescriptor)cacheEntry.Member).SetValue(component, cacheEntry.OldValue);
						}
					}
				}
			}
		}

		/// <summary>
		/// Clears both the property changes and the destroyed set.
		/// </summary>
		public void ClearChanges()
		{
			_componentTable.Clear();
			_destroyedInstances.Clear();
		}

		#endregion

		#region Nested class
		/// <summary>
		/// NewValue is stored but rollback reads only OldValue.
		/// </summary>
		private class ComponentChangeCacheEntry
		{
			private MemberDescriptor _member;
			private object _oldValue;
			private object _newValue;

			public ComponentChangeCacheEntry(MemberDescriptor member, object oldValue, object newValue)
			{
				_member = member;
				_oldValue = oldValue;
				_newValue = newValue;
			}

			public MemberDescriptor Member
			{
				get { return _member; }
			}

			public object OldValue
			{
				get { return _oldValue; }
			}

			public object NewValue
			{
				get { return _newValue; }
			}
		}
        #endregion

		private Hashtable _componentTable;
		private Hashtable _destroyedInstances;
    }
}
