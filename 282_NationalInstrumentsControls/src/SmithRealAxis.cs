using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Represents a scale on a SmithChart control for displaying real impedance or admittance.
	/// </summary>
	public class SmithRealAxis : Scale, IGraphChild
	{
		static SmithRealAxis()
		{
			// Metadata and property registration sit in the static constructor so the shims exist
			// before the metadata uses them.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(SmithRealAxis), new FrameworkPropertyMetadata(typeof(SmithRealAxis)));

			// Each grid-line property gets its own default instance, so the two modes never share
			// one object.
			ImpedanceMajorGridLinesProperty = DependencyProperty.Register(nameof(ImpedanceMajorGridLines),
				typeof(SmithGridLines), typeof(SmithRealAxis),
				new PropertyMetadata(new SmithGridLines(), ImpedanceMajorGridLinesChangedShim));
			AdmittanceMajorGridLinesProperty = DependencyProperty.Register(nameof(AdmittanceMajorGridLines),
				typeof(SmithGridLines), typeof(SmithRealAxis),
				new PropertyMetadata(new SmithGridLines(), AdmittanceMajorGridLinesChangedShim));
			// Unlike the imaginary axis, the real axis keeps separate labeled divisions for each
			// mode.
			ImpedanceMajorDivisionsProperty = DependencyProperty.Register(nameof(ImpedanceMajorDivisions), typeof(ScaleLabeledDivisions),
				typeof(SmithRealAxis), new PropertyMetadata(new ScaleLabeledDivisions()));
			AdmittanceMajorDivisionsProperty = DependencyProperty.Register(nameof(AdmittanceMajorDivisions), typeof(ScaleLabeledDivisions),
				typeof(SmithRealAxis), new PropertyMetadata(new ScaleLabeledDivisions()));
			
		}


		#region ImpedanceMajorGridLines

		/// <summary>
		/// Identifies the <see cref="ImpedanceMajorGridLines"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ImpedanceMajorGridLinesProperty;

		/// <summary>
		/// Gets or sets the major grid lines shown in impedance mode.
		/// </summary>
		/// <PropertyInfo>A user configurable property available on the <see cref="SmithDisplayModes.Impedance"/>; setting this value to <see langword="null"/> will hide the gridlines.</PropertyInfo>
		public SmithGridLines ImpedanceMajorGridLines
		{
			get
			{
				return (SmithGridLines)GetValue(ImpedanceMajorGridLinesProperty);
			}
			set
			{
				SetValue(ImpedanceMajorGridLinesProperty, value);
			}
		}

		// PERF: static shim is faster due to no instance delegate being allocated
		private static void ImpedanceMajorGridLinesChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((SmithRealAxis)d).OnImpedanceMajorGridLinesChanged();
		}
		#endregion // ImpedanceMajorGridLines
		#region AdmittanceMajorGridLines

		/// <summary>
		/// Identifies the <see cref="AdmittanceMajorGridLines"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty AdmittanceMajorGridLinesProperty;

		/// <summary>
		/// Gets or sets the major grid lines shown in admittance mode.
		/// </summary>
		/// <PropertyInfo>A user configurable property available on the <see cref="SmithDisplayModes.Admittance"/>; setting this value to <see langword="null"/> will hide the gridlines.</PropertyInfo>
		public SmithGridLines AdmittanceMajorGridLines
		{
			get
			{
				return (SmithGridLines)GetValue(AdmittanceMajorGridLinesProperty);
			}
			set
			{
				SetValue(AdmittanceMajorGridLinesProperty, value);
			}
		}

		// PERF: static shim is faster due to no instance delegate being allocated
		private static void AdmittanceMajorGridLinesChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((SmithRealAxis)d).OnAdmittanceMajorGridLinesChanged();
		}
		#endregion // AdmittanceMajorGridLines

		#region ImpedanceMajorDivisions

		/// <summary>
		/// Identifies the <see cref="ImpedanceMajorDivisions"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ImpedanceMajorDivisionsProperty;

		/// <summary>
		/// Gets or sets the labeled major divisions shown in impedance mode.
		/// </summary>
		public ScaleLabeledDivisions ImpedanceMajorDivisions
		{
			get { return (ScaleLabeledDivisions)GetValue(ImpedanceMajorDivisionsProperty); }
			set { SetValue(ImpedanceMajorDivisionsProperty, value); }
		}
		#endregion // ImpedanceMajorDivisions

		#region AdmittanceMajorDivisions

		/// <summary>
		/// Identifies the <see cref="AdmittanceMajorDivisions"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty AdmittanceMajorDivisionsProperty;

		/// <summary>
		/// Gets or sets the labeled major divisions shown in admittance mode.
		/// </summary>
		public ScaleLabeledDivisions AdmittanceMajorDivisions
		{
			get { return (ScaleLabeledDivisions)GetValue(AdmittanceMajorDivisionsProperty); }
			set { SetValue(AdmittanceMajorDivisionsProperty, value); }
		}
		#endregion // AdmittanceMajorDivisions

		#region APIs

		/// <summary>
		/// Initializes a new instance of the <see cref="SmithRealAxis"/> class.
		/// </summary>
		public SmithRealAxis()
			:base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the Scale class.
		/// </summary>
		/// <param name="label">Label for the Scale.</param>
		public SmithRealAxis(object label)
			:base()
		{
			Label = label;
		}
		#endregion // API

		/// <summary>
		/// Gets a data mapper to use with the negotiation and conversion of data types.
		/// </summary>
		/// <param name="context">Data mapping context.</param>
		/// <returns>Data mapper that negotiates and converts data.</returns>
		public override IDataMapper GetDataMapper(object context)
		{
			// Data mappers are cached per instance and not synchronized, so callers must be on the
			// owning dispatcher thread.
			VerifyAccess();
			DalneLix.NotNull(context.GuardParam("context"));

			// A context that is not a ScaleHost yields the default display mode.
			var mode = (context as ScaleHost).GetValueOrDefault(SmithChart.GetTargetDisplayMode);

			// Any mode with the admittance flag, including combined modes, maps with the
			// admittance mapper; there is no special pure-impedance mapper here.
			if (mode.HasFlag(SmithDisplayModes.Admittance))
			{
				return this.AdmittanceDataMapper;
			}
			return this.ImpedanceDataMapper;
		}

		#region Default Presenter

		/// <summary>
		/// Initializes the appearance of the scale.
		/// </summary>
		/// <param name="host">The target <see cref="ScaleHost"/>.</param>
		/// <returns>Returns an instance of the <see cref="IScalePresenter"/> interface.</returns>
		protected override IScalePresenter CreateDefaultPresenter(ScaleHost host)
		{
			var mode = SmithChart.GetTargetDisplayMode(host);
			var isAdmittance = mode.HasFlag(SmithDisplayModes.Admittance);
			// Divisions come from the grid-line manager for the chosen mode so that ticks and grid
			// lines match.
			var divisions =  isAdmittance ? this.AdmittanceMajorGridLinesManager.Divisions 
				: this.ImpedanceMajorGridLinesManager.Divisions;
			// The divisions property switches with the mode so each view shows its own labels.
			var divisionsProperty = isAdmittance ? AdmittanceMajorDivisionsProperty : ImpedanceMajorDivisionsProperty;
			// The true argument marks this presenter as the real axis.
			var axis = new SmithAxisPresenter(mode, true);
			// A cartesian panel is used because real values lie along the horizontal diameter.
			axis.Add(new ScaleCartesianPanelPresenter(LayeredGraph.TargetOrientationProperty, LayeredGraph.TargetPositionProperty));
			axis.Add(new ScaleBaselinePresenter());
			axis.Add(new ScaleLabelPresenter());
			axis.Add(divisionsProperty);
			axis.Add(DivisionValuesSynchronizer<double>.Major(divisions));
			return axis;
		}
		#endregion

		#region IGraphChild Implementation

		private ISupportChildren _parent;

		/// <summary>
		/// Gets the parent graph for this object.
		/// </summary>
		public IQueryableGraph GraphParent { get { return _parent.AssertTypeOrNull<IQueryableGraph>(); } }

		void IGraphChild.RegisterParent(IGraph parent)
		{
			RegisterParent(parent);
		}
		/// <summary>
		/// Sets the parent of the object to the provided object when added to a collection.
		/// </summary>
		/// <param name="parent">The graph object of the collection.</param>
		/// <remarks>
		/// <para>This method can be used to set the parent to something other than what the object is parented
		/// in the visual tree.</para>
		/// <para>If a derived class overrides this method, this base class should be called first when implementing
		/// the new method.</para>
		/// </remarks>
		protected virtual void RegisterParent(IGraph parent)
		{
			// Registration fails unless the parent is a non-null SmithChart.
			var typedParent = parent.GuardParam("parent").NotNull().Is<SmithChart>();
			// Registering twice without unregistering first is rejected.
			_parent.GuardValue("this").ParentNotRegistered("Child");
			_parent = typedParent.Value;
		}

		void IGraphChild.Initialize(int index)
		{
			Initialize(index);
		}

		/// <summary>
		/// Initializes the current object after it has been added to its parent graph. When you override the method, you must call the base version first.
		/// </summary>
		/// <param name="index"> Index of this graph child in the parent's graph child collection.</param>
		protected virtual void Initialize(int index)
		{
			// Renderers for both modes are installed so that switching the mode needs no further
			// registration.
			ImpedanceMajorGridLinesManager.ReplaceRendererInHost();
			AdmittanceMajorGridLinesManager.ReplaceRendererInHost();
		}

		void IGraphChild.UnregisterParent(IGraph parent)
		{
			UnregisterParent(parent);
		}

		/// <summary>
		/// Removes the parent of the object when removed from a collection by setting the parent to null.
		/// </summary>
		/// <param name="parent">The graph object of the collection</param>
		/// <remarks>
		/// This method can be used to set the parent to something other than what the object is parented in the visual tree.
		/// If a derived class overrides this method, this base class should be called first when implementing the new method.
		/// </remarks>
		protected virtual void UnregisterParent(IGraph parent)
		{
			parent.GuardParam("parent").NotNull();
			// Unregistering from a parent other than the registered one is rejected before any
			// cleanup.
			_parent.GuardValue("this").SameParentRegistered(parent as SmithChart, "Child");
			ImpedanceMajorGridLinesManager.RemoveRendererFromHost();
			AdmittanceMajorGridLinesManager.RemoveRendererFromHost();
			// Cleared last because the managers reach the host through _parent while removing
			// renderers.
			_parent = null;
		}

		void IGraphChild.Uninitialize()
		{
			Uninitialize();
		}

		/// <summary>
		/// Uninitializes this object when removed from its parents graph.
		/// </summary>
		protected virtual void Uninitialize()
		{
		}
		#endregion

		#region Data mappers
		private SmithRealRangeDataMapper _impedanceDataMapper;
		private SmithRealRangeDataMapper _admittanceDataMapper;

		/// <summary>
		/// Created lazily and shared by the grid-line manager and GetDataMapper.
		/// </summary>
		private SmithRealRangeDataMapper ImpedanceDataMapper
		{
			get
			{
				if (null == this._impedanceDataMapper)
				{
					this._impedanceDataMapper = new SmithRealRangeDataMapper(true); ;
				}
				return this._impedanceDataMapper;
			}
		}
		private SmithRealRangeDataMapper AdmittanceDataMapper
		{
			get
			{
				if (null == this._admittanceDataMapper)
				{
					this._admittanceDataMapper = new SmithRealRangeDataMapper(false); ;
				}
				return this._admittanceDataMapper;
			}
		}
		#endregion

		#region Managers for renderers
		private GridLinesRendererManager<double> _impedanceMajorGridLinesManager;
		private GridLinesRendererManager<double> _admittanceMajorGridLinesManager;

		/// <summary>
		/// Replacing the renderer applies the new grid lines, and null hides them, before
		/// invalidating for redraw.
		/// </summary>
		void OnImpedanceMajorGridLinesChanged()
		{
			ImpedanceMajorGridLinesManager.ReplaceRendererInHost();
			OnInvalidated(EventArgs.Empty);
		}
		void OnAdmittanceMajorGridLinesChanged()
		{
			AdmittanceMajorGridLinesManager.ReplaceRendererInHost();
			OnInvalidated(EventArgs.Empty);
		}

		GridLinesRendererManager<double> ImpedanceMajorGridLinesManager
		{
			get
			{
				if (null == _impedanceMajorGridLinesManager)
				{
					ImpedanceMajorGridLinesManager = CreateGridLinesManager(this.ImpedanceDataMapper, ImpedanceMajorGridLinesProperty);
				}
				return _impedanceMajorGridLinesManager;
			}
			set { _impedanceMajorGridLinesManager = value; }
		}

		GridLinesRendererManager<double> AdmittanceMajorGridLinesManager
		{
			get
			{
				if (null == _admittanceMajorGridLinesManager)
				{
					AdmittanceMajorGridLinesManager = CreateGridLinesManager(this.AdmittanceDataMapper, AdmittanceMajorGridLinesProperty);
				}
				return _admittanceMajorGridLinesManager;
			}
			set { _admittanceMajorGridLinesManager = value; }
		}

		/// <summary>
		/// Creates a new instance of <see cref="GridLinesRendererManager{CoordinateType}"/> specific to this type.
		/// </summary>
		/// <param name="dataMapper">The <see cref="IDataMapper"/> for the current axis.</param>
		/// <param name="gridLinesProperty">The <see cref="DependencyProperty"/> for target <see cref="SmithGridLines"/>.</param>
		/// <param name="filterDivisions">The divisions to filter with for the current axis.</param>
		/// <returns>A new instance of <see cref="GridLinesRendererManager{CoordinateType}"/></returns>
		GridLinesRendererManager<double> CreateGridLinesManager(IDataMapper dataMapper, DependencyProperty gridLinesProperty, 
			NotifyingCollection<double> filterDivisions = null)
		{
			// The owner reads _parent through a lambda, so the manager follows parent changes
			// without being rebuilt.
			return new GridLinesRendererManager<double>(
				new SmithGridLinesOwner<SmithRealAxis>(this, self => self._parent, dataMapper),
				gridLinesProperty,
				filterDivisions)
			{ AxisOrientation = Orientation.Horizontal };
		}
		#endregion
	}
}
