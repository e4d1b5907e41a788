using Foundation;
using NationalInstruments;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.RuntimeSerialization;
using System;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Orientation = System.Windows.Controls.Orientation;

namespace NationalInstruments.PanelRuntime
{
	/// <summary>
	/// Handles <see cref="E:NationalInstruments.Core.PlatformVisual.MouseUp" />.
	/// </summary>
	public class MouseUpEventBehavior : EventBehaviorManager
	{
		/// <summary>
		/// Sets the Behavior attached property on the specified visual.
		/// </summary>
		/// <param name="visual">The visual.</param>
		/// <param name="behavior">The behavior.</param>
		public static void SetBehavior(DependencyObject visual, MouseUpEventBehavior behavior)
		{
			visual.SetValue(MouseUpEventBehavior.BehaviorProperty, behavior);
		}

		/// <summary>
		/// Gets the MouseUpEventBehavior attached property set on the specified PlatformVisual.
		/// </summary>
		/// <param name="visual">The visual.</param>
		/// <returns>MouseUpEventBehavior.</returns>
		public static MouseUpEventBehavior GetBehavior(DependencyObject visual)
		{
			return visual.GetValue(MouseUpEventBehavior.BehaviorProperty) as MouseUpEventBehavior;
		}

		/// <summary>
		/// Attaches the behavior to the specified visual target.
		/// </summary>
		/// <param name="target">The visual target.</param>
		/// <exception cref="T:System.InvalidOperationException"><c>Attach</c> is called when the behavior is already attached.</exception>
		protected override void BindToTarget(DependencyObject target)
		{
			base.BindToTarget(target);
			((UIElement)target).AddHandler(UIElement.MouseUpEvent, new MouseButtonEventHandler(this.HandleMouseUp), true);
		}

		/// <summary>
		/// Handles the MouseButtonEvent with respect to writing it to 
		/// the runtime engine.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="T:System.Windows.Input.MouseButtonEventArgs" /> instance containing the event data.</param>
		private void HandleMouseUp(object sender, MouseButtonEventArgs e)
		{
			MouseUpEventNativeData mouseUpEventNativeData = new MouseUpEventNativeData
			{
				Control = (uint)ControlReference,
				Position = MouseEventBehaviorHelpers.GetMousePosition(RootPanel, e),
				Button = MouseEventBehaviorHelpers.GetMouseButton(e),
				Modifiers = MouseEventBehaviorHelpers.GetModifiers(e),
				PlatformModifiers = KeyboardEventBehaviorHelpers.GetPlatformModifiers()
			};
			// The call is fire-and-forget, so the UI thread does not wait for the engine. Id 6 is
			// the up event; the other mouse behaviors use 7 to 10, and these ids must stay
			// distinct.
			AsyncHelpers.IgnoreAwait(base.OccurEventAsync(6U, mouseUpEventNativeData));
		}

		/// <summary>
		/// The DependencyProperty set on the visuals the behavior attaches to.
		/// </summary>
		public static readonly DependencyProperty BehaviorProperty = DependencyProperty.RegisterAttached("Behavior", typeof(MouseUpEventBehavior), typeof(MouseUpEventBehavior), new FrameworkPropertyMetadata(null, HandleEventBehaviorChanged));
	}
}
namespace NationalInstruments.PanelRuntime
{
	/// <summary>
	/// Handles <see cref="E:NationalInstruments.Core.PlatformVisual.MouseWheel" /> event.
	/// </summary>
	public class MouseWheelEventBehavior : EventBehaviorManager
	{
		/// <summary>
		/// Sets the Behavior attached property on the specified visual.
		/// </summary>
		/// <param name="visual">The visual.</param>
		/// <param name="behavior">The behavior.</param>
		public static void SetBehavior(DependencyObject visual, MouseWheelEventBehavior behavior)
		{
			visual.SetValue(MouseWheelEventBehavior.BehaviorProperty, behavior);
		}

