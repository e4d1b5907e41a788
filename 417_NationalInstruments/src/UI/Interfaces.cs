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

		Color PointerColor { get; }

		Color ForeColor { get; }

		bool ScaleVisible { get; }

		ScaleRangeFillCollection RangeFills { get; }

		NumericPointerStyle GetStyle();
	}

	/// <summary>A numeric pointer on a straight scale.</summary>
	public interface ILinearNumericPointer : INumericPointer
	{
		NumericScalePosition ScalePosition { get; }

		bool InvertedScale { get; }

		Color FillColor { get; }

		Color FillBackColor { get; }

		FillStyle FillStyle { get; }

		NumericFillMode FillMode { get; }

		double FillBaseValue { get; }
	}

	/// <summary>A numeric pointer on a circular scale.</summary>
	public interface IRadialNumericPointer : INumericPointer
	{
		Arc ScaleArc { get; }
	}

	/// <summary>A slide control.</summary>
	public interface ISlide : ILinearNumericPointer
	{
	}

	/// <summary>A tank control.</summary>
	public interface ITank : ILinearNumericPointer
	{
	}

	/// <summary>A thermometer control.</summary>
	public interface IThermometer : ILinearNumericPointer
	{
		float MaximumBulbDiameter { get; }
	}

	/// <summary>A gauge control.</summary>
	public interface IGauge : IRadialNumericPointer
	{
	}

	/// <summary>A knob control.</summary>
	public interface IKnob : IRadialNumericPointer
	{
	}

	/// <summary>A meter control.</summary>
	public interface IMeter : IRadialNumericPointer
	{
	}

	/// <summary>A graph control.</summary>
	public interface IGraph : IControlBase
	{
		Color PlotAreaColor { get; }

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
	}
}
