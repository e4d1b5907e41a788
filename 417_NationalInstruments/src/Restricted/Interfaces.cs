using System;
using System.Drawing;
using NationalInstruments.UI;

namespace NationalInstruments.Restricted
{
	// Services and contracts between the elements of this assembly and the controls that host them (written new:
	// declared nowhere in the tree; the members are those the elements and the controls call).

	/// <summary>Places an item when its alignment is automatic.</summary>
	public interface IAutoAlignmentService
	{
		PointF AdjustPosition(object context, AlignmentArgs args);
	}

	/// <summary>Tells whether a property value is hidden from the user (the complex graph hides time format modes).</summary>
	public interface IPropertyValueFilterService
	{
		bool ShouldFilterPropertyValue(object propertyValue);
	}

	/// <summary>Supplies the default value of a property of a sub-object, where the host changes it.</summary>
	public interface IDefaultValueService
	{
		object GetDefaultValue(object context, object propertyKey);
	}

	/// <summary>The window of the control: its handle and when it is made.</summary>
	public interface IWindowHandleService
	{
		event EventHandler HandleCreated;

		bool IsHandleCreated { get; }

		IntPtr Handle { get; }
	}

	/// <summary>The colours and font that the control takes from its container when it sets none.</summary>
	public interface IAmbientControlValueService
	{
		Color AmbientBackColor { get; }

		Color AmbientForeColor { get; }

		Font AmbientFont { get; }
	}

	/// <summary>The edit ranges of a numeric pointer's scale: where its end labels stand, and the new range typed over one.</summary>
	public interface INumericScaleEditRange
	{
		EditRangeInfoCollection EditRangeData { get; }

		NumericFormatMode EditRangeNumericFormatMode { get; }

		bool SetEditRangeText(EditRangeTextChangedEventArgs e);
	}

	/// <summary>Maps control coordinates to the screen.</summary>
	public interface IScreenMappingService
	{
		Rectangle RectangleToScreen(Rectangle rectangle);
	}

	/// <summary>The mouse over the control: its events, position and capture.</summary>
	public interface IMouseHandlerService
	{
		event System.Windows.Forms.MouseEventHandler MouseDown;

		event System.Windows.Forms.MouseEventHandler MouseMove;

		event System.Windows.Forms.MouseEventHandler MouseUp;

		event System.Windows.Forms.MouseEventHandler MouseWheel;

		event EventHandler MouseHover;

		event EventHandler MouseEnter;

		event EventHandler MouseLeave;

		Point MousePosition { get; }

		System.Windows.Forms.MouseButtons MouseButtons { get; }

		bool Capture { get; set; }
	}

	/// <summary>The keyboard of the control: its key events and the modifier keys held.</summary>
	public interface IKeyboardHandlerService
	{
		event System.Windows.Forms.KeyEventHandler KeyDown;

		event System.Windows.Forms.KeyEventHandler KeyUp;

		event System.Windows.Forms.KeyPressEventHandler KeyPress;

		System.Windows.Forms.Keys ModifierKeys { get; }
	}

	/// <summary>The focus of the control.</summary>
	public interface IFocusManagementService
	{
		event EventHandler GotFocus;

		event EventHandler LostFocus;

		bool HasFocus { get; }
	}

	/// <summary>Creates graphics to measure text and shapes with while the control is not painting.</summary>
	public interface IGraphicsCreationService
	{
		Graphics CreateGraphics();
	}

	/// <summary>The values of the divisions of a scale, for coercing a value to a division.</summary>
	public interface IDivisionDataProvider
	{
		double[] GetDivisionData();
	}

	/// <summary>Repaints the control: the managers ask it to redraw what their elements report as changed.</summary>
	public interface IScreenRefreshService
	{
		event System.Windows.Forms.PaintEventHandler Paint;

		void Invalidate(Rectangle rectangle);

		void CreateHandle();

		void BeginUpdate();

		bool EndUpdate();

		void Update();
	}

	/// <summary>The mouse pointer over the control, which the elements change while the user drags them.</summary>
	public interface ICursorService
	{
		System.Windows.Forms.Cursor Cursor { get; set; }

		bool IsCursorSet { get; }

		void ResetCursor();
	}

	/// <summary>An object that reports changes of its context (its parent chain) once enabled.</summary>
	public interface INotifyContextChanged
	{
		void Enable();

		void Disable();
	}

	/// <summary>A control that offers its plots and cursors to the legends on its form.</summary>
	public interface ILegendItemSourceProvider
	{
		ILegendItemSource[] GetLegendItemSources();

		VirtualProxyDescriptor GetVirtualProxyDescriptor(ILegendItemSource source);

		/// <summary>The source that the virtual proxy stands for (the Web Forms legend resolves its items' sources by it).</summary>
		ILegendItemSource GetLegendItemSource(VirtualProxyDescriptor descriptor);
	}

	/// <summary>Saves and restores the X and Y data of a plot (Web Forms keeps it across requests).</summary>
	public interface IXYDataPersistence
	{
		void Save(out double[] xData, out double[] yData);

		void Load(double[] xData, double[] yData);
	}

	/// <summary>Supplies the format strings of the X and Y parts of complex data.</summary>
	public interface IComplexFormatProvider
	{
		FormatString ComplexXFormat { get; }

		FormatString ComplexYFormat { get; }
	}

	/// <summary>What a scale range fill style needs to draw a fill on a straight scale.</summary>
	internal interface ILinearRangeFillDrawInfo
	{
		Graphics Graphics { get; }

		Rectangle Bounds { get; }

		Rectangle ScaleBounds { get; }

		ScaleRangeFill RangeFill { get; }

		object Context { get; }

		NumericScalePosition Position { get; }

		bool Inverted { get; }

		float Map(double value);
	}

	/// <summary>What a scale range fill style needs to draw a fill on a circular scale.</summary>
	internal interface IRadialRangeFillDrawInfo
	{
		Graphics Graphics { get; }

		Rectangle Bounds { get; }

		RectangleF ScaleBounds { get; }

		ScaleRangeFill RangeFill { get; }

		object Context { get; }

		PointF SpindlePoint { get; }

		float Radius { get; }

		Arc Arc { get; }

		bool IsScaleInside { get; }

		float MapToAngle(double value);
	}
}
