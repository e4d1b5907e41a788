using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using NationalInstruments.Core;

namespace NationalInstruments.DynamicProperties
{
	/// <summary>
	/// Class that binds target properties to source properties/values
	/// </summary>
	public class PropertySymbolBinding
	{
		/// <summary>
		/// All object references are weak so that a binding never keeps its source or target alive.
		/// </summary>
		private SafeWeakReference _source;
		private SafeWeakReference _activeSource;
		private SafeWeakReference _target;
		private WeakPropertyChangedListener _propertyChangedListener;
		private PropertyInfo _getSourceValue;
		private PropertySymbol _sourceSymbol;
		private PropertyDescriptor _sourceDescriptor;
		private IPropertySymbolValueConverter _converter;
		private object _converterParameter;
		private PropertySymbolBindingMode _mode;

		/// <summary>
		/// Constructor allowing binding path to be set
		/// </summary>
		/// <param name="sourceProperty">A source value path</param>
		public PropertySymbolBinding(string sourceProperty)
		{
			Path = sourceProperty;
		}

		/// <summary>
		/// Value path for binding
		/// </summary>
		public string Path { get; private set; }

		/// <summary>
		/// The source instance we are binding to
		/// </summary>
		public object Source
		{
			get
			{
				// Returns null both when no source was ever set and when the source has been
				// collected.
				return _source == null ? null : _source.Target;
			}
			set
			{
				_source = new SafeWeakReference(value);
				// Changing the source invalidates cached lookups and re-subscribes to change
				// notification.
				RegisterNotifyPropertyChanged();
			}
		}

		/// <summary>
		/// The one way/two way binding mode
		/// </summary>
		public PropertySymbolBindingMode Mode
		{
			get { return _mode; }
			set { _mode = value; }
		}

		/// <summary>
		/// A value converter on the binding
		/// </summary>
		public IPropertySymbolValueConverter Converter
		{
			get { return _converter; }
			set { _converter = value; }
		}

		/// <summary>
		/// A converter parameter on the binding
		/// </summary>
		public object ConverterParameter
		{
			get { return _converterParameter; }
			set { _converterParameter = value; }
		}

		internal object ActiveSource
		{
			get
			{
				// An explicit Source always takes precedence over the active source.
				var source = Source;
				if (source != null)
					return source;

				if (_activeSource != null)
					return _activeSource.Target;

				// Throws only when neither an explicit nor an active source was ever set; a
				// collected active source yields null instead.
				throw new InvalidOperationException();
			}
			set
			{
				// Null clears the active source rather than wrapping a null weak reference, so the
				// getter can throw later.
				_activeSource = value != null ? new SafeWeakReference(value) : null;
				RegisterNotifyPropertyChanged();
			}
		}

		internal object Target
		{
			get
			{
				return _target == null ? null : _target.Target;
			}
			set
			{
				_target = new SafeWeakReference(value);
			}
		}
		internal PropertySymbol TargetProperty { get; set; }
		
		/// <summary>
		/// Updates the binding on the target based on the ActiveSource. This is useful
		/// for situations where you are using a connection to bind to an expected source
		/// type having multiple candidates to be the source.
		/// </summary>
		internal void UpdateTargetValue()
		{
			// We can only set the target value when there is an active source.
			var source = ActiveSource;
			// Also reached when the active source has been collected.
			if (source == null)
				return;

			// An explicitly specified property symbol is checked first.
			var sourceSymbol = SourceSymbol;
			// A property symbol whose name matches Path takes priority over a CLR or descriptor
			// property of the same name.
			if (sourceSymbol != null)
			{
				SetTargetValue(source.GetPropertyValue(sourceSymbol), true);
				return;
			}

			// Otherwise we see if a property can be resolved.
			var sourceValue = CurrentSourceValue;
			// The CurrentSourceValue call above resolves and caches the property accessors that
			// this check depends on.
			if (_getSourceValue != null || _sourceDescriptor != null)
			{
				SetTargetValue(CurrentSourceValue, true);
			}
		}

