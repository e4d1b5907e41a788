using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;
using System;
using System.Security;
using NationalInstruments.Restricted;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// A radial plot for displaying <see cref="NationalInstruments.Controls.PolarPlot"/> data.
	/// </summary>
	/// <remarks>
	/// <para>Always use this control with a <see cref="NationalInstruments.Controls.PolarGraph"/>.
	///  </para>
	/// </remarks>
	public sealed class PolarPlot : RenderablePlot
	{
        /// <summary>The kind under which the runtime's proxy factory for this control is exported (its full type name).</summary>
        public const string ControlKind = "NationalInstruments.Controls.PolarPlot";

        /// <summary>
        /// Initializes a new instance of the <see cref="PolarPlot"/> class.
        /// </summary>
        public PolarPlot()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PolarPlot"/> class with the specified label.
        /// </summary>
        /// <param name="label">The label identifying the plot.</param>
        public PolarPlot(object label) : this()
        {
            this.Label = label;
        }

		#region Static Constructor
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
		static PolarPlot()
		{
			// Without this override the control would keep the base class's default style key, so
			// a template defined for PolarPlot would never be picked up.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(PolarPlot), new FrameworkPropertyMetadata(typeof(PolarPlot)));
		}
		#endregion

		#region Plot Overrides
		/// <summary>
		/// Gets a value that indictates if the plot adjusts the horizontal scale.
		/// </summary>
		/// <value>Always returns <see langword="false"/>.</value>
		protected override bool AdjustHorizontalScaleCore
		{
			// A polar plot never drives the horizontal scale; only the radius scale can be fitted
			// to its data.
			get { return false; }
		}

        /// <summary>
        /// Gets a value that indictates if the plot adjusts the vertical scale.
        /// </summary>
        /// <value>Returns the value of the <see cref="AdjustRadiusScale"/> property.</value>
        protected override bool AdjustVerticalScaleCore
		{
			// Radius fitting goes through the vertical-scale path, so turning off
			// AdjustRadiusScale stops this plot's data from changing the radius range.
			get { return AdjustRadiusScale; }
		}

		/// <summary>
        /// Handles any custom logic when the parent is registered.  For examlpe: validating the value of a property against the host.
		/// </summary>
		protected override void OnParentRegistered()
		{
			// Registration with any graph other than a PolarGraph fails here, before the base
			// class completes its registration work.
			DalneLix.GuardParam(this.GraphParent, "parent").Is<PolarGraph>();
			base.OnParentRegistered();
		}
		#endregion
		
		#region AdjustRadiusScale
        /// <summary>
        /// Identifies the <see cref="AdjustRadiusScale"/> dependency property.
        /// </summary>
		public static readonly DependencyProperty AdjustRadiusScaleProperty = DependencyProperty.Register("AdjustRadiusScale",
			typeof(bool),
			typeof(PolarPlot), 
			new PropertyMetadata(true));

        /// <summary>
        /// Gets or sets a value that indicates whether the data from the plot 
        /// affects the range of the radius axis. 
        /// </summary>
        /// <value>
        /// <see cref="System.Boolean"/><see langword="True"/> if the data from the plot 
        /// affects the range of the radius axis; <see cref="System.Boolean"/><see langword="False"/> if it does not. 
        /// The default value is <see cref="System.Boolean"/><see langword="True"/>.
        /// </value>
		public bool AdjustRadiusScale
		{
			// The default is true, so a new plot affects the radius range until this is set to
			// false.
			get { return (bool)this.GetValue(AdjustRadiusScaleProperty); }
			set { SetValue(AdjustRadiusScaleProperty, value); }
		}
		#endregion 
	}
}
