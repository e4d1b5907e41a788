using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Globalization;
using System.Security.Permissions;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Explicitly represents a property value changed event by using the key assigned to the property.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
	public class PropertyChangedEventArgs : EventArgs
	{
		/// <summary>
		/// The event names the changed property by key only; it carries no old or new value.
		/// </summary>
		private PropertyKey _propertyKey;

		/// <summary>
		/// Constructs a new <see cref="PropertyChangedEventArgs"/> instance.
		/// </summary>
		/// <param name="propertyKey">The <see cref="PropertyKey"/> for the property who's value has been changed.</param>
		public PropertyChangedEventArgs(PropertyKey propertyKey)
		{
			_propertyKey = propertyKey;
		}

		/// <summary>
		/// Constructs a new <see cref="PropertyChangedEventArgs"/> instance.
		/// </summary>
		/// <param name="propertyName">The name of the property that has changed value.</param>
		public PropertyChangedEventArgs(string propertyName) : this(new PropertyKey(propertyName)) { }

		/// <summary>
		/// Gets the key for the property that has been changed.
		/// </summary>
		public PropertyKey PropertyKey
		{
			get
			{
				return _propertyKey;
			}
		}

		/// <summary>
		/// Returns a string value for this instance.
		/// </summary>
		/// <returns>A string value for this instance.</returns>
		public override string ToString()
		{
			// Only the type name is returned, so the changed property does not show up in the
			// text.
			return string.Format(CultureInfo.CurrentCulture, "{0}", GetType().Name);
		}
	}

	/// <summary>
	/// Provides support things descriptors that can not send change notifications to the when a non-default value is set.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
	public class PropertyChangePropertyDescriptor : PropertyDescriptor
	{
		PropertyDescriptor _realDescriptor;

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyChangePropertyDescriptor"/> class.
        /// </summary>
        /// <param name="baseDescriptor">Property Descriptor to wrap to support property changed.</param>
		public PropertyChangePropertyDescriptor(PropertyDescriptor baseDescriptor)
			: base(baseDescriptor)
		{
			_realDescriptor = baseDescriptor;
		}

        /// <overloads>
        /// <summary>
        /// Adds an event handler to monitor changes to the property where the value is set in the Property Browser to be 
        /// different from the current value at the time the event handler is added.
        /// </summary>
        /// </overloads>
        /// <summary>
        /// Adds an event handler to monitor changes to the property where the value is set in the Property Browser to be 
        /// different from the current value at the time the event handler is added.
        /// </summary>
        public override void AddValueChanged(object component, EventHandler handler)
		{
            // A failure to hook the wrapped descriptor's change event is swallowed, so adding a
            // handler never throws, even when no notification will arrive.
            try
            {
                _realDescriptor.AddValueChanged(component, handler);
            }
            catch (Exception)
            {
                //EventDescriptor may throw an exception if event handler cant be added.
                //However, property changed can often be supported even without a changed handler.
                //So don't throw an exception... just continue along.
            }		
		}

        /// <overloads>
        /// <summary>
        /// Removes an event handler to monitor changes to the property where the value is set in the Property Browser 
        /// to be different from the current value at the time the event handler is added.
        /// </summary>
        /// </overloads>
        /// <summary>
        /// Removes an event handler to monitor changes to the property where the value is set in the Property Browser 
        /// to be different from the current value at the time the event handler is added.
        /// </summary>
        public override void RemoveValueChanged(object component, EventHandler handler)
		{
            // A failure to remove the handler is ignored in the same way, so this call never
            // throws either.
            try
            {
                _realDescriptor.RemoveValueChanged(component, handler);
            }
            catch (Exception)
            {
                //The lack of ability to remove a value changed handle shouldn't be considered an error.
            }		
		}

		#region Member Overrides

		/// <summary>
		/// Gets the type of the component that this PropertyDescriptor is bound to.
		/// </summary>
		public override Type ComponentType
		{

			get { return _realDescriptor.ComponentType; }
		}

		/// <summary>
		/// Gets the type of the corresponding property represented by this PropertyDescriptor.
		/// </summary>
		public override Type PropertyType
		{

			get { return _realDescriptor.PropertyType; }
		}

		/// <summary>
		/// Gets a value indicating whether the corresponding property is read-only.
		/// </summary>
		public override bool IsReadOnly
		{

			get { return _realDescriptor.IsReadOnly; }
		}

		/// <summary>
		/// Determines whether this corresponding property can be reset to its default value.
		/// </summary>
		/// <param name="component">The parent component of this property.</param>
		/// <returns><b>True</b> if the corresponding property can be reset; otherwise <b>false</b>.</returns>
		public override bool CanResetValue(object component)
		{

			return _realDescriptor.CanResetValue(component);
		}

		/// <summary>
		/// Resets the value of the corresponding property to its default value.
		/// </summary>
		/// <param name="component">The parent component of this property.</param>
		public override void ResetValue(object component)
		{
			_realDescriptor.ResetValue(component);
		}

		/// <summary>
		/// Determines whether the value of the corresponding property needs to be persisted.
		/// </summary>
		/// <param name="component">A component.</param>
		/// <returns><b>True</b> if the corresponding property needs to be persisted; otherwise <b>false</b></returns>
		public override bool ShouldSerializeValue(object component)
		{
			return _realDescriptor.ShouldSerializeValue(component);
		}

		/// <summary>
		/// Retrieves the corresponding property value from the specified component that owns this property.
		/// This (defaults to PropertyDescriptor passed in on construction).
		/// </summary>
		/// <param name="component">The component with the corresponding property.</param>
		/// <returns>The value of the specified property from the component object.</returns>
		public override object GetValue(object component)
		{
			return _realDescriptor.GetValue(component);
		}

		/// <summary>
		/// Sets the component's corresponding property to the specified value (defaults to the value of underlying PropertyDescriptor passed in).
		/// </summary>
		/// <param name="component">The component with this property.</param>
		/// <param name="value">The value to set the property to.</param>
		public override void SetValue(object component, object value)
		{
			_realDescriptor.SetValue(component, value);
		}

		#endregion
        /// <summary>
        /// Determines if this <see cref="PropertyChangePropertyDescriptor"/> supports property change notifications for the given
        /// <paramref name="component"/>
        /// </summary>
        /// <param name="component">
        /// The component to check.
        /// </param>
        /// <returns>
        /// True if the given <paramref name="component"/> supports property change notifications.
        /// </returns>
        public bool GetPropertyChangeSupported(object component)
        {
            bool supported = false;
            
            // The event looked up is named after the property with "Changed" appended; for
            // example, a property named Range looks for a RangeChanged event on the component
            // type.
            EventDescriptor eventDescriptor = TypeDescriptor.GetEvents(ComponentType)[string.Format(CultureInfo.InvariantCulture, "{0}Changed", Name)];
            if (eventDescriptor != null)
            {
                // When a matching XChanged event exists, only its delegate type decides the
                // result; the later checks are skipped even if that type is not EventHandler.
                if (eventDescriptor.EventType == typeof(EventHandler))
                {
                    supported = true;
                }
            }
            else if (GetValueChangedHandler(component) != null)
            {
                supported = true;
            }
            else if (typeof(INotifyPropertyChanged).IsAssignableFrom(ComponentType))
            {
                // This looks up PropertyChanged on the instance, not on the type; if no such event
                // descriptor is returned, the property is reported as unsupported.
                eventDescriptor = TypeDescriptor.GetEvents(component)["PropertyChanged"];
                               
                // IsAssignableFrom also accepts delegate types derived from
                // PropertyChangedEventHandler.
                if (eventDescriptor != null && typeof(System.ComponentModel.PropertyChangedEventHandler).IsAssignableFrom(eventDescriptor.EventType))
                {
                    supported = true;
                }
            }
            return supported;
        }
	}
}
