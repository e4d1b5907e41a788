using System;
using System.Diagnostics;
using System.Drawing.Design;
using System.Globalization;

using System.ComponentModel;

using NationalInstruments;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Links an object to one of its properties in order to be edited in a property editor control.
	/// </summary>
	[TypeConverter(typeof(NationalInstruments.UI.Converters.PropertyEditorSourceConverter))]
	[DebuggerDisplay(@"\{Object={Object} PropertyName={PropertyName}}")]
	[Editor("NationalInstruments.UI.Internal.Design.PropertyEditorSourceEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
	public class PropertyEditorSource : IServiceProvider, IDisposable
	{
		#region Constructors
		/// <summary>
		/// This is used only to build the shared Empty instance. It has no object and no
		/// descriptor, so every getter that reads the descriptor returns null.
		/// </summary>
		private PropertyEditorSource()
		{
			obj = null;
			propName = String.Empty;
			propDescriptor = null;
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyEditorSource"/> class with the specified object
		/// and property name.
		/// </summary>
		/// <param name="obj">The object of this source.</param>
		/// <param name="propertyName">The name of the property the source represents.</param>
		public PropertyEditorSource (object obj, string propertyName)
		{
			if (obj == null) throw ExceptionBuilderBase.ArgumentNull("obj");
			if (propertyName == null) throw ExceptionBuilderBase.ArgumentNull("propertyName");
			if (propertyName.Length == 0) throw ExceptionBuilderBase.ArgumentOutOfRange("propertyName");

			// The property is looked up through TypeDescriptor, so properties added by type
			// descriptors count, not only reflected members. A name that is not found throws here
			// and does not leave a half-built source.
			PropertyDescriptor pd = TypeDescriptor.GetProperties(obj)[propertyName];
			if (pd == null) throw ExceptionBuilderBase.InvalidArgument(
				"propertyName", 
				String.Format(
					CultureInfo.CurrentCulture, 
					"The specified object does not contain a property named {0}",
					new object[] {propertyName}));

			PropertyChangePropertyDescriptor pcpd = new PropertyChangePropertyDescriptor(
				pd);
			// Design-time-only properties are rejected because they have no runtime value to edit.
			if (pcpd.DesignTimeOnly) throw ExceptionBuilderBase.InvalidArgument("propertyName", 
				String.Format(
				CultureInfo.CurrentCulture, "{0} is a design-time only property.", 
				new object[] {propertyName}));

			this.obj = obj;
			this.propName = propertyName;
			this.propDescriptor = pcpd;
			// The ValueChanged subscription is created here and must be undone in Dispose, or the
			// source stays attached to the object.
			this.propDescriptor.AddValueChanged(this.obj, new EventHandler (ObjectValueChanged));
		}

		#endregion

		#region Overridden methods

		public override string ToString()
		{
			return String.Format(
				CultureInfo.CurrentCulture,
				"{0}: Object={1}{2}PropertyName={3}", 
				GetType().Name, 
				Object == null ? "None" : Object.ToString(),
				   CultureInfo.CurrentCulture.TextInfo.ListSeparator,
				PropertyName.Length == 0 ? "None" : PropertyName);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the object of the source.
		/// </summary>
		public object Object
		{
			get
			{
				return this.obj;
			}
		}
		
		/// <summary>
		/// Gets the name of the property represented by this source.
		/// </summary>
		public string PropertyName
		{
			get
			{
				return this.propName;
			}
		}

		private PropertyDescriptor PropertyDescriptor
		{
			get
			{
				return this.propDescriptor;
			}
		}
		
		/// <summary>
		/// Gets the type of the property.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Type PropertyType
		{
			get
			{
				if (propDescriptor != null)
					return propDescriptor.PropertyType;
				else
					return null;
			}
		}

		/// <summary>
		/// Gets the converter for the property.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		public virtual TypeConverter Converter
		{
			get
			{
				if (propDescriptor != null)
					return propDescriptor.Converter;
				else
					return null;
			}
		}

		/// <summary>
		/// Gets the UITypeEditor of the property.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual UITypeEditor Editor
		{
			get
			{
				if (propDescriptor != null)
					return propDescriptor.GetEditor(typeof(UITypeEditor)) as UITypeEditor;
				else
					return null;
			}
		}

		/// <summary>
		/// Gets or sets the value that was given to the <see cref="Object"/> with respect to <see cref="PropertyName"/>.
		/// </summary>		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Value
		{
			get
			{
				if (propDescriptor != null) 
					return propDescriptor.GetValue(Object);
				else
					return null;
			}
			set
			{
				SetValue(value);
			}
		}
		
		internal bool ValueEquals(object value)
		{
			// This is true when Value and the argument are both null, or when Value is not null
			// and Equals the argument. A null Value compared with a non-null argument gives false.
			return ((Value == null) || Value.Equals(value)) && ((Value != null) || Value == value);
		}
		
		/// <summary>
		/// Returns whether a write happened. An equal value is skipped, so no change notification
		/// fires for it. Setter exceptions are not rethrown; they are reported through ValueWarning
		/// with a null string and the ObjectIsInvalid hint.
		/// </summary>
		private bool SetValue (object valueNew)
		{
			bool changed = false;
			try
			{
				if ((propDescriptor != null) && (!ValueEquals(valueNew)))
				{
					propDescriptor.SetValue(Object, valueNew);
					changed = true;
				}
			}
			catch (Exception e)
			{
				OnValueWarning(new PropertyEditorSourceValueWarningEventArgs(null, valueNew, e,
PropertyEditorSourceValueWarningHint.ObjectIsInvalid));
			}
			
			return changed;
		}
		
		/// <summary>
		/// Gets a culture specific string that represents the current value.
		/// </summary>		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string FormattedValue
		{
			get
			{
				// The value is read once, so the fallback formats the same value that the
				// converter failed on.
				object val = Value;
				try
				{
					return ConvertValueToString(val);
				}
				catch (Exception)
				{
				}
				
				// A converter failure falls back to ToString. Null gives an empty string, so this
				// getter does not throw from conversion.
				if (val == null) return string.Empty;
				return val.ToString();
			}
		}

		#endregion

		#region Events

		/// <summary>
		/// Occurs when the value, e.g., <see cref="Value"/> property changes.
		/// </summary>
		public event System.EventHandler ValueChanged 
		{
			add
			{
				// Locking on this instance guards the combine against concurrent add and remove.
				// Dispose takes the same lock.
				lock(this)
				{
					this.onValueChanged = (System.EventHandler)System.
						Delegate.Combine(this.onValueChanged, value);
				}
			}
			remove
			{
				lock(this)
				{
					this.onValueChanged = (EventHandler) System.
						Delegate.Remove(this.onValueChanged, value);
				}
			}
		}
		private void ObjectValueChanged (object sender, System.EventArgs e)
		{
			OnValueChanged(e);
		}

		/// <seealso cref="ValueChanged"/>
		/// <summary>
		/// Called when the value, i.e., <see cref="PropertyEditorSource.ValueChanged"/> event, changes.
		/// </summary> 
		///<param name="e">The <see cref="System.EventArgs"/> object
		///that contains the event data.
		///</param> 
		protected virtual void OnValueChanged(System.EventArgs e)
		{
			// The handler is read twice without a local copy, so a concurrent remove between the
			// check and the call can leave it null.
			if (this.onValueChanged != null)
				this.onValueChanged(this, e);
		}
		#endregion

		#region Methods

		/// <summary>
		/// Determines whether a string represents the current value of the underlying value.
		/// </summary>
		/// <param name="text">The string you wish to convert to an object type and assign to the underlying value.</param>
		/// <param name="value">The object created from <paramref name="text"/> if successful.</param> 
		/// <returns>A value indicating whether the <paramref name="text"/> given can be converted to an object
		/// and assigned to the underlying value following the rules of the converter.</returns>
		internal bool TryConvertStringToValue(string text, out object value)
		{
			bool convertible = false;
			PropertyEditorSourceValueWarningHint hint = PropertyEditorSourceValueWarningHint.StringIsInvalid;
			// If conversion throws, value keeps the current value and the method returns false.
			value = Value;
			try 
			{
				// The hint is an out argument that is set before each throw. That way the catch
				// reports why conversion failed: no converter, no string support, or a parse
				// error.
				value = ConvertStringToValue(text, out hint);
				convertible = true;
			}
			catch (Exception e)
			{
				OnValueWarning(new PropertyEditorSourceValueWarningEventArgs(text, null, e, hint));
			}
			return convertible;
		}

		private object ConvertStringToValue(string text, out PropertyEditorSourceValueWarningHint hint)
		{
			// The context may be null when neither the site nor the object provides one.
			// Converters receive it as given.
			ITypeDescriptorContext ctx
				= GetService(typeof(ITypeDescriptorContext)) as ITypeDescriptorContext;
			
			TypeConverter tc = Converter;
			object val = Value;
			hint = PropertyEditorSourceValueWarningHint.StringIsInvalid;
			
			if (tc != null)
			{
				if (tc.CanConvertFrom(ctx, typeof(string)))
				{			
					// The current culture is used, so text must follow the user's number and date
					// format, matching FormattedValue.
					val = tc.ConvertFromString(ctx, CultureInfo.CurrentCulture, text);
				}
				else
				{
					hint = PropertyEditorSourceValueWarningHint.ConvertFromStringNotSupported;
					throw ExceptionBuilderBase.NotSupported();
				}
			}
			else
			{
				hint = PropertyEditorSourceValueWarningHint.TypeConverterNotFound;
				throw ExceptionBuilderBase.InvalidOperation();
			}	
			return val;
		}

		/// <summary>
		/// Converts the object to a string using the TypeConverter provided for this property.
		/// </summary>
		/// <param name="value">The object to convert to a localized or culture invariant string representation.</param>
		/// <returns>A String that represents the converted <paramref name="value"/>.</returns>
		internal string ConvertValueToString(object value)
		{
			ITypeDescriptorContext ctx
				= GetService(typeof(ITypeDescriptorContext)) as ITypeDescriptorContext;
			
			TypeConverter tc = Converter;
			// Without a converter, or when the converter cannot produce strings, this falls back
			// to ToString. Null gives an empty string.
			if (tc != null)
				if (tc.CanConvertTo(ctx, typeof(string)))
					return tc.ConvertToString(ctx, CultureInfo.CurrentCulture, value);
			
			if (value == null) return string.Empty;
			return value.ToString();
		}

		private ISite ObjectSite
		{
			// get the ISite interface for the editing object if it has one
			get 
			{ 
				// The site attached to the editing object is used when the object is a component.
				if (Object is IComponent)
					return ((IComponent)Object).Site;
				else
					return null;
			}
		}

		#endregion
		
		#region IServiceProvider Members

		/// <summary>
		/// Gets a service the service provider implements.
		/// </summary>
		/// <remarks>
		/// The service provider will first see if it can provide the service itself.  
		/// If it cannot, it then checks if the editing object supports <see cref="IServiceProvider"/> 
		/// and will return any services the editing object provides. Otherwise, it will return <see langword="null"/>.
		/// </remarks>
		/// <param name="service">The service to request.</param>
		/// <returns>An instance of the service or <see langword="null"/> if the service is not supported.</returns>
		public object GetService(Type service)
		{
			// The source provides no services of its own. svc starts as null, so the site is
			// always asked first, then the object as an IServiceProvider.
			object svc = null;

			if (svc == null && ObjectSite != null)
				svc = ObjectSite.GetService(service);
			
			if (svc == null && Object is IServiceProvider)
				svc = ((IServiceProvider)Object).GetService(service);
			
			return svc;
		}

		#endregion

		#region Private Data
		/// <summary>
		/// This one instance is shared by every caller of Empty. Disposing it affects them all.
		/// </summary>
		private static readonly PropertyEditorSource empty = new PropertyEditorSource();
		private object obj;
		private string propName;
		private PropertyChangePropertyDescriptor propDescriptor;
		private System.EventHandler onValueChanged;
		private PropertyEditorSourceValueWarningEventHandler onValueWarning;
		#endregion

		#region IDisposable Members

		/// <summary>
		/// Unhooks the event handlers provided.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unhooks the event handlers provided.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				lock(this)
				{
					// The handler is removed with a new delegate instance. This works because
					// delegates with the same target and method compare equal. obj is cleared
					// after removal, since removal needs the original object.
					if (propDescriptor != null)
						propDescriptor.RemoveValueChanged(obj, 
							new EventHandler (ObjectValueChanged));
					
					// The descriptor and property name are kept, so after Dispose the getters that
					// use the descriptor read a null Object.
					obj = null;
				}
			}
		}

		#endregion

		/// <summary>
		/// Gets an empty <see cref="PropertyEditorSource"/> object.
		/// </summary>
		public static PropertyEditorSource Empty
		{
			get
			{
				return empty;
			}
		}

		#region Value Warning Events

		/// <summary>
		/// Occurs when the conversion from string to value fails.
		/// </summary>
		public event PropertyEditorSourceValueWarningEventHandler ValueWarning 
		{
			add
			{
				lock(this)
				{
					this.onValueWarning = (PropertyEditorSourceValueWarningEventHandler)System.Delegate.
						Combine(this.onValueWarning, value);
				}
			}
			remove
			{
				lock(this)
				{
					this.onValueWarning = (PropertyEditorSourceValueWarningEventHandler) System.Delegate.
						Remove(this.onValueWarning, value);
				}
			}
		}
		/// <summary>
		/// Called when a value warning event, i.e., <see cref="ValueWarning"/> event, occurs.
		/// </summary>
		///<param name="e">The <see cref="PropertyEditorSourceValueWarningEventArgs"/> object
		///that contains the event data.
		///</param> 
		protected virtual void OnValueWarning(PropertyEditorSourceValueWarningEventArgs e)
		{
			if (this.onValueWarning != null)
			{
				this.onValueWarning(this, e);
			}
		}
		#endregion
	}

	/// <summary>
	/// Provides data for the <see cref="PropertyEditorSource.ValueWarning"/>
	/// event.
	/// </summary>
	[DebuggerDisplay(@"\{InvalidValue={InvalidValue}}")]
	public class PropertyEditorSourceValueWarningEventArgs : EventArgs
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyEditorSourceValueWarningEventArgs"/> class
		/// with the specified value.
		/// </summary>
		/// <param name="invalidString">The value that caused the error.</param> 
		public PropertyEditorSourceValueWarningEventArgs(string invalidString) :
			this(invalidString, null, null, PropertyEditorSourceValueWarningHint.StringIsInvalid)
		{
		}

		/// <summary>
		/// Initializes a new instance of the 
		/// <see cref="PropertyEditorSourceValueWarningEventArgs"/> class
		/// with the specified value.
		/// </summary>
		/// <param name="invalidString">The string that failed conversion to a valid value.</param>
		/// <param name="invalidObject">The object that caused the error.</param>
		/// <param name="exception">The actual exception that occured during conversion.</param>
		/// <param name="hint">
		/// A hint to diagnose the cause of the value failure, i.e., the hint is
		/// why <paramref name="invalidString"/> and/or <paramref name="invalidObject"/>
		/// is invalid.
		/// </param>
		public PropertyEditorSourceValueWarningEventArgs(string invalidString, object invalidObject,
Exception exception, PropertyEditorSourceValueWarningHint hint)
		{
			// invalidString is null for setter failures, and invalidObject is null for string
			// conversion failures. Only one of the two describes the failure.
			this.invalidString = invalidString;
			this.invalidObject = invalidObject;
			this.exception = exception;
			this.hint = hint;
		}
		
		#endregion

		#region Properties

		/// <summary>
		/// Gets the invalid value that caused the event.
		/// </summary>
		[Obsolete("Use the InvalidString property to achieve the same functionality.")]
		public string InvalidValue
		{
			get 
			{
				return this.invalidString;
			}
		}

		/// <summary>
		/// Gets the string that could not be converted to a valid value.
		/// </summary>
		/// <remarks>
		/// A string may not be able to be converted to a value if 
		/// the <see cref="PropertyEditorSource"/> object does not have a proper
		/// type converter or if the data does not contain enough
		/// information to converted successfully to a value.
		/// <seealso cref="Hint"/>
		/// </remarks>
		public string InvalidString
		{
			get 
			{
				return this.invalidString;
			}
		}

		/// <summary>
		/// Gets the object that caused the event to occur, i.e., <see cref="PropertyEditorSource" />' property.
		/// </summary>
		/// <remarks>
		/// An object may be invalid if it does not correctly reflect the same value as the object 
		/// returned by the <see cref="InvalidString"/>.
		/// <seealso cref="Hint"/>
		/// </remarks>
		public object InvalidObject
		{
			get 
			{
				return this.invalidObject;
			}
		}

		/// <summary>
		/// Gets the exception that occured while converting the string to a value.
		/// </summary>
		public Exception Exception
		{
			get 
			{
				return this.exception;
			}
		}

		/// <summary>
		/// Gets the hint, i.e., reason, that the string could not be converted to a valid value.
		/// </summary>
		public PropertyEditorSourceValueWarningHint Hint
		{
			get 
			{
				return this.hint;
			}
		}
		
		#endregion
	
		#region Overridden methods

		public override string ToString()
		{
			return String.Format(
				CultureInfo.CurrentCulture,
				"{0}", 
				this.GetType().Name);
		}

		#endregion

		#region Private Data
		private string invalidString;
		private object invalidObject;
		private Exception exception;
		private PropertyEditorSourceValueWarningHint hint;
		#endregion
	}
}
