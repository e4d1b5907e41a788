using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel.Design.Serialization;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Represents a scale on a SmithChart control for displaying imaginary impedance or admittance.
	/// </summary>
	public class SmithImaginaryAxis : Scale, IGraphChild
	{
		/// <summary>
		/// Dependency properties are registered here rather than in field initializers so the
		/// change shims below are already available when the metadata is built.
		/// </summary>
		static SmithImaginaryAxis()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(SmithImaginaryAxis), new FrameworkPropertyMetadata(typeof(SmithImaginaryAxis)));

			// Each grid-line property gets its own default instance, so the impedance and
			// admittance grids never share one object.
			ImpedanceMajorGridLinesProperty = DependencyProperty.Register(nameof(ImpedanceMajorGridLines),
				typeof(SmithGridLines), typeof(SmithImaginaryAxis),
				new PropertyMetadata(new SmithGridLines(), ImpedanceMajorGridLinesChangedShim));
			AdmittanceMajorGridLinesProperty = DependencyProperty.Register(nameof(AdmittanceMajorGridLines),
				typeof(SmithGridLines), typeof(SmithImaginaryAxis),
				new PropertyMetadata(new SmithGridLines(), AdmittanceMajorGridLinesChangedShim));

			// MajorDivisions is one property for both modes, so unlike the real axis the labels do
			// not switch when the display mode changes.
			MajorDivisionsProperty = DependencyProperty.Register(nameof(MajorDivisions), typeof(ScaleLabeledDivisions),
				   typeof(SmithImaginaryAxis), new PropertyMetadata(new ScaleLabeledDivisions()));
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
			((SmithImaginaryAxis)d).OnImpedanceMajorGridLinesChanged();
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
			((SmithImaginaryAxis)d).OnAdmittanceMajorGridLinesChanged();
		}
		#endregion // AdmittanceMajorGridLines
		#region MajorDivisions

		/// <summary>
		/// Identifies the MajorDivisions dependency property.
		/// </summary>
		public static readonly DependencyProperty MajorDivisionsProperty;

		/// <summary>
		/// Gets or sets the labeled major divisions of the scale.
		/// </summary>
		public ScaleLabeledDivisions MajorDivisions
		{
			get { return (ScaleLabeledDivisions)GetValue(MajorDivisionsProperty); }
			set { SetValue(MajorDivisionsProperty, value); }
		}
		#endregion // MajorDivisions

		#region APIs

		/// <summary>
		/// Initializes a new instance of the <see cref="SmithImaginaryAxis"/> class.
		/// </summary>
		public SmithImaginaryAxis()
			:base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the Scale class.
		/// </summary>
		/// <param name="label">Label for the Scale.</param>
		public SmithImaginaryAxis(object label)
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

			// A context that is not a ScaleHost yields the default display mode rather than an
			// exception.
			var mode = (context as ScaleHost).GetValueOrDefault(SmithChart.GetTargetDisplayMode);
			// The mode is compared for equality here, so it matches only the pure impedance mode;
			// any combined mode that carries the admittance flag falls to the next branch.
			if (mode == SmithDisplayModes.Impedance)
			{
				// The pure impedance mode gets a fresh mapper on every call with ImpedanceMapHack
				// set, so it never shares state with the cached ImpedanceDataMapper used by the
				// grid lines.
				return new SmithImaginaryRangeDataMapper(true) { ImpedanceMapHack = true };
			}
			else if (mode.HasFlag(SmithDisplayModes.Admittance))
			{
				// Any mode with the admittance flag set, including combined modes, maps with the
				// admittance mapper.
				return this.AdmittanceDataMapper;
			}
			// Reached only for modes that are neither pure impedance nor carry the admittance
			// flag.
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
			// The divisions are taken from the grid-line manager for the chosen mode, so tick
			// positions and grid lines stay in step.
			var divisions = mode.HasFlag(SmithDisplayModes.Admittance) ? this.AdmittanceMajorGridLinesManager.Divisions 
				: this.ImpedanceMajorGridLinesManager.Divisions;
			// The false argument marks this presenter as the imaginary axis; SmithRealAxis passes
			// true.
			var axis = new SmithAxisPresenter(mode, false);
			// A radial panel is used because imaginary values sit along the rim of the chart
			// instead of on a straight line.
			axis.Add(new ScaleRadialPanelPresenter(LayeredGraph.TargetPositionProperty));
			axis.Add(new ScaleBaselinePresenter());
			axis.Add(new ScaleLabelPresenter());
			
			axis.Add(MajorDivisionsProperty);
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
			// Registration fails unless the parent is a non-null SmithChart, so the axis can only
			// be hosted by that control.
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
			// Renderers for both modes are installed so that switching the display mode needs no
			// further registration.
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
			// renderer is removed.
			_parent.GuardValue("this").SameParentRegistered(parent as SmithChart,"Child");
			ImpedanceMajorGridLinesManager.RemoveRendererFromHost();
			AdmittanceMajorGridLinesManager.RemoveRendererFromHost();
			// The parent is cleared last because the managers reach the host through _parent while
			// removing their renderers.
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
		private SmithImaginaryRangeDataMapper _impedanceDataMapper;
		private SmithImaginaryRangeDataMapper _admittanceDataMapper;

		/// <summary>
		/// Created lazily and kept for the life of the axis so the grid-line manager and
		/// GetDataMapper share one instance.
		/// </summary>
		private SmithImaginaryRangeDataMapper ImpedanceDataMapper
		{
			get 
			{
				if (null == this._impedanceDataMapper)
				{
					this._impedanceDataMapper = new SmithImaginaryRangeDataMapper(true); ;
				}
				return this._impedanceDataMapper; 
			}
		}
		private SmithImaginaryRangeDataMapper AdmittanceDataMapper
		{
			get
			{
				if (null == this._admittanceDataMapper)
				{
					this._admittanceDataMapper = new SmithImaginaryRangeDataMapper(false); ;
				}
				return this._admittanceDataMapper; 
			}
		}
		#endregion

		#region Managers for renderers        
		private GridLinesRendererManager<double> _impedanceMajorGridLinesManager;
		private GridLinesRendererManager<double> _admittanceMajorGridLinesManager;

		/// <summary>
		/// Replacing the renderer picks up the new SmithGridLines, including null to hide them;
		/// invalidation then forces a redraw.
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

		/// <summary>
		/// Lazily built on first use, which may be the first change notification, presenter
		/// creation or Initialize.
		/// </summary>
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
			// The owner resolves the parent through a lambda at use time, so the manager follows
			// later parent changes without being rebuilt.
			return new GridLinesRendererManager<double>(
				new SmithGridLinesOwner<SmithImaginaryAxis>(this, self => self._parent, dataMapper),
				gridLinesProperty,
				filterDivisions)
			{ AxisOrientation = Orientation.Vertical};
		}
		#endregion
	}
}
