using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
	/// <summary>
	/// Observes changes to a shared static <see cref="DependencyProperty"/> on a 
	/// <see cref="DependencyObject"/>. Can be used to observe the changing of any 
	/// <see cref="DependencyProperty"/> on an object.
	/// 
	/// By containing this class as a member of your type you can avoid adding a strong
	/// reference to a subscriber, which can cause memory leaks.
	/// </summary>
	[UsesWeakReferences]
	public sealed class DependencyPropertyListener : DependencyObject
	{
		#region Constructors

		public DependencyPropertyListener(DependencyObject source, DependencyProperty property)
			: this(source, property, property.Name)
		{
		}

		public DependencyPropertyListener(DependencyObject source, string propertyName)
			: this(source, null, propertyName)
		{
		}

		#endregion

		public override string ToString()
		{
			object value = Target;
			// Quotes mark a listener built from a property name, whose path is resolved by the
			// binding rather than by a registered property.
			string quote = Property == null ? "\"" : null;
			return $"{"DependencyPropertyListener"}: Source={{{Source}}}, Property={quote}{PropertyName}{quote}, Value={value ?? "<null>"}";
		}

		#region Utilities

		/// <summary>
		/// Called when a listener target changes.  
		/// </summary>
		/// <param name="sender">The listener whose target changed that is to be validated.</param>
		/// <param name="e">The event data, which indicats the new value.</param>
		private static void TargetChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			var listener = sender.AssertType<DependencyPropertyListener>();
			// With OnlyReferenceChanges on, a value that is re-set to the same reference is not
			// reported.
			if (!listener.OnlyReferenceChanges || e.OldValue != e.NewValue)
			{
				var args = new DependencyPropertyListenerChangedEventArgs(listener.Source, listener.PropertyName, e);
				listener.OnChanged(args);
			}
		}

		/// <summary>
		/// Raised when the observed property value changes.
		/// </summary>
		public event EventHandler<DependencyPropertyListenerChangedEventArgs> Changed;

		/// <summary>
		/// Raises the <see cref="Changed"/> event.
		/// </summary>
		/// <param name="e">The event data.</param>
		private void OnChanged(DependencyPropertyListenerChangedEventArgs e)
		{
			e.GuardParam("e").NotNull();

			// The handler is read atomically once, so a concurrent unsubscribe cannot null it
			// between test and call.
			Interlocked.CompareExchange(ref Changed, null, null)?.Invoke(this, e);
		}

		#endregion

		#region Members

		public DependencyObject Source { get; }
		public DependencyProperty Property { get; }
		public string PropertyName { get; }
		public bool OnlyReferenceChanges
		{
			get { return _onlyReferenceChanges; }
			set { if (_onlyReferenceChanges == value) return; _onlyReferenceChanges = value; }
		}

		private object Target
		{
			get { return GetValue(TargetProperty); }
			set { SetValue(TargetProperty, value); }
		}

		#endregion

		#region Dependency Properties

		private static readonly DependencyProperty TargetProperty =
			DependencyProperty.Register(
				"Target",
				typeof(object),
				typeof(DependencyPropertyListener),
				new PropertyMetadata(null, TargetChanged));

		#endregion

		#region Data

		private bool _onlyReferenceChanges;

		private DependencyPropertyListener(DependencyObject source, DependencyProperty property, string propertyName)
		{
			//initialize all readonly properties
			this.Source = source;
			this.Property = property;
			this.PropertyName = propertyName;
			InitializeInstance();
		}

		private void InitializeInstance()
		{
			var binding = Property != null
				? Create.Binding(Source, Property)
				: Create.Binding(Source, PropertyName);

			// The binding, not a property-change subscription, keeps the source value mirrored in
			// Target, so the source holds no strong reference to a subscriber object.
			BindingOperations.SetBinding(this, TargetProperty, binding);
		}

		#endregion
	}
	/// <summary>
	/// Provides data for the <see cref="DependencyPropertyListener.Changed"/> event. 
	/// </summary>
	public class DependencyPropertyListenerChangedEventArgs : EventArgs
	{
		#region Constructor

		/// <summary>
		/// Constructs an instance of <see cref="DependencyPropertyListenerChangedEventArgs"/>.
		/// </summary>
		/// <param name="source">The <see cref="DependencyObject"/> whose property has changed.</param>
		/// <param name="propertyName">The name of the property whose value has changed.</param>
		/// <param name="e">The arguments that determine the property value that has changed.</param>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "e", Justification = "matches delegate definition")]
		[SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
		public DependencyPropertyListenerChangedEventArgs(DependencyObject source, string propertyName, DependencyPropertyChangedEventArgs e)
		{
			this._e = e;
			this.Source = source;
			this.PropertyName = propertyName;
		}

		#endregion

		#region Members

		/// <summary>
		/// Gets the <see cref="DependencyObject"/> whose property has changed.
		/// </summary>
		public DependencyObject Source
		{
			get;
		}

		/// <summary>
		/// Gets the old value of the <see cref="DependencyProperty"/>.
		/// </summary>
		public object OldValue => _e.OldValue;

		/// <summary>
		/// Gets the new value of the <see cref="DependencyProperty"/>.
		/// </summary>
		public object NewValue => _e.NewValue;

		/// <summary>
		/// Gets the name of the property whose value has changed.
		/// </summary>
		public string PropertyName
		{
			get;
		}
		#endregion Members

		#region Data

		private readonly DependencyPropertyChangedEventArgs _e;

		#endregion
	}
}