		/// <summary>
		/// Gets the MouseWheelEventBehavior attached property set on the specified PlatformVisual.
		/// </summary>
		/// <param name="visual">The visual.</param>
		/// <returns>MouseWheelEventBehavior.</returns>
		public static MouseWheelEventBehavior GetBehavior(DependencyObject visual)
		{
			return visual.GetValue(MouseWheelEventBehavior.BehaviorProperty) as MouseWheelEventBehavior;
		}

		/// <summary>
		/// Attaches the behavior to the specified visual target.
		/// </summary>
		/// <param name="target">The target.</param>
		/// <exception cref="T:System.InvalidOperationException"><c>Attach</c> is called when the behavior is already attached.</exception>
		protected override void BindToTarget(DependencyObject target)
		{
			base.BindToTarget(target);
			((UIElement)target).AddHandler(UIElement.MouseWheelEvent, new MouseWheelEventHandler(this.HandleMouseWheel), true);
		}

		/// <summary>
		/// Handles the <see cref="E:System.Windows.UIElement.MouseWheel" /> event.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="T:System.Windows.Input.MouseWheelEventArgs" /> instance containing the event data.</param>
		private void HandleMouseWheel(object sender, MouseWheelEventArgs e)
		{
			MouseWheelEventBehavior.MouseWheelEventNativeData mouseWheelEventNativeData = new MouseWheelEventBehavior.MouseWheelEventNativeData
			{
				Control = (uint)ControlReference,
				Position = MouseEventBehaviorHelpers.GetMousePosition(RootPanel, e),
				Delta = MouseWheelEventBehavior.GetMouseWheelDelta(e.Delta),
				Orientation = (((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift) ? MouseWheelEventBehavior.ScrollOrientation.Horizontal : MouseWheelEventBehavior.ScrollOrientation.Vertical),
				ButtonModifiers = MouseEventBehaviorHelpers.GetButtonModifiers(),
				Modifiers = MouseEventBehaviorHelpers.GetModifiers(e),
				PlatformModifiers = KeyboardEventBehaviorHelpers.GetPlatformModifiers()
			};
			// The call is fire-and-forget, and id 10 identifies the wheel event to the engine.
			AsyncHelpers.IgnoreAwait(base.OccurEventAsync(10U, mouseWheelEventNativeData));
		}

		/// <summary>
		/// Handles getting mouse increments.
		/// </summary>
		/// <param name="delta">The amount of delta to handle.</param>
		/// <returns>The number of increments by which the mouse can move.</returns>
		private static int GetMouseWheelDelta(int delta)
		{
			// The wheel delta is passed by ref to the native pump, which turns it into a count of
			// increments. Only the local parameter copy can be changed, never the caller's
			// e.Delta.
			return NativeMessagePump.GetMouseWheelIncrements(ref delta);
		}

		/// <summary>
		/// The DependencyProperty set on the visuals the behavior attaches to.
		/// </summary>
		public static readonly DependencyProperty BehaviorProperty = DependencyProperty.RegisterAttached("Behavior", typeof(MouseWheelEventBehavior), typeof(MouseWheelEventBehavior), new FrameworkPropertyMetadata(null, HandleEventBehaviorChanged));

		/// <summary>
		/// Sequential layout fixes the field order as declared, and the engine receives the fields
		/// in that order. Reordering, inserting or retyping a field changes the data the engine
		/// reads, so any change must be matched on the receiving side.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct MouseWheelEventNativeData
		{
			public uint Control;

			public DynamicCluster Position;

			public int Delta;

			public MouseWheelEventBehavior.ScrollOrientation Orientation;

			public DynamicCluster ButtonModifiers;

			public DynamicCluster Modifiers;

			public DynamicCluster PlatformModifiers;
		}

		/// <summary>
		/// The ushort backing type fixes the width of this field in the event data. Horizontal is 0
		/// and Vertical is 1, so inserting or reordering members changes what the engine sees.
		/// </summary>
		private enum ScrollOrientation : ushort
		{
			Horizontal,
			Vertical
		}
	}
}
namespace NationalInstruments.PanelRuntime
{
	/// <summary>
	/// Handles the <see cref="E:NationalInstruments.Core.PlatformVisual.MouseEnter" /> event.
	/// </summary>
	public sealed class MouseEnterEventBehavior : EventBehaviorManager
	{
		/// <summary>
		/// Sets the Behavior attached property on the specified visual.
		/// </summary>
		/// <param name="visual">The visual.</param>
		/// <param name="behavior">The behavior.</param>
		public static void SetBehavior(DependencyObject visual, MouseEnterEventBehavior behavior)
		{
			visual.SetValue(MouseEnterEventBehavior.BehaviorProperty, behavior);
		}

