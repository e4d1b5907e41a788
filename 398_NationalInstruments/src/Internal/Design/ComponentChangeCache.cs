namespace NationalInstruments.Internal.Design
{
	/// <summary>
	/// This holds a list of saved property changes.
	/// </summary>
	internal class ComponentChangeCache
	{
		private System.Collections.Hashtable _componentTable;
		private System.Collections.Hashtable _destroyedInstances;

		/// <summary>
		/// Initializes a new instance of the <see cref="ComponentChangeCache"/> class.
		/// </summary>
		public ComponentChangeCache()
		{
			_componentTable = new System.Collections.Hashtable();
			_destroyedInstances = new System.Collections.Hashtable();
		} // Constructor

		#region API
		
		/// <summary>
		/// Gets a value indicating whether the cache is empty.
		/// </summary>
		/// <value><see langword="true" /> if the cache is empty, otherwise <see langword="false" />.</value>
		public bool Empty
		{
			get
			{
				return _componentTable.Count == 0;
			}
		} // Empty

		/// <summary>
		/// Caches the old value of the property so that it can be rolled back to later.
		/// </summary>
		/// <param name="component">The component containing the changed property.</param>
		/// <param name="member">The member that changed.</param>
		/// <param name="oldValue">The old value of that property.</param>
		/// <param name="newValue">The new value of that property.</param>
		public void TrackChange(object component, System.ComponentModel.MemberDescriptor member, object oldValue, object newValue)
		{
			if (!_componentTable.ContainsKey(component))
			{
				_componentTable.Add(component, new System.Collections.Hashtable());
			}
			System.Collections.Hashtable propertyTable = (System.Collections.Hashtable)_componentTable[component];
			// Only the first change to a member is kept, so rollback restores the value from
			// before the session, not an intermediate one. For example, changes 1→2→3 keep old
			// value 1.
			if (!propertyTable.ContainsKey(member.Name))
			{
				propertyTable.Add(member.Name, new ComponentChangeCacheEntry(member, oldValue, newValue));
			}
		} // TrackChange

		/// <summary>
		/// Caches the component instance to keep track of destroyed instances.
		/// </summary>
		/// <param name="component">The instance of the component being destroyed.</param>
		public void TrackDestroyedInstance(object component)
		{
			if (!_destroyedInstances.ContainsKey(component))
			{
				_destroyedInstances.Add(component, null);
			}
		} // TrackDestroyedInstance

		/// <summary>
		/// Determines if the component instance has already been destroyed.
		/// </summary>
		/// <param name="component">The instance of the component being destroyed.</param>
		/// <returns><see langword="true" /> if component instance has already been destroyed, otherwise <see langword="false" />.</returns>
		public bool IsInstanceDestroyed(object component)
		{
			if (_destroyedInstances.ContainsKey(component))
			{
				return true;
			}
			return false;
		} // IsInstanceDestroyed

		/// <summary>
		/// Set the property values back to what they were originally set.
		/// </summary>
		public void RollbackChanges()
		{
			// Hashtable order is unspecified, so components and properties are restored in no
			// fixed order.
			foreach (object component in _componentTable.Keys)
			{
				// No need to reset the changes if the instance is already destroyed.
				if(!_destroyedInstances.ContainsKey(component))
				{
					System.Collections.Hashtable propertyTable = (System.Collections.Hashtable)_componentTable[component];
					foreach (ComponentChangeCacheEntry entry in propertyTable.Values)
					{
						if (entry.Member as System.ComponentModel.PropertyDescriptor != null)
						{
							((System.ComponentModel.PropertyDescriptor)entry.Member).SetValue(component, entry.OldValue);
						}
					}
				}
			}
		} // RollbackChanges

		/// <summary>
		/// Removed all entries from the cache.
		/// </summary>
		public void ClearChanges()
		{
			_componentTable.Clear();
			// The list of destroyed instances is cleared too, so a later session can destroy an
			// instance again.
			_destroyedInstances.Clear();
		}// ClearChanges

		#endregion

		/// <summary>
		/// The cache entry for each componenent change.
		/// </summary>
		private class ComponentChangeCacheEntry
		{
			private System.ComponentModel.MemberDescriptor _member;
			private object _oldValue;
			private object _newValue;

			/// <summary>
			/// Initializes a new instance of the <see cref="ComponentChangeCacheEntry"/> class.
			/// </summary>
			/// <param name="member">The member to record a change for.</param>
			/// <param name="oldValue">The old value of the member.</param>
			/// <param name="newValue">The new value of the member.</param>
            public ComponentChangeCacheEntry(System.ComponentModel.MemberDescriptor member, object oldValue, object newValue)
			{
				_member = member;
				_oldValue = oldValue;
				_newValue = newValue;
			} // Constructor

			/// <summary>
			/// Gets the changed member.
			/// </summary>
			/// <value>The changed member.</value>
			public System.ComponentModel.MemberDescriptor Member
			{
				get
				{
					return _member;
				}
			} // Member

			/// <summary>
			/// Gets the old value of the changed member.
			/// </summary>
			/// <value>The old value of the changed member.</value>
			public object OldValue
			{
				get
				{
					return _oldValue;
				}
			} // OldValue

            /// <summary>
            /// Gets the new value of the changed member.
            /// </summary>
            /// <value>The new value of the changed member.</value>
			public object NewValue
			{
				get
				{
					return _newValue;
				}
			} // NewValue
		} // ComponentChangeCacheEntry
	} // ComponentChangeCache
} // NationalInstruments.Internal.Design
