/*
 * Draws a line plot by passing every draw to the current LineStep value, together with a
 * RenderTargetOptions set built lazily from the renderer's stroke dependency properties. Graph and
 * legend rendering both go through RenderInternalRelative with relative data, while raw-data
 * rendering goes through RenderInternalRaw with the PlotData. Both paths draw nothing when there
 * is no stroke brush or the thickness is not positive. The static constructor maps each stroke
 * property to its option identifier and builds the shared data requirements once per type, before
 * the first instance exists. The LineStep value also supplies the interpolator used for value
 * lookups.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Controls.Data;

namespace NationalInstruments.Controls.Rendering
{
	
	/// <summary>
	/// Line plot renderer.
	/// Defines a way to draw a line plot.
	/// </summary>
	public sealed class LinePlotRenderer : PlotRenderer, ISupportValueInterpolation
	{
		/// <summary>
		/// Rebuilt from LineStep on every read, so changing LineStep also changes how values
		/// between points are interpolated.
		/// </summary>
		Data.Interpolator ISupportValueInterpolation.ValueInterpolator
		{
			get { return Data.Interpolator.FromLineStep(LineStep); }
		}
		
		/// <inheritdoc />
		public override global::NationalInstruments.Controls.Data.DataRequirements GetDataRequirements()
		{
			// Returns the single static instance built in InitializeType, shared by every
			// LinePlotRenderer.
			return _dataRequirements;
		}
		
		/// <inheritdoc />
		protected override void RenderLegendCore(global::NationalInstruments.Controls.Rendering.LegendRenderArgs renderArgs)
		{
			// Only the render target is taken from the args; the glyph size and context are not
			// used here, and the drawn data is always DefaultLegendLineData.
			RenderInternalRelative(renderArgs.RenderTarget, DefaultLegendLineData);
		}

		/// <inheritdoc />
		protected override void RenderGraphCore(PlotRenderArgs renderArgs)
		{
			// The LineStep checks that the data has at least two dimensions and throws otherwise,
			// unless CanRender stops the call first.
			RenderInternalRelative(renderArgs.RenderTarget, renderArgs.RelativeData);
		}

		/// <inheritdoc />
		protected override bool TryRenderRawDataCore(PlotRenderArgs rawDataRenderArgs)
		{
			// For the four step kinds the result is false, because they do not override
			// RenderRawDataCore and inherit its false result; None and DecimationAware draw and
			// return true.
			return RenderInternalRaw(rawDataRenderArgs.RawDataRenderTarget, rawDataRenderArgs.PlotData);
		}

		/// <summary>
		/// A NaN thickness also fails the test, because NaN &gt; 0 is false.
		/// </summary>
		bool CanRender
		{
			get { return Stroke != null && StrokeThickness > 0; }
		}
		
		void RenderInternalRelative(IRenderTarget target, RelativeDataCollection data)
		{
			// Nothing is drawn, and no argument check runs, when CanRender is false.
			if (CanRender) LineStep.Render(target, Options, data);
		}
		
		bool RenderInternalRaw(IRawDataRenderTarget target, PlotData plotData)
		{
			// Reports the raw render as handled even though nothing is drawn, so a missing stroke
			// never turns into a false result.
			if (!CanRender) return true;
			// The Options getter may build the options here on first use.
			return LineStep.RenderRawData(target, Options, plotData);
		}
		
		internal override global::NationalInstruments.Restricted.IProxyLicenser LicenseCheck()
		{
			return new global::NationalInstruments.Controls.Internal.WpfStandardLicenser(typeof(LinePlotRenderer));
		}
		/// <summary>
		/// Filled once in InitializeType; CreateOptions(this) then reads each mapped property's
		/// value from the given renderer instance.
		/// </summary>
		static readonly NationalInstruments.Controls.Internal.RenderTargetOptionsCreator _visualOptionsCreator = new NationalInstruments.Controls.Internal.RenderTargetOptionsCreator();
		/// <summary>
		/// Not readonly because it is assigned in InitializeType rather than in an initializer.
		/// </summary>
		static global::NationalInstruments.Controls.Data.DataRequirements _dataRequirements;
		#region LazyInitializer Dependency Properties
		
		/// <summary>Identifies the <see cref="Stroke"/> dependency property.</summary>
		public static readonly global::System.Windows.DependencyProperty StrokeProperty = global::System.Windows.Shapes.Shape.StrokeProperty.AddOwner(typeof(LinePlotRenderer), new global::System.Windows.PropertyMetadata(global::System.Windows.Media.Brushes.Black, global::NationalInstruments.Controls.Rendering.PlotRenderer.OnVisualPropertyChanged));
		
		/// <summary>Identifies the <see cref="StrokeDashArray"/> dependency property.</summary>
		public static readonly global::System.Windows.DependencyProperty StrokeDashArrayProperty = global::System.Windows.Shapes.Shape.StrokeDashArrayProperty.AddOwner(typeof(LinePlotRenderer), new global::System.Windows.PropertyMetadata(null, global::NationalInstruments.Controls.Rendering.PlotRenderer.OnVisualPropertyChanged));
		
		/// <summary>Identifies the <see cref="StrokeDashOffset"/> dependency property.</summary>
		public static readonly global::System.Windows.DependencyProperty StrokeDashOffsetProperty = global::System.Windows.Shapes.Shape.StrokeDashOffsetProperty.AddOwner(typeof(LinePlotRenderer));
		
		/// <summary>Identifies the <see cref="StrokeDashCap"/> dependency property.</summary>
		public static readonly global::System.Windows.DependencyProperty StrokeDashCapProperty = global::System.Windows.Shapes.Shape.StrokeDashCapProperty.AddOwner(typeof(LinePlotRenderer));
		
		/// <summary>Identifies the <see cref="StrokeEndLineCap"/> dependency property.</summary>
		public static readonly global::System.Windows.DependencyProperty StrokeEndLineCapProperty = global::System.Windows.Shapes.Shape.StrokeEndLineCapProperty.AddOwner(typeof(LinePlotRenderer));
		
		/// <summary>Identifies the <see cref="StrokeStartLineCap"/> dependency property.</summary>
		public static readonly global::System.Windows.DependencyProperty StrokeStartLineCapProperty = global::System.Windows.Shapes.Shape.StrokeStartLineCapProperty.AddOwner(typeof(LinePlotRenderer));
		
		/// <summary>Identifies the <see cref="StrokeLineJoin"/> dependency property.</summary>
		public static readonly global::System.Windows.DependencyProperty StrokeLineJoinProperty = global::System.Windows.DependencyProperty.Register("StrokeLineJoin", typeof(global::System.Nullable<global::System.Windows.Media.PenLineJoin>), typeof(LinePlotRenderer), new global::System.Windows.PropertyMetadata(null, global::NationalInstruments.Controls.Rendering.PlotRenderer.OnVisualPropertyChanged), global::NationalInstruments.Controls.Internal.DependencyPropertyCallbacks.IsValidNullableEnum<global::System.Windows.Media.PenLineJoin>);
		
		/// <summary>Identifies the <see cref="StrokeMiterLimit"/> dependency property.</summary>
		public static readonly global::System.Windows.DependencyProperty StrokeMiterLimitProperty = global::System.Windows.Shapes.Shape.StrokeMiterLimitProperty.AddOwner(typeof(LinePlotRenderer), new global::System.Windows.PropertyMetadata(0.0));
		
		/// <summary>Identifies the <see cref="StrokeThickness"/> dependency property.</summary>
		public static readonly global::System.Windows.DependencyProperty StrokeThicknessProperty = global::System.Windows.Shapes.Shape.StrokeThicknessProperty.AddOwner(typeof(LinePlotRenderer), new global::System.Windows.PropertyMetadata(1.0, global::NationalInstruments.Controls.Rendering.PlotRenderer.OnVisualPropertyChanged));
		
		/// <summary>Identifies the <see cref="LineStep"/> dependency property.</summary>
		public static readonly global::System.Windows.DependencyProperty LineStepProperty = global::System.Windows.DependencyProperty.Register("LineStep", typeof(NationalInstruments.Controls.Rendering.LineStep), typeof(LinePlotRenderer), new global::System.Windows.UIPropertyMetadata(global::NationalInstruments.Controls.Rendering.LineStep.DecimationAware, global::NationalInstruments.Controls.Rendering.PlotRenderer.OnVisualPropertyChanged, global::NationalInstruments.Controls.Internal.DependencyPropertyCallbacks.CoerceNullToNone<NationalInstruments.Controls.Rendering.LineStep>));
		
		/// <summary>
		/// The static constructor is needed because the options creator must be filled in after the
		/// dependency property fields are initialized.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="AUTOGEN: Initializes static members.")]
		static LinePlotRenderer()
		{
			// Static field initializers run first in textual order, so every dependency property
			// used by InitializeType already exists here.
			InitializeType();
		}

		private static void InitializeType()
		{
			// Each call links an option identifier to the dependency property whose value ends up
			// in the options; a stroke property left out of this chain never reaches the render
			// target. StrokeDashOffset, StrokeDashCap and both line caps have no change callback,
			// unlike Stroke, StrokeDashArray, StrokeLineJoin, StrokeThickness and LineStep.
			_visualOptionsCreator
				.AddProperty(RenderTargetOptionsProperty.Stroke, StrokeProperty)
				.AddProperty(RenderTargetOptionsProperty.StrokeDashArray, StrokeDashArrayProperty)
				.AddProperty(RenderTargetOptionsProperty.StrokeDashCap, StrokeDashCapProperty)
				.AddProperty(RenderTargetOptionsProperty.StrokeDashOffset, StrokeDashOffsetProperty)
				.AddProperty(RenderTargetOptionsProperty.StrokeEndLineCap, StrokeEndLineCapProperty)
				.AddProperty(RenderTargetOptionsProperty.StrokeLineJoin, StrokeLineJoinProperty)
				.AddProperty(RenderTargetOptionsProperty.StrokeMiterLimit, StrokeMiterLimitProperty)
				.AddProperty(RenderTargetOptionsProperty.StrokeStartLineCap, StrokeStartLineCapProperty)
				.AddProperty(RenderTargetOptionsProperty.StrokeThickness, StrokeThicknessProperty)
			;
			
			// Culling keeps line segments, decimation is linear, the index data is the independent
			// dimension and the sample data is the dependent dimension.
			_dataRequirements = new DataRequirements(
					DataCulling.PreserveLines,
					DataDecimation.Linear,
					new DataDimension(DataDimensionSource.IndexData, DataDimensionScale.IndependentScale),
					new DataDimension(DataDimensionSource.SampleData, DataDimensionScale.DependentScale)
				);
		}
		
		#endregion
		
		#region Dependency Properties
		
		/*<GENERATED IncludeInDesigner="Always">*/
		
		// AUTOGEN: DependencyProperty Internal Property
		private RenderTargetOptions Options
		{
			// Built on the first read and cached; a rebuild happens only when the backing field is
			// null again.
			get
			{
				// CreateOptions reads the current property values at this moment, so the cached
				// options hold whatever values were set at that time.
				if (_privateBackingFieldForProperty_Options == null)
					Options = _visualOptionsCreator.CreateOptions(this);
				return _privateBackingFieldForProperty_Options;
			}
			set
			{
				// Uses default equality, so assigning an equal options object leaves the field
				// unchanged.
				if (!global::System.Collections.Generic.EqualityComparer<global::NationalInstruments.Controls.Rendering.RenderTargetOptions>.Default.Equals(_privateBackingFieldForProperty_Options, value))
				{
					_privateBackingFieldForProperty_Options = value;
				}
			}
		}
		/// <summary>
		/// A plain field rather than a dependency property, so a new instance starts with it null
		/// and builds its own options on first use.
		/// </summary>
		private RenderTargetOptions _privateBackingFieldForProperty_Options;
		
		// AUTOGEN: DependencyProperty Public Property
		/// <summary>The Stroke dependency property.</summary>
		public global::System.Windows.Media.Brush Stroke
		{
			// Defaults to Brushes.Black; setting it to null makes CanRender false and stops all
			// drawing.
			get { return (global::System.Windows.Media.Brush)GetValue(StrokeProperty); }
			set { SetValue(StrokeProperty, value); }
		}
		
		// AUTOGEN: DependencyProperty Public Property
		/// <summary>The StrokeDashArray dependency property.</summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Matches existing Stroke property pattern.")]
		public global::System.Windows.Media.DoubleCollection StrokeDashArray
		{
			// Defaults to null, which gives a solid line as far as this class is concerned; the
			// value is passed through the options unchanged.
			get { return (global::System.Windows.Media.DoubleCollection)GetValue(StrokeDashArrayProperty); }
			set { SetValue(StrokeDashArrayProperty, value); }
		}
		
		// AUTOGEN: DependencyProperty Public Property
		/// <summary>The StrokeDashOffset dependency property.</summary>
		public global::System.Double StrokeDashOffset
		{
			// Registered without a change callback of its own.
			get { return (global::System.Double)GetValue(StrokeDashOffsetProperty); }
			set { SetValue(StrokeDashOffsetProperty, value); }
		}
		
		// AUTOGEN: DependencyProperty Public Property
		/// <summary>The StrokeDashCap dependency property.</summary>
		public global::System.Windows.Media.PenLineCap StrokeDashCap
		{
			get { return (global::System.Windows.Media.PenLineCap)GetValue(StrokeDashCapProperty); }
			set { SetValue(StrokeDashCapProperty, value); }
		}
		
		// AUTOGEN: DependencyProperty Public Property
		/// <summary>The StrokeEndLineCap dependency property.</summary>
		public global::System.Windows.Media.PenLineCap StrokeEndLineCap
		{
			get { return (global::System.Windows.Media.PenLineCap)GetValue(StrokeEndLineCapProperty); }
			set { SetValue(StrokeEndLineCapProperty, value); }
		}
		
		// AUTOGEN: DependencyProperty Public Property
		/// <summary>The StrokeStartLineCap dependency property.</summary>
		public global::System.Windows.Media.PenLineCap StrokeStartLineCap
		{
			get { return (global::System.Windows.Media.PenLineCap)GetValue(StrokeStartLineCapProperty); }
			set { SetValue(StrokeStartLineCapProperty, value); }
		}
		
		// AUTOGEN: DependencyProperty Public Property
		/// <summary>The StrokeLineJoin dependency property.</summary>
		public global::System.Nullable<global::System.Windows.Media.PenLineJoin> StrokeLineJoin
		{
			// Nullable with a null default; values are validated by IsValidNullableEnum at
			// registration.
			get { return (global::System.Nullable<global::System.Windows.Media.PenLineJoin>)GetValue(StrokeLineJoinProperty); }
			set { SetValue(StrokeLineJoinProperty, value); }
		}
		
		// AUTOGEN: DependencyProperty Public Property
		/// <summary>The StrokeMiterLimit dependency property.</summary>
		public global::System.Double StrokeMiterLimit
		{
			// Metadata overrides the default to 0.0 and adds no change callback.
			get { return (global::System.Double)GetValue(StrokeMiterLimitProperty); }
			set { SetValue(StrokeMiterLimitProperty, value); }
		}
		
		// AUTOGEN: DependencyProperty Public Property
		/// <summary>The StrokeThickness dependency property.</summary>
		public global::System.Double StrokeThickness
		{
			// Defaults to 1.0; zero or negative values make CanRender false. For DecimationAware
			// lines the drawn thickness can be raised to 1.75 for dense decimated data.
			get { return (global::System.Double)GetValue(StrokeThicknessProperty); }
			set { SetValue(StrokeThicknessProperty, value); }
		}
		
		// AUTOGEN: DependencyProperty Public Property
		/// <summary>The LineStep dependency property.</summary>
		public global::NationalInstruments.Controls.Rendering.LineStep LineStep
		{
			// Defaults to DecimationAware; the registration adds CoerceNullToNone as the coerce
			// callback, so a null assignment passes through that coercion before it is stored.
			get { return (global::NationalInstruments.Controls.Rendering.LineStep)GetValue(LineStepProperty); }
			set { SetValue(LineStepProperty, value); }
		}
		
		/// <summary>
		/// Gets the supported render modes.
		/// </summary>
		public override SupportedRenderModes SupportedRenderModes
		{
			// Every mode is reported as supported, including raw-data rendering, whatever the
			// current LineStep is.
			get { return SupportedRenderModes.All; }
		}
		
		/*</GENERATED>*/
		
		#endregion
		
		
		#region Freezable, ICloneable
		
		/*<GENERATED IncludeInDesigner="Always">*/
		
		/// <summary>
		/// Initializes a new instance of the <see cref="LinePlotRenderer"/> class.
		/// </summary>
		public LinePlotRenderer()
		{}
		
		/// <summary>
		/// Creates a new instance of the <see cref="LinePlotRenderer"/> class.
		/// </summary>
		protected override global::System.Windows.Freezable CreateInstanceCore()
		{
			// Freezable cloning starts from this empty instance, and its Options cache begins as
			// null.
			return new LinePlotRenderer();
		}

		/*</GENERATED>*/
		
		#endregion
	}
}