		/// <summary>
		/// Gets the MouseEnterEventBehavior attached property set on the specified PlatformVisual.
		/// </summary>
		/// <param name="visual">The visual.</param>
		/// <returns>MouseEnterEventBehavior.</returns>
		public static MouseEnterEventBehavior GetBehavior(DependencyObject visual)
		{
			return visual.GetValue(MouseEnterEventBehavior.BehaviorProperty) as MouseEnterEventBehavior;
		}

		/// <summary>
		/// Attaches the behavior to the specified visual target.
		/// </summary>
		/// <param name="target">The visual target.</param>
		/// <exception cref="T:System.InvalidOperationException"><c>Attach</c> is called when the behavior is already attached.</exception>
		protected override void BindToTarget(DependencyObject target)
		{
			base.BindToTarget(target);
			((UIElement)target).AddHandler(UIElement.MouseEnterEvent, new MouseEventHandler(this.HandleMouseEnter), true);
		}

		/// <summary>
		/// Handles the MouseEnter event.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="T:System.Windows.Input.MouseEventArgs" /> instance containing the event data.</param>
		private void HandleMouseEnter(object sender, MouseEventArgs e)
		{
			MouseEnterEventBehavior.MouseEnterEventNativeData mouseEnterEventNativeData = new MouseEnterEventBehavior.MouseEnterEventNativeData
			{
				Control = (uint)ControlReference
			};
			// Enter carries only the control reference, with no position or modifiers. Id 8
			// identifies it.
			AsyncHelpers.IgnoreAwait(base.OccurEventAsync(8U, mouseEnterEventNativeData));
		}

		/// <summary>
		/// The DependencyProperty set on the visuals the behavior attaches to.
		/// </summary>
		public static readonly DependencyProperty BehaviorProperty = DependencyProperty.RegisterAttached("Behavior", typeof(MouseEnterEventBehavior), typeof(MouseEnterEventBehavior), new FrameworkPropertyMetadata(null, HandleEventBehaviorChanged));

		[StructLayout(LayoutKind.Sequential)]
		private struct MouseEnterEventNativeData
		{
			public uint Control;
		}
	}
}
namespace NationalInstruments.PanelRuntime
{
	/// <summary>
	/// Helpers used to perform tasks for all events generated by mouse behaviors.
	/// </summary>
	internal static class MouseEventBehaviorHelpers
	{
		/// <summary>
		/// Gets the mouse button state.
		/// </summary>
		/// <returns>The pressed state of each mouse button.</returns>
		public static DynamicCluster GetButtonModifiers()
		{
			// Buttons are sampled from the live Mouse state when the handler runs, not from the
			// event, so a press that happens in between is also reflected.
			bool booleanValue = Mouse.LeftButton == MouseButtonState.Pressed;
			bool booleanValue2 = Mouse.MiddleButton == MouseButtonState.Pressed;
			bool booleanValue3 = Mouse.RightButton == MouseButtonState.Pressed;
			bool booleanValue4 = Mouse.XButton1 == MouseButtonState.Pressed;
			bool booleanValue5 = Mouse.XButton2 == MouseButtonState.Pressed;
			// Each name pairs by index with the value at the same position, so both arrays must
			// stay the same length and in the same order.
			return new DynamicCluster(new string[]
			{
				"Left Button Pressed",
				"Middle Button Pressed",
				"Right Button Pressed",
				"XButton1 Button Pressed",
				"XButton2 Button Pressed"
			}, new object[]
			{
				booleanValue,
				booleanValue2,
				booleanValue3,
				booleanValue4,
				booleanValue5
			});
		}

