/*
 * Turns mouse input into the cluster values that the panel event behaviors send on: button codes,
 * pointer position in whole pixels, and flags for held buttons, double click and the Control key.
 * Each query has a desktop overload and a browser overload. The desktop overload reads WPF event
 * arguments or the live Mouse and Keyboard state. The browser overload reads fields of an HTML
 * event passed as JSON. Both overloads of a pair produce clusters with the same field names and
 * the same button numbering (1 left, 2 right, 3 middle, 4 and 5 the extra buttons), so a handler
 * can fill one native event record from either source.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Json;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using PowerBytes = NationalInstruments.DataValues.DynamicCluster;

namespace NationalInstruments.PanelRuntime
{
    static class MouseEventBehaviorHelpers
    {
        /// <summary>
        /// Samples the live button state when the method runs rather than reading an event, so the
        /// flags describe what is held at that moment. Names and values are paired by position in
        /// the two arrays, so a new button must go into both arrays at the same index.
        /// </summary>
        public static PowerBytes GetButtonModifiers()
        {
            bool isLeftButtonPressed = Mouse.LeftButton == MouseButtonState.Pressed;
            bool isMiddleButtonPressed = Mouse.MiddleButton == MouseButtonState.Pressed;
            bool isRightButtonPressed = Mouse.RightButton == MouseButtonState.Pressed;
            bool isXButton1Pressed = Mouse.XButton1 == MouseButtonState.Pressed;
            bool isXButton2Pressed = Mouse.XButton2 == MouseButtonState.Pressed;
            return new PowerBytes(
                new[] {
                    "Left Button Pressed", "Middle Button Pressed",
                    "Right Button Pressed", "XButton1 Button Pressed",
                    "XButton2 Button Pressed" },
                new object[] { isLeftButtonPressed, isMiddleButtonPressed,
                                isRightButtonPressed, isXButton1Pressed, isXButton2Pressed });
        }

        public static PowerBytes GetModifiers(System.Windows.Input.MouseEventArgs e)
        {
            // Only button events carry a click count, so any other mouse event, such as a wheel
            // event, reports no double click. A triple click has ClickCount 3 and so also reports
            // false.
            var isDoubleClick = (e is MouseButtonEventArgs mouseEvent) ? mouseEvent.ClickCount == 2 : false;
            // The cluster field is named Menu Key, but it holds the Control modifier state read
            // from the keyboard at call time.
            bool menu = (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control;
            return new PowerBytes(
                new[] { "Double Click", "Menu Key" },
                new object[] { isDoubleClick, menu });
        }

        public static PowerBytes GetModifiers(JsonObject htmlEventData)
        {
            // Unlike the keys read below, count is read through the indexer rather than
            // TryGetValue. A count of 2 gives a double click; 1 or 3 do not.
            var isDoubleClick =  (int)htmlEventData["count"] == 2;
            bool menu = false;
            JsonValue ctrlKey;
            // Initialize ctrl key based on event data if there is the data, else current state.
            if (htmlEventData.TryGetValue("ctrlKey", out ctrlKey))
                menu = ctrlKey;
            else
                menu = (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control;

            return new PowerBytes(
                new[] { "Double Click", "Menu Key" },
                new object[] { isDoubleClick, menu });
        }

        /// <summary>
        /// Maps the changed button to the runtime's numbering, where right is 2 and middle is 3,
        /// which is not the WPF enum order. Any unlisted value falls back to 1, the left button.
        /// </summary>
        public static ushort GetMouseButton(MouseButtonEventArgs e)
        {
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
                default:
                    return 1;                        
            }
        }

        /// <summary>
        /// Browser button numbers are mapped to the same codes as the desktop overload, so middle
        /// becomes 3 here as well.
        /// </summary>
        public static ushort GetMouseButton(JsonObject htmlEventData)
        {
            JsonValue buttonsValue;
            // Mouse buttons can be sent in case bad behavior is needed and the desired button or buttons is specified in buttons.
            if (htmlEventData.TryGetValue("buttons", out buttonsValue))
            {
                // buttons is a bit mask of every pressed button. The checks run in a fixed
                // priority, so only one code is returned even when several buttons are held: a
                // mask of 6 (right plus middle) gives 2. A mask with none of the five low bits set
                // gives 0.
                int buttons = (int)buttonsValue;
                if ((buttons & 1) != 0 /* Left */)
                    return 1;
                if ((buttons & 2) != 0 /* Right */)
                    return 2;
                if ((buttons & 4) != 0 /* Middle */)
                    return 3;
                if ((buttons & 8) != 0 /* Backward */)
                    return 4;
                if ((buttons & 16) != 0 /* Forward */)
                    return 5;

                return 0;
            }
            else // Chrome sends button as an enum instead of an int compared to IE.
            {
                JsonValue buttonValue;
                if (htmlEventData.TryGetValue("button", out buttonValue))
                {
                    // Here button names a single button (0 left, 1 middle, 2 right), reordered to
                    // the same codes as the mask path. Other values are logged and give 0.
                    switch ((int)buttonValue) // See: https://msdn.microsoft.com/en-us/library/ff847711.aspx for converting html DOM enums
                    {
                        case 0: // Left
                            return 1;
                        case 1: // Middle
                            return 3;
                        case 2: // Right
                            return 2;
                        default:
                            Log.ReportErrorInternal(3398533431u /* unexpected */, "Unknown mouse button");
                            return 0;
                    }
                }

                // Reached when neither buttons nor button is present: the error is logged and 0 is
                // returned, so the caller still gets a value.
                Log.ReportErrorInternal(1654666922u /* unexpected */, "Unknown mouse button");
                return 0;
            }
        }

        public static PowerBytes GetMousePosition(PlatformVisual visual, System.Windows.Input.MouseEventArgs e)
        {
            // Position is measured relative to the given visual, which must be a FrameworkElement
            // for the cast to succeed. Convert.ToInt32 rounds halves to even, so 10.5 becomes 10
            // and 11.5 becomes 12.
            System.Windows.Point mousePosition = e.GetPosition((FrameworkElement)visual);
            return new PowerBytes(
                new[] { "X", "Y" },
                new object[] { Convert.ToInt32(mousePosition.X), Convert.ToInt32(mousePosition.Y) });
        }

        public static PowerBytes GetMousePosition(JsonObject htmlEventData)
        {
            JsonValue xValue;
            JsonValue yValue;
            bool hasX = htmlEventData.TryGetValue("x", out xValue);
            bool hasY = htmlEventData.TryGetValue("y", out yValue);
            // Both coordinates must be present; if either is missing, the error is logged and the
            // origin (0, 0) is returned instead.
            if (hasX && hasY)
            {
                var x = (int)xValue;
                var y = (int)yValue;

                return new PowerBytes(new[] { "X", "Y" }, new object[] { x, y });
            }

            Log.ReportErrorInternal(3778430914u /* unexpected */, "HTML mouse event data does not contain position members");

            return new PowerBytes(new[] { "X", "Y" }, new object[] { 0, 0 });
        }
    }
}
