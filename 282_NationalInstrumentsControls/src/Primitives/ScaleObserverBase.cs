/*
 * Wraps a scale as an observer that forwards its label and visibility properties and delegates
 * data-mapper lookups and presenter creation to it. It re-raises the scale's Invalidated event to
 * its own subscribers. It reports both invalidation and data-mapper changes through OnEvent. When
 * the observed component is swapped, both the strong Invalidated subscription and the weak
 * data-mapper listener move from the old scale to the new one. Equality and hashing are based on
 * the wrapped scale rather than on the observer itself.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// This API supports the Measurement Studio infrastructure and is not intended to be used directly from
	/// your code.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public abstract class ScaleObserverBase<TScale> : GraphComponentObserver<TScale>, IScaleObserver, IScaleObserverInternal
		where TScale : class, IScale
	{
		/// <summary>
		/// This field starts out as a private lambda that outside code cannot remove. After
		/// construction it is therefore never null, and every scale invalidation also reaches
		/// OnEvent("Invalidated").
		/// </summary>
		private EventHandler _invalidated;
		private IWeakEventListener<IDataMapper> _dataMapperChangedListener;
		private LazyLocalMap<string, object> _propertyBag;

		/// <summary>
		/// Initializes a new instance of <see cref="ScaleObserverBase{TScale}"/>.
		/// </summary>
		/// <param name="parent">The graphics parent of the <paramref name="component"/>.</param>
		/// <param name="component">The observed component.</param>
		/// <param name="componentProperties">The component's observable properties.</param>
		protected ScaleObserverBase(IGraph parent, TScale component, params string[] componentProperties) : base(parent, component, componentProperties)
		{
			// This call reads the mapper in the graph-parent context, the same context
			// OnComponentChanged uses, so the later Replace call detaches the matching mapper.
			var dataMapper = GetDataMapper();
			_invalidated = (s, e) => OnEvent("Invalidated", e);
			// A strong subscription that OnComponentChanged moves to each new scale.
			Scale.Invalidated += OnScaleInvalidated;
			DataMapperChangedListener.Add(dataMapper);
		}

		// IScaleObserver Members
		public TScale Scale => Component;

		public bool Equals(IScale other)
		{
			// The argument is unwrapped first and then compared by reference with Scale.
			var scale = other.UnwrapObserver();
			return ReferenceEquals(Scale, scale);
		}

		public override bool Equals(object obj) => Equals(obj as IScale);

		public override int GetHashCode()
		{
			// Hashes the wrapped scale so that the hash agrees with Equals, which compares Scale.
			return Scale.GetHashCode();
		}

		protected override void OnComponentChanged(TScale oldValue, TScale newValue)
		{
			base.OnComponentChanged(oldValue, newValue);
			// The old scale's subscriptions are moved to the new one before observers are told
			// that Scale changed.
			oldValue.Invalidated -= OnScaleInvalidated;
			newValue.Invalidated += OnScaleInvalidated;
			var oldDataMapper = oldValue.GetDataMapper(GraphParent);
			var newDataMapper = newValue.GetDataMapper(GraphParent);
			DataMapperChangedListener.Replace(oldDataMapper, newDataMapper);
			OnObserverPropertyChanged("Scale", oldValue, newValue);
		}

		public object Label
		{
			get => Scale.Label;
			set => Scale.Label = value;
		}

		public DataTemplate LabelTemplate
		{
			get => Scale.LabelTemplate;
			set => Scale.LabelTemplate = value;
		}

		public Visibility LabelVisibility
		{
			get => Scale.LabelVisibility;
			set => Scale.LabelVisibility = value;
		}

		public Visibility Visibility
		{
			get => Scale.Visibility;
			set => Scale.Visibility = value;
		}

		[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "By design")]
		public event EventHandler Invalidated
		{
			add => _invalidated += value;
			remove => _invalidated -= value;
		}

		public IDataMapper GetDataMapper() => GetDataMapper(GraphParent);

		public IDataMapper GetDataMapper(object context) => Scale.GetDataMapper(context);

		void IScale.OnInvalidated(EventArgs e) => Scale.OnInvalidated(e);

		public IScalePresenter CreateDefaultPresenter(ScaleHost host) => Scale.CreateDefaultPresenter(host);

		[SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
		bool IProxy<IScale>.CanUpdate => false;

		[SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
		IScale IProxy<IScale>.Value => Scale;

		[SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
		[SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
		void IProxy<IScale>.Update(IScale value)
			=> throw ExceptionBuilderBase.NotSupported();

		/// <summary>
		/// Arbitrary per-observer values keyed by string, held in a bag that is created on first
		/// use.
		/// </summary>
		object IScaleObserverInternal.this[string key]
		{
			get => PropertyBag[key];
			set => PropertyBag[key] = value;
		}

		private void OnScaleInvalidated(object sender, EventArgs e)
		{
			// Raises with this observer as the sender, not the underlying scale.
			_invalidated(this, e);
		}

		/// <summary>
		/// Data-mapper changes are reported under DataMapperChangedEventArgs.DataMapperSource.
		/// </summary>
		private void OnDataMapperChanged(object sender, DataMapperChangedEventArgs e) => OnEvent(DataMapperChangedEventArgs.DataMapperSource, e);

		#region Weak Events
		private IWeakEventListener<IDataMapper> DataMapperChangedListener
		{
			// The listener is created lazily and cached through the setter.
			get => _dataMapperChangedListener ?? (DataMapperChangedListener = WeakEvent.CreateDataMapperChangedListener(OnDataMapperChanged));
			set => _dataMapperChangedListener = value;
		}
		#endregion

		private LazyLocalMap<string, object> PropertyBag
		{
			get => _propertyBag ?? (PropertyBag = new LazyLocalMap<string, object>());
			set => _propertyBag = value;
		}
	}
}