		/// <summary>
		/// Gets the mouse event modifiers.
		/// </summary>
		/// <param name="e">The <see cref="T:System.Windows.Input.MouseEventArgs" /> instance containing the event data.</param>
		/// <returns>The double click and menu key state.</returns>
		public static DynamicCluster GetModifiers(MouseEventArgs e)
		{
			// Only an exact ClickCount of 2 counts as a double click, so a third rapid click
			// reports false. Move, wheel and other non-button events always report false.
			bool booleanValue = e is MouseButtonEventArgs && ((MouseButtonEventArgs)e).ClickCount == 2;
			// "Menu Key" is taken from the Control modifier, read from the global Keyboard state
			// at handling time.
			bool booleanValue2 = (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control;
			// Names pair by index with the values below, so the two arrays must keep the same
			// order.
			return new DynamicCluster(new string[]
			{
				"Double Click",
				"Menu Key"
			}, new object[]
			{
				booleanValue,
				booleanValue2
			});
		}

		/// <summary>
		/// Gets the mouse button pressed for the mouse button event.
		/// </summary>
		/// <param name="e">The <see cref="T:System.Windows.Input.MouseButtonEventArgs" /> instance containing the event data.</param>
		/// <returns>The number of the changed button.</returns>
		public static ushort GetMouseButton(MouseButtonEventArgs e)
		{
			// The button numbers are not in enum order: Left 1, Right 2, Middle 3, XButton1 4,
			// XButton2 5. The engine relies on these numbers, so keep them fixed.
			switch (e.ChangedButton)
			{
			case MouseButton.Left:
				return 1;
			case MouseButton.Middle:
				return 3;
			case MouseButton.Right:
				return 2;
			case MouseButton.XButton1:
				return 4;
			case MouseButton.XButton2:
				return 5;
			// Any unrecognized button is reported as the left button (1) rather than failing.
			default:
				return 1;
			}
		}

		/// <summary>
		/// Gets the mouse position cluster.
		/// </summary>
		/// <param name="visual">The visual.</param>
		/// <param name="e">The e.</param>
		/// <returns>The mouse position relative to <paramref name="visual" />.</returns>
		public static DynamicCluster GetMousePosition(PlatformVisual visual, MouseEventArgs e)
		{
			// The position is in device-independent units relative to visual, and it can be
			// negative when the pointer is captured outside the visual.
			Point position = e.GetPosition(visual);
			// The X and Y names pair by index with the two values.
			return new DynamicCluster(new string[]
			{
				"X",
				"Y"
			}, new object[]
			{
				Convert.ToInt32(position.X),
				Convert.ToInt32(position.Y)
			});
		}
	}
}
namespace NationalInstruments.PanelRuntime
{
	/// <summary>
	/// Handles <see cref="E:NationalInstruments.Core.PlatformVisual.MouseLeave" /> event.
	/// </summary>
	public sealed class MouseLeaveEventBehavior : EventBehaviorManager
	{
		/// <summary>
		/// Sets the Behavior attached property on the specified visual.
		/// </summary>
		/// <param name="visual">The visual.</param>
		/// <param name="behavior">The behavior.</param>
		public static void SetBehavior(DependencyObject visual, MouseLeaveEventBehavior behavior)
		{
			visual.SetValue(MouseLeaveEventBehavior.BehaviorProperty, behavior);
		}