		private PropertySymbol SourceSymbol
		{
			get
			{
				if (_sourceSymbol != null)
					return _sourceSymbol;
				// The lookup result is cached only when a match is found, so a failed lookup is
				// repeated on every access.
				_sourceSymbol =
					ActiveSource.GetAllProperties().Select(kvp => kvp.Key).Where(ps => ps.Name == Path).FirstOrDefault();
				return _sourceSymbol;
			}
		}
		internal void SetTargetValue(object value, bool forward)
		{
			object valueToSet = value;

			if (_converter != null)
				valueToSet = _converter.Convert(value, TargetProperty.GetDefaultValue(Target)?.GetType() ?? TargetProperty.ValueType, _converterParameter, CultureInfo.CurrentCulture);

			if (forward)
			{
				var target = Target;
				if (target == null)
					return;

				var propertyValue = target.GetPropertyValue(TargetProperty);
				// Writes only when the value differs, to avoid raising change notification and
				// feedback loops between bound objects.
				if (propertyValue == null || !propertyValue.Equals(valueToSet))
				{
					target.SetPropertyValue(TargetProperty, valueToSet);
				}
			}
			else
			{
				// Writing back can update both the symbol and a CLR property of the same name.
				if (SourceSymbol != null)
				{
					var propertyValue = ActiveSource.GetPropertyValue(SourceSymbol);
					if (propertyValue == null || !propertyValue.Equals(valueToSet))
					{
						ActiveSource.SetPropertyValue(SourceSymbol, valueToSet);
					}
				}

				if (_getSourceValue != null)
				{
					var propertyValue = _getSourceValue.GetValue(ActiveSource, null);
					if (propertyValue == null || !propertyValue.Equals(valueToSet))
						_getSourceValue.SetValue(ActiveSource, valueToSet, null);
				}
				else if (_sourceDescriptor != null)
				{
					var propertyValue = _sourceDescriptor.GetValue(ActiveSource);
					if (propertyValue == null || !propertyValue.Equals(valueToSet))
						_sourceDescriptor.SetValue(ActiveSource, valueToSet);
				}
			}
		}

		internal void Disconnect()
		{
			_propertyChangedListener = null;
			_getSourceValue = null;
			_sourceDescriptor = null;
		}
		
		/// <summary>
		/// Clears every cached lookup so that the next access resolves against the new active
		/// source.
		/// </summary>
		private void RegisterNotifyPropertyChanged()
		{
			_sourceSymbol = null;
			_propertyChangedListener = null;
			_getSourceValue = null;
			_sourceDescriptor = null;

			var activeSource = Source ?? (_activeSource != null ? _activeSource.Target : null);

			if (activeSource != null)
			{
				var propertySource = activeSource as INotifyPropertyChanged;

				if (propertySource != null)
				{
					// The weak listener avoids the source's event keeping this binding alive.
					_propertyChangedListener = new WeakPropertyChangedListener(propertySource, HandlePropertyChanged);
				}
			}
		}

		void HandlePropertyChanged(string property)
		{
			// Only changes to the bound path are forwarded; other property changes are ignored.
			if (property == Path)
				SetTargetValue(CurrentSourceValue, true);
		}

		private object CurrentSourceValue
		{
			get
			{
				if (_getSourceValue == null)
				{
					// A failed reflection lookup is retried on every access because null is not
					// cached.
					_getSourceValue = ActiveSource.GetType().GetProperty(Path);
				}
				if (_getSourceValue != null)
					return _getSourceValue.GetValue(ActiveSource, null);

				var customTypeProvider = ActiveSource as ICustomTypeDescriptor;
				if (_sourceDescriptor == null && customTypeProvider != null)
				{
					// Consulted only when the source has no public CLR property named by Path.
					_sourceDescriptor = customTypeProvider.GetProperties().OfType<PropertyDescriptor>().FirstOrDefault(pd => pd.Name == Path);
				}
				if (_sourceDescriptor != null)
					return _sourceDescriptor.GetValue(ActiveSource);

				return null;
			}
		}

		/// <summary>
		/// Wrapper around a <see cref="WeakReference" /> for properly handling a weak reference being
		/// dead. Returns a <see langword="null" /> reference instead of throwing an exception.
		/// </summary>
		private class SafeWeakReference
		{
			private readonly WeakReference _weakReference;

			/// <summary>
			/// Initializes a new instance of the <see cref="SafeWeakReference"/> class.
			/// </summary>
			/// <param name="o">The object to create the weak reference to.</param>
			public SafeWeakReference(object o)
			{
				_weakReference = new WeakReference(o);
			}

			/// <summary>
			/// Gets the target object, which may have a value of <see langword="null" /> if it is no
			/// longer alive.
			/// </summary>
			public object Target
			{
				get { return _weakReference.Target; }
			}
		}
	}
}
