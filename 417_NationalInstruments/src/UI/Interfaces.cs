using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
	// The control interfaces that the styles and elements of this assembly draw and query through, and that the
	// Windows Forms and Web Forms controls implement (written new: declared nowhere in the tree; the members are
	// those the styles, elements and managers call, as the controls implement them).

	/// <summary>A control of this library: its size, visibility and state, its site and its services.</summary>
	public interface IControlBase : IComponent, IServiceProvider
	{
		bool Enabled { get; set; }

		bool Visible { get; set; }

		int Width { get; set; }

		int Height { get; set; }

		bool IsDisposed { get; }

		// The design-time support (125) previews and auto-formats the controls through these.
		Color BackColor { get; set; }

		Color CaptionBackColor { get; set; }

		Color CaptionForeColor { get; set; }

		Border Border { get; set; }

		Rectangle InnerBounds { get; }

		void Draw(ComponentDrawArgs args);
	}

	/// <summary>A control that holds a numeric value in a range, with coercion.</summary>
	public interface INumericControl : IServiceProvider
	{
		double Value { get; set; }

		Range Range { get; set; }

		NumericOutOfRangeMode OutOfRangeMode { get; set; }

		NumericCoercionMode CoercionMode { get; set; }

		double CoercionInterval { get; set; }

		double CoercionIntervalBase { get; set; }
	}

	/// <summary>A numeric control drawn as a pointer on a scale.</summary>
	public interface INumericPointer : INumericControl, IControlBase
	{
		bool AntiAliased { get; }

		Color PointerColor { get; set; }

		Color ForeColor { get; }

		bool ScaleVisible { get; set; }

		ScaleLabeledDivisions MajorDivisions { get; }

		ScaleDivisions MinorDivisions { get; }

		bool AutoDivisionSpacing { get; set; }

		ScaleRangeFillCollection RangeFills { get; }

		NumericPointerStyle GetStyle();
	}

	/// <summary>A numeric pointer on a straight scale.</summary>
	public interface ILinearNumericPointer : INumericPointer
	{
		NumericScalePosition ScalePosition { get; set; }

		bool InvertedScale { get; }

		Color FillColor { get; }

		Color FillBackColor { get; }

		FillStyle FillStyle { get; }

		NumericFillMode FillMode { get; set; }

		double FillBaseValue { get; set; }
	}

	/// <summary>A numeric pointer on a circular scale.</summary>
	public interface IRadialNumericPointer : INumericPointer
	{
		Arc ScaleArc { get; set; }

		Color DialColor { get; set; }
	}

	/// <summary>A slide control.</summary>
	public interface ISlide : ILinearNumericPointer
	{
		SlideStyle SlideStyle { get; set; }
	}

	/// <summary>A tank control.</summary>
	public interface ITank : ILinearNumericPointer
	{
		TankStyle TankStyle { get; set; }
	}

	/// <summary>A thermometer control.</summary>
	public interface IThermometer : ILinearNumericPointer
	{
		float MaximumBulbDiameter { get; }

		ThermometerStyle ThermometerStyle { get; set; }
	}

	/// <summary>A gauge control.</summary>
	public interface IGauge : IRadialNumericPointer
	{
		GaugeStyle GaugeStyle { get; set; }

		Color SpindleColor { get; set; }
	}

	/// <summary>A knob control.</summary>
	public interface IKnob : IRadialNumericPointer
	{
		KnobStyle KnobStyle { get; set; }
	}

	/// <summary>A meter control.</summary>
	public interface IMeter : IRadialNumericPointer
	{
		MeterStyle MeterStyle { get; set; }
	}

	/// <summary>A graph control.</summary>
	public interface IGraph : IControlBase
	{
		Color PlotAreaColor { get; set; }

		Rectangle PlotAreaBounds { get; }

		Border PlotAreaBorder { get; set; }

		IList GetPlotCollection();
	}

	/// <summary>An object that a legend item stands for and draws.</summary>
	public interface ILegendItemSource
	{
		event EventHandler LegendItemChanged;

		event EventHandler Disposed;

		void DrawLegendItem(ComponentDrawArgs args);
	}

	/// <summary>A Web Forms control that answers the refresh callbacks of the page.</summary>
	public interface IRefreshCallbackEventHandler
	{
		string ID { get; }

		RefreshCallbackResult RaiseRefreshCallbackEvent();
	}

	public interface INumericValueSource : IComponent
	{
		event BeforeChangeNumericValueEventHandler BeforeChangeValue;

		event AfterChangeNumericValueEventHandler AfterChangeValue;

		Range Range { get; }

		double GetValue();

		void SetValue(double value, Action action);

		bool MoveNext(Action action);

		bool MovePrevious(Action action);
	}

	public interface IBoolean : IControlBase
	{
		bool Value { get; set; }

		Color OnColor { get; set; }

		Color OffColor { get; set; }

		event EventHandler ValueChanged;
	}

	public interface ILed : IBoolean
	{
		LedStyle LedStyle { get; set; }
	}

	public interface ISwitch : IBoolean
	{
		SwitchStyle SwitchStyle { get; set; }
	}

	public interface ILegend : IControlBase
	{
		LegendItemCollection Items { get; }
	}
}