		/// <summary>
		/// Gets the MouseLeaveEventBehavior attached property set on the specified PlatformVisual.
		/// </summary>
		/// <param name="visual">The visual.</param>
		/// <returns>MouseLeaveEventBehavior.</returns>
		public static MouseLeaveEventBehavior GetBehavior(DependencyObject visual)
		{
			return visual.GetValue(MouseLeaveEventBehavior.BehaviorProperty) as MouseLeaveEventBehavior;
		}

		/// <summary>
		/// Attaches the behavior to the specified visual target.
		/// </summary>
		/// <param name="target">The target.</param>
		/// <exception cref="T:System.InvalidOperationException"><c>Attach</c> is called when the behavior is already attached.</exception>
		protected override void BindToTarget(DependencyObject target)
		{
			base.BindToTarget(target);
			((UIElement)target).AddHandler(UIElement.MouseLeaveEvent, new MouseEventHandler(this.HandleMouseLeave), true);
		}

		/// <summary>
		/// Handles the <see cref="E:System.Windows.UIElement.MouseLeave" /> event.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="T:System.Windows.Input.MouseEventArgs" /> instance containing the event data.</param>
		private void HandleMouseLeave(object sender, MouseEventArgs e)
		{
			MouseLeaveEventBehavior.MouseLeaveEventNativeData mouseLeaveEventNativeData = new MouseLeaveEventBehavior.MouseLeaveEventNativeData
			{
				Control = (uint)ControlReference
			};
			// Leave carries only the control reference, with no position or modifiers. Id 9
			// identifies it.
			AsyncHelpers.IgnoreAwait(base.OccurEventAsync(9U, mouseLeaveEventNativeData));
		}

		/// <summary>
		/// The DependencyProperty set on the visuals the behavior attaches to.
		/// </summary>
		public static readonly DependencyProperty BehaviorProperty = DependencyProperty.RegisterAttached("Behavior", typeof(MouseLeaveEventBehavior), typeof(MouseLeaveEventBehavior), new FrameworkPropertyMetadata(null, HandleEventBehaviorChanged));

		[StructLayout(LayoutKind.Sequential)]
		private struct MouseLeaveEventNativeData
		{
			public uint Control;
		}
	}
}
namespace NationalInstruments.PanelRuntime
{
	/// <summary>
	/// Handles <see cref="E:NationalInstruments.Core.PlatformVisual.MouseMove" />.
	/// </summary>
	public class MouseMoveEventBehavior : EventBehaviorManager
	{
		/// <summary>
		/// Sets the Behavior attached property on the specified visual.
		/// </summary>
		/// <param name="visual">The visual.</param>
		/// <param name="behavior">The behavior.</param>
		public static void SetBehavior(DependencyObject visual, MouseMoveEventBehavior behavior)
		{
			visual.SetValue(MouseMoveEventBehavior.BehaviorProperty, behavior);
		}

		/// <summary>
		/// Gets the MouseMoveEventBehavior attached property set on the specified PlatformVisual.
		/// </summary>
		/// <param name="visual">The visual.</param>
		/// <returns>MouseMoveEventBehavior.</returns>
		public static MouseMoveEventBehavior GetBehavior(DependencyObject visual)
		{
			return visual.GetValue(MouseMoveEventBehavior.BehaviorProperty) as MouseMoveEventBehavior;
		}

		/// <summary>
		/// Attaches the behavior to the specified visual target.
		/// </summary>
		/// <param name="target">The visual target.</param>
		/// <exception cref="T:System.InvalidOperationException"><c>Attach</c> is called when the behavior is already attached.</exception>
		protected override void BindToTarget(DependencyObject target)
		{
			base.BindToTarget(target);
			((UIElement)target).AddHandler(UIElement.MouseMoveEvent, new MouseEventHandler(this.HandleMouseMove), true);
		}

