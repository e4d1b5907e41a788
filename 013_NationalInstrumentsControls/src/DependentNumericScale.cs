/*
 * Gives each owning control its own data mapper, derived from the mapper of that owner's primary
 * scale through the Map property. GetDataMapper first looks for a mapper already stored on the
 * owner in a private attached property. If there is none, it builds one by invoking a generic
 * factory for the owner's runtime type, stores it on the owner and returns it. The nested
 * DependentDataMapper rebuilds its inner mapper whenever Map or the primary mapper changes, and
 * forwards every change notification to its listeners. CreateDefaultPresenter uses the same
 * generic-factory pattern to choose a radial or Cartesian presenter.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Creates a scale that provides an alternate data-value axis for another scale.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1010:Collections should implement generic interface", Justification = "Moving to roslyn")]
	[SuppressMessage("Microsoft.Design", "CA1710:Rename NationalInstruments.Controls.DependentNumericScale to end in 'Collection'.", Justification = "Moving to roslyn")]
	public class DependentNumericScale : RangeScale
	{
		#region Fields

		/// <summary>
		/// Initializes static metadata for the <see cref="DependentNumericScale"/> type.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
		static DependentNumericScale()
		{
			FrameworkContentElement.DefaultStyleKeyProperty.OverrideMetadata(
				typeof(DependentNumericScale),
				new FrameworkPropertyMetadata(typeof(DependentNumericScale)));
		}

		/// <summary>
		/// Lazily built, static factories shared by all instances. The lambda passed at creation
		/// only identifies the generic method; Make then returns a delegate for the actual owner
		/// type.
		/// </summary>
		private static IGenericMaker<Func<Control, DependentNumericScale, IDataMapper>> _createDataMapperProxy;
		private static IGenericMaker<Func<Control, DependentNumericScale, IScalePresenter>> _createDefaultPresenter;

		/// <summary>
		/// Identifies the <see cref="Map"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty MapProperty =
			DependencyProperty.Register(
				nameof(Map),
				typeof(ScaleToScaleMap),
				typeof(DependentNumericScale),
				new PropertyMetadata(ScaleToScaleMap.CreateConstantFactor(1.0)),
				DependencyPropertyCallbacks.IsNotNull<ScaleToScaleMap>);

		/// <summary>
		/// Holds the mapper per owner rather than per scale, so one scale used by several controls
		/// keeps a separate mapper for each. The default of null means no mapper has been built yet
		/// for that owner.
		/// </summary>
		private static readonly DependencyProperty DataMapperProxyProperty =
			DependencyProperty.RegisterAttached(
				"DataMapperProxy", // NotLocalized
				typeof(IDataMapper),
				typeof(DependentNumericScale),
				new PropertyMetadata(null));
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the object that defines mapping between the primary <see cref="Scale"/> and
		/// the dependent scale.
		/// </summary>
		/// <value>
		/// A <see cref="ScaleToScaleMap"/> value or <see langword="null"/>, if no mapping is specified.
		/// </value>
		/// <remarks>
		/// Refer to <see cref="MapProperty"/> for additional details.
		/// </remarks>
		public ScaleToScaleMap Map
		{
			get { return (ScaleToScaleMap)GetValue(MapProperty); }
			set { SetValue(MapProperty, value); }
		}
		#endregion

		#region Methods

		private static IDataMapper GetDataMapperProxy(Control element)
		{
			DalneLix.GuardParam(element, nameof(element)).NotNull();

			return (IDataMapper)element.GetValue(DataMapperProxyProperty);
		}

		private static void SetDataMapperProxy(Control element, IDataMapper value)
		{
			DalneLix.GuardParam(element, nameof(element)).NotNull();

			element.SetValue(DataMapperProxyProperty, value);
		}

		/// <inheritdoc/>
		public override IDataMapper GetDataMapper(object context)
		{
			VerifyAccess();

			// The first call for an owner finds null and builds the mapper. Later calls reuse the
			// stored instance until it is cleared.
			var owner = NumericScale.GetOwnerFromContext(context);
			return GetDataMapperProxy(owner)
				?? UpdateDataMapperProxy(owner);
		}

		/// <inheritdoc />
		protected override IScalePresenter CreateDefaultPresenter(ScaleHost host)
		{
			_createDefaultPresenter = _createDefaultPresenter ??
				GenericMemberUtility.CreateMethodMaker<Control, DependentNumericScale, IScalePresenter>(
					() => CreateDefaultDependentScalePresenter<Slider<object>, object, object>(null, null));

			// The owner's runtime type selects the generic instantiation, so its value and offset
			// types match the owner's.
			var owner = host.Owner;
			return _createDefaultPresenter.Make(owner.GetType()).Invoke(owner, this);
		}

		private IDataMapper UpdateDataMapperProxy(Control owner)
		{
			_createDataMapperProxy = _createDataMapperProxy ??
				GenericMemberUtility.CreateMethodMaker<Control, DependentNumericScale, IDataMapper>(
					() => CreateDataMapperProxy<Slider<object>, object, object>(null, null));

			// The result is stored on the owner before it is returned, so the next GetDataMapper
			// call for that owner takes the cached path.
			var dataMapper = _createDataMapperProxy.Make(owner.GetType()).Invoke(owner, this);
			SetDataMapperProxy(owner, dataMapper);
			return dataMapper;
		}

		private static IDataMapper CreateDataMapperProxy<TOwner, TValue, TOffset>(TOwner owner, DependentNumericScale scale)
			where TOwner : INumericPointerControl<TValue, TOffset>
		{
			// Passes the owner as context so the primary scale returns that owner's mapper. That
			// mapper must be typed for the owner's value type, or the type assertion fails.
			var primaryDataMapper = owner.Scale.GetDataMapper(owner).AssertType<IDataMapper<TValue>>();
			return new DependentDataMapper<TValue>(scale, primaryDataMapper);
		}

		private static IScalePresenter CreateDefaultDependentScalePresenter<TOwner, TValue, TOffset>(TOwner owner, DependentNumericScale scale)
			where TOwner : INumericPointerControl<TValue, TOffset>
		{
			// Radial owners get a radial presenter; every other owner gets the composite Cartesian
			// presenter below.
			if (owner is IRadialNumericPointerControl)
				return scale.CreateDefaultRadialPresenter((NumericPointerScale.TargetPositionProperty));

			// Because an interaction mode must be specified for the composite presenter, target position
			// must be configured by a shim, rather than specifying the properties directly.
			return new CompositeScaleLocationPresenter(
				NumericPointer<TValue, TOffset>.InteractionModeProperty,
				LinearNumericPointer<TValue, TOffset>.ScaleLocationProperty,
				NumericPointerScale.TargetPositionProperty,
				true)
			{
				scale.CreateDefaultCartesianPresenter(
					NumericPointerScale.TargetOrientationProperty,
					NumericPointerScale.TargetPositionProperty)
			};
		}
		#endregion

		private sealed class DependentDataMapper<TData> : DataMapperProxyBase<TData>
		{
			#region Fields

			private readonly IWeakEventListener<IDataMapper> _primaryDataMapperListener;
			private readonly DependencyPropertyListener _mapListener;

			private IDataMapper<TData> _primaryDataMapper;
			private IDataMapper<TData> _dataMapper;
			#endregion

			#region Constructors

			/// <summary>
			/// _mapListener must be assigned before Update runs, because UpdateCore reads its
			/// Source to find the scale and its Map.
			/// </summary>
			public DependentDataMapper(DependentNumericScale scale, IDataMapper<TData> primaryDataMapper)
			{
				_primaryDataMapperListener = WeakEvent.CreateDataMapperChangedListener(OnPrimaryChanged);
				_mapListener = new DependencyPropertyListener(scale, MapProperty);
				_mapListener.Changed += OnMapChanged;

				Update(primaryDataMapper);
			}
			#endregion

			#region Properties

			/// <summary>
			/// Reports true only while no primary mapper is held.
			/// </summary>
			public override bool CanUpdate => _primaryDataMapper == null;

			public override IDataMapper<TData> DataMapper => _dataMapper.UnwrapTo<IDataMapper<TData>>();
			#endregion

			#region Methods

			protected override void UpdateCore(IDataMapper<TData> value)
			{
				// The weak listener moves from the old primary to the new one before the direct
				// handler on the old primary is removed. After that, only the new primary triggers
				// rebuilds.
				_primaryDataMapperListener.Replace(_primaryDataMapper, value);
				_primaryDataMapper?.IfNotNull(i => i.DataMapperChanged -= OnPrimaryChanged);
				_primaryDataMapper = value;

				// Detaching from the previous inner mapper stops the discarded instance from
				// forwarding stale notifications.
				_dataMapper?.IfNotNull(i => i.DataMapperChanged -= OnInnerChanged);

				var scale = ((object)_mapListener.Source).AssertType<DependentNumericScale>();
				// The dependent mapper reuses the primary's range and inversion. With the default
				// Map, a constant factor of 1.0, it follows the primary range one-to-one.
				var mapperRange = _primaryDataMapper.UnwrapTo<IRangeDataMapper<TData>>();
				_dataMapper = scale.Map.CreateDependentMapper(mapperRange, mapperRange.IsInverted);
				_dataMapper.DataMapperChanged += OnInnerChanged;

				// Announces a full source update, so listeners re-query DataMapper instead of
				// applying an incremental change.
				var args = new DataMapperChangedEventArgs(DataMapperChangedEventArgs.UpdateSource, null);
				RaiseDataMapperChanged(args);
			}

			private void OnMapChanged(object sender, DependencyPropertyListenerChangedEventArgs e)
			{
				// A new Map requires a rebuild against the unchanged primary mapper.
				UpdateCore(_primaryDataMapper);
			}

			private void OnPrimaryChanged(object sender, DataMapperChangedEventArgs e)
			{
				// Any change to the primary alters the range that the dependent mapper is derived
				// from, so it is rebuilt.
				UpdateCore(_primaryDataMapper);
			}

			private void OnInnerChanged(object sender, DataMapperChangedEventArgs e)
			{
				// Changes inside the current inner mapper pass through unchanged, with no rebuild.
				RaiseDataMapperChanged(e);
			}
			#endregion
		}
	}
}
