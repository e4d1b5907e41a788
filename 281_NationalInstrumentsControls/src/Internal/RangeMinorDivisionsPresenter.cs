using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Internal
{
	/// <summary>
	/// Visualizer for subdivisions of range scale labels.
	/// </summary>
	/// <typeparam name="TData">The temporary generic for range scale.</typeparam>
	internal class RangeMinorDivisionsPresenter<TData> : RangeDivisionsPresenter<TData>
	{
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
		static RangeMinorDivisionsPresenter()
		{
			ModeProperty = DependencyProperty.Register(
				"Mode",
				typeof(RangeDivisionsMode),
				typeof(RangeMinorDivisionsPresenter<TData>),
				new PropertyMetadata(null, new PropertyChangedCallback(ModeChangedShim)));
		}

		/// <summary>
		/// Creates a new instance of RangeMinorDivisionsPresenter with the given parameters.
		/// </summary>
		/// <param name="scaleDivisions">The scale divisions to present.</param>
		/// <param name="sourceProperty">The source property to use when animating.</param>
		public RangeMinorDivisionsPresenter(RangeDivisions scaleDivisions, DependencyProperty sourceProperty) :
			base(scaleDivisions, sourceProperty, RelativeScalePanelStack.MinorDivisions)
		{
			// The mode is bound from the divisions object, the same way the major presenter binds
			// its mode.
			this.SetBinding(ModeProperty, Create.Binding(scaleDivisions, RangeDivisions.ModeProperty));
		}

		/// <summary>
		/// Called when the host and scale are being initialized.
		/// </summary>
		/// <param name="host">The scale host.</param>
		/// <param name="scale">The current scale.</param>
		protected override void InitializeCore(ScaleHost host, IScale scale)
		{
			// The live collection is published before base initialization, which may calculate
			// divisions into it.
			ScaleDivisions.SetMinorDivisionValues(host, Divisions);
			base.InitializeCore(host, scale);
		}

		/// <summary>
		/// Called when the host and scale are uninitialized.
		/// </summary>
		/// <param name="host">The scale host.</param>
		/// <param name="scale">The current scale.</param>
		protected override void UninitializeCore(ScaleHost host, IScale scale)
		{
			// Teardown reverses InitializeCore: base first, then the host value.
			base.UninitializeCore(host, scale);
			host.ClearValue(ScaleDivisions.MinorDivisionValuesProperty);
		}

		/// <summary>
		/// Calculates the divisions for this presenter.
		/// </summary>
		/// <returns>A list of the calculated divisions for this presenter.</returns>
		protected override IList<TData> CalculateDivisions()
		{
			Log.Verbose(LogCategory, "Generating range subdivision values.");

			var rangeDataMapper = GetRangeDataMapper();
			// The base calculation supplies the major divisions, and the mode fills in
			// subdivisions between them.
			var majorDivisions = base.CalculateDivisions();

			return Mode.GetSubdivisions(rangeDataMapper, majorDivisions);
		}

		/// <summary>
		/// Creates the tick strip for this presenter.
		/// </summary>
		/// <returns>A tick strip to use as a placeholder visual.</returns>
		protected override TickStrip CreateTickStrip()
		{
			var tickStrip = base.CreateTickStrip();
			// A z-index of -2 keeps minor ticks beneath major ticks and labels.
			Panel.SetZIndex(tickStrip, -2);
			return tickStrip;
		}

		/// <summary>
		/// Updates the visual for this presenter.
		/// </summary>
		/// <param name="index">The index of the visual.</param>
		/// <param name="division">The division to use for the update.</param>
		/// <param name="visual">The element to update.</param>
		/// <returns>True iff the visual is actually updated.</returns>
		protected override bool UpdateVisual(int index, TData division, ref UIElement visual)
		{
			var oldVisual = visual;
			var retValue = base.UpdateVisual(index, division, ref visual);
			// The z-index is reapplied only when a new visual replaced the old one; reused visuals
			// keep the value they were given.
			if (!object.ReferenceEquals(oldVisual, visual))
			{
				Panel.SetZIndex(visual, -2);
			}
			return retValue;
		}

		#region Mode Property

		/// <summary>
		/// Identifies the Mode dependency property.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
		private static readonly DependencyProperty ModeProperty;

		private static void ModeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((RangeMinorDivisionsPresenter<TData>)d).OnModeChanged();
		}

		/// <summary>
		/// Called when the mode changes.
		/// </summary>
		private void OnModeChanged()
		{
			// Before any elements exist, no update is scheduled.
			if (Elements.Count > 0)
			{
				ScheduleUpdate("minor divisions mode changed");
			}
		}

		/// <summary>
		/// Gets or sets the current mode of this presenter.
		/// </summary>
		private RangeDivisionsMode Mode
		{
			get
			{
				return (RangeDivisionsMode)GetValue(ModeProperty);
			}
			set
			{
				SetValue(ModeProperty, value);
			}
		}
		#endregion
	}
}