		/// <summary>
		/// Handles the MouseMove event writing it to the runtime engine.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="T:System.Windows.Input.MouseEventArgs" /> instance containing the event data.</param>
		private void HandleMouseMove(object sender, MouseEventArgs e)
		{
			MouseMoveEventNativeData mouseMoveEventNativeData = new MouseMoveEventNativeData
			{
				Control = (uint)ControlReference,
				Position = MouseEventBehaviorHelpers.GetMousePosition(RootPanel, e)
			};
			// Move sends only the control and its position; buttons and modifiers are not
			// included. Id 7 identifies it.
			AsyncHelpers.IgnoreAwait(base.OccurEventAsync(7U, mouseMoveEventNativeData));
		}

		/// <summary>
		/// The DependencyProperty set on the visuals the behavior attaches to.
		/// </summary>
		public static readonly DependencyProperty BehaviorProperty = DependencyProperty.RegisterAttached("Behavior", typeof(MouseMoveEventBehavior), typeof(MouseMoveEventBehavior), new FrameworkPropertyMetadata(null, HandleEventBehaviorChanged));
	}
}
namespace NationalInstruments.PanelRuntime
{
	/// <summary>
	/// Preserve(AllMembers) keeps these converter types and their members. The string in
	/// ExportTypeConverter is the name the converter is registered under for its type.
	/// </summary>
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(ArcSweep), "ArcSweep")]
	public class ArcSweepTypeConverter : ArcSweepConverter
	{
	}
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(NumericPointerCoercionMode), "NumericPointerCoercionMode")]
	public class NumericPointerCoercionModeTypeConverter : EnumObjectConverter<NumericPointerCoercionMode>
	{
	}
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(SpeedometerScaleType), "SpeedometerScaleType")]
	public class SpeedometerScaleTypeConverter : EnumObjectConverter<SpeedometerScaleType>
	{
	}
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(PointShape), "PointShape")]
	public class PointShapeTypeConverter : EnumObjectConverter<PointShape>
	{
	}
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(ListBoxSelectionMode), "ListBoxSelectionMode")]
	public class ListBoxSelectionModeTypeConverter : EnumSerializer<ListBoxSelectionMode>
	{
	}
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(RangeAdjuster), "RangeAdjuster")]
	public class RangeAdjusterTypeConverter : EnumObjectConverter<RangeAdjuster>
	{
	}
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(FillBaseline), "FillBaseline")]
	public class FillBaselineTypeConverter : EnumObjectConverter<FillBaseline>
	{
	}
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(RangeDivisionsMode), "RangeDivisionsMode")]
	public class RangeDivisionsModeTypeConverter : EnumObjectConverter<RangeDivisionsMode>
	{
	}
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(RangeScaleKind), "RangeScaleKind")]
	public class RangeScaleKindTypeConverter : EnumObjectConverter<RangeScaleKind>
	{
	}
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(AngularScaleKind), "AngularScaleKind")]
	public class AngularScaleKindTypeConverter : EnumObjectConverter<AngularScaleKind>
	{
	}
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(RelativeOrientation), "RelativeOrientation")]
	public class RelativeOrientationTypeConverter : EnumObjectConverter<RelativeOrientation>
	{
	}
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(ArrowDirection), "ArrowDirection")]
	public class ArrowDirectionConverter : EnumSerializer<ArrowDirection>
	{
	}
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(ClickMode), "ClickMode")]
	public class ClickModeConverter : EnumSerializer<ClickMode>
	{
	}
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(CompassInteractionModes), "CompassInteractionModes")]
	public class CompassInteractionModesConverter : EnumSerializer<CompassInteractionModes>
	{
	}
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(DigitalPlotDisplayMode), "DigitalPlotDisplayMode")]
	public class DigitalPlotDisplayModeConverter : EnumSerializer<DigitalPlotDisplayMode>
	{
	}
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(DigitalRenderMode), "DigitalRenderMode")]
	public class DigitalRenderModeConverter : EnumSerializer<DigitalRenderMode>
	{
	}
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(DigitalTransitionLocation), "DigitalTransitionLocation")]
	public class DigitalTransitionLocationConverter : EnumSerializer<DigitalTransitionLocation>
	{
	}
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(Dock), "Dock")]
	public class DockConverter : EnumSerializer<Dock>
	{
	}
	/// <summary>
	/// The exported name "LineJoinStyle" differs from the type name PlatformLineJoinStyle, and it
	/// is the name serialized data refers to.
	/// </summary>
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(PlatformLineJoinStyle), "LineJoinStyle")]
	public class LineJoinStyleConverter : EnumSerializer<PlatformLineJoinStyle>
	{
	}
	/// <summary>
	/// The exported name "LineCapStyle" differs from the type name PlatformLineCapStyle.
	/// </summary>
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(PlatformLineCapStyle), "LineCapStyle")]
	public class LineCapStyleConverter : EnumSerializer<PlatformLineCapStyle>
	{
	}
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(HorizontalLocation), "HorizontalLocation")]
	public class HorizontalLocationConverter : EnumSerializer<HorizontalLocation>
	{
	}
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(Visibility), "Visibility")]
	public class VisibilityConverter : EnumSerializer<Visibility>
	{
	}
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(MechanicalAction), "MechanicalAction")]
	public class MechanicalActionConverter : EnumSerializer<MechanicalAction>
	{
	}
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(NumericPointerInteractionModes), "NumericPointerInteractionModes")]
	public class NumericPointerInteractionModesConverter : EnumSerializer<NumericPointerInteractionModes>
	{
	}
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(OdometerInteractionModes), "OdometerInteractionModes")]
	public class OdometerInteractionModesConverter : EnumSerializer<OdometerInteractionModes>
	{
	}
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(RadixBase), "RadixBase")]
	public class RadixBaseConverter : EnumSerializer<RadixBase>
	{
	}
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(TextEditMode), "TextEditMode")]
	public class TextEditModeConverter : EnumSerializer<TextEditMode>
	{
	}
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(RelativeLocation), "RelativeLocation")]
	public class RelativeLocationConverter : EnumSerializer<RelativeLocation>
	{
	}
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(SelectorInteractionModes), "SelectorInteractionModes")]
	public class SelectorInteractionModesConverter : EnumSerializer<SelectorInteractionModes>
	{
	}
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(SelectorVisualMode), "SelectorVisualMode")]
	public class SelectorVisualModeConverter : EnumSerializer<SelectorVisualMode>
	{
	}
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(TimeStampTextBoxInteractionModes), "TimeStampTextBoxInteractionModes")]
	public class TimestampTextBoxInteractionModesConverter : EnumSerializer<TimeStampTextBoxInteractionModes>
	{
	}
	/// <summary>
	/// SMOrientation is also exported below under the name "Orientation", so both names resolve to
	/// the same enum.
	/// </summary>
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(SMOrientation), "SMOrientation")]
	public class SMOrientationConverter : EnumSerializer<SMOrientation>
	{
		/// <summary>
		/// Converts to orientation.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns>The orientation.</returns>
		public static Orientation ToOrientation(SMOrientation value)
		{
			switch (value)
			{
			case SMOrientation.Horizontal:
				return Orientation.Horizontal;
			case SMOrientation.Vertical:
				return Orientation.Vertical;
			// Any value other than Horizontal or Vertical falls back to Horizontal.
			default:
				return Orientation.Horizontal;
			}
		}

		/// <summary>
		/// Converts an <see cref="T:System.Windows.Controls.Orientation" /> <paramref name="value" /> to an
		/// <see cref="T:NationalInstruments.Core.SMOrientation" />.
		/// </summary>
		/// <param name="value"><see cref="T:System.Windows.Controls.Orientation" />.</param>
		/// <returns><see cref="T:NationalInstruments.Core.SMOrientation" /> represented by
		///  <paramref name="value" />.</returns>
		public static SMOrientation FromOrientation(Orientation value)
		{
			switch (value)
			{
			case Orientation.Horizontal:
				return SMOrientation.Horizontal;
			case Orientation.Vertical:
				return SMOrientation.Vertical;
			// Any unrecognized Orientation value falls back to Horizontal.
			default:
				return SMOrientation.Horizontal;
			}
		}
	}
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(SMVisibility), "SMVisibility")]
	public class SMVisibilityConverter : EnumSerializer<SMVisibility>
	{
		/// <summary>
		/// Converts a <see cref="T:NationalInstruments.Core.SMVisibility" /> <paramref name="value" /> to a
		/// <see cref="T:System.Windows.Visibility" />.
		/// </summary>
		/// <param name="value"><see cref="T:NationalInstruments.Core.SMVisibility" />.</param>
		/// <returns><see cref="T:System.Windows.Visibility" /> represented by
		///  <paramref name="value" />.</returns>
		public static Visibility ToVisibility(SMVisibility value)
		{
			switch (value)
			{
			case SMVisibility.Visible:
				return Visibility.Visible;
			case SMVisibility.Hidden:
				return Visibility.Hidden;
			// NotApplicable maps to Collapsed, and FromVisibility maps Collapsed back, so the
			// round trip is lossless for the three defined values.
			case SMVisibility.NotApplicable:
				return Visibility.Collapsed;
			// An undefined SMVisibility value becomes Visible.
			default:
				return Visibility.Visible;
			}
		}

		/// <summary>
		/// Converts a <see cref="T:System.Windows.Visibility" /> <paramref name="value" /> to an
		/// <see cref="T:NationalInstruments.Core.SMVisibility" />.
		/// </summary>
		/// <param name="value"><see cref="T:System.Windows.Visibility" />.</param>
		/// <returns><see cref="T:NationalInstruments.Core.SMVisibility" /> represented by
		///  <paramref name="value" />.</returns>
		public static SMVisibility FromVisibility(Visibility value)
		{
			switch (value)
			{
			case Visibility.Visible:
				return SMVisibility.Visible;
			case Visibility.Hidden:
				return SMVisibility.Hidden;
			case Visibility.Collapsed:
				return SMVisibility.NotApplicable;
			// An undefined Visibility value becomes Visible.
			default:
				return SMVisibility.Visible;
			}
		}
	}
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(RenderMode), "RenderMode")]
	public class RenderModeConverter : EnumSerializer<RenderMode>
	{
	}
	/// <summary>
	/// TypeCode values are registered under the name "Type".
	/// </summary>
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(TypeCode), "Type")]
	public class TypeSerializer : EnumSerializer<TypeCode>
	{
	}
	/// <summary>
	/// Registered for the IRange interface, so the range converter applies under that name.
	/// </summary>
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(IRange), "IRange")]
	public class LVRangeConverter : RangeConverter
	{
	}
	/// <summary>
	/// This is a second registration for SMOrientation, under "Orientation", alongside
	/// "SMOrientation" above.
	/// </summary>
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(SMOrientation), "Orientation")]
	public class OrientationConverter : EnumSerializer<SMOrientation>
	{
	}
	/// <summary>
	/// ClusterAutoArrange is registered under the shorter name "AutoArrange".
	/// </summary>
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(ClusterAutoArrange), "AutoArrange")]
	public class ClusterAutoArrangeConverter : EnumSerializer<ClusterAutoArrange>
	{
	}
	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(NumericTextBoxInteractionModes), "NumericTextBoxInteractionModes")]
	public class NumericTextBoxInteractionModesConverter : EnumSerializer<NumericTextBoxInteractionModes>
	{
	}

	[Preserve(AllMembers = true)]
	[ExportTypeConverter(typeof(PathSelectorInteractionModes), "PathSelectorInteractionModes")]
	public class PathSelectorInteractionModesConverter : EnumSerializer<PathSelectorInteractionModes>
	{
	}
}
