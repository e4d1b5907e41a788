using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.PanelRuntime;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Type of VI object that is exposed to the caller. Defines the behavior that is available for the object.
	/// </summary>
	[HasLocalizableResources("StringControlProxy")]
	public class StringControlProxy : ControlProxy
	{

		#region Inner Types

		/// <summary>
		/// Values are passed to callers as uint; only 0 maps to a hidden scrollbar, and any other
		/// value is treated as Automatic by the setters.
		/// </summary>
		internal enum StringScrollBarVisibility : int
		{
			/// <summary>
			/// Vertical or horizontal scrollbar is never visible.
			/// </summary>
			None = 0,
			/// <summary>
			/// Vertical or horizontal scrollbar is shown automatically.
			/// </summary>
			Automatic = 1
		}

		#endregion Inner Types

		#region Custom Type Ids

		/// <summary>
		/// The data type identifier for StringControlProxy_ScrollBarVisibility.
		/// </summary>
		public const string ScrollBarVisibilityCustomDiagramTypeId = "StringControlProxy_ScrollBarVisibility";

		#endregion Custom Type Ids

		#region Constants

		/// <summary>
		/// The key for the string to get the background color resource.
		/// </summary>
		public const string BackgroundBrushKey = "fill_dynamic";

		#endregion Constants

		/// <summary>
		/// Gets or sets the border color of the Text (Editable) control.
		/// </summary>
		[CustomDiagramTypeIdAttribute("GObjectProxy_Color")]
		public uint BorderColor
		{
			get
			{
				// Border color is read from the theme resource overrides, which the HTML panel
				// does not expose, so both accessors throw there.
				this.ThrowUnsupportedIfOnHtml();
				// "border_dynamic" is the theme resource key; the getter and setter must use the
				// same key or a set color will not read back.
				return GetOverriddenThemeColor((UIElement)ProxiedObject, "border_dynamic");
			}
			set
			{
				this.ThrowUnsupportedIfOnHtml();
				SetOverridableThemeColorProperty((UIElement)ProxiedObject, 
					"border_dynamic", 
					value);
			}
		}

		/// <summary>
		/// Gets or sets the background color of the Text (Editable) control.
		/// </summary>
		[CustomDiagramTypeIdAttribute("GObjectProxy_Color")]
		public uint BackgroundColor
		{
			get
			{
				this.ThrowUnsupportedIfOnHtml();
				return GetOverriddenThemeColor((UIElement)ProxiedObject, BackgroundBrushKey);
			}
			set
			{
				this.ThrowUnsupportedIfOnHtml();
				// Uses the same key as the getter through BackgroundBrushKey so the override
				// written here is the one read back.
				SetOverridableThemeColorProperty((UIElement)ProxiedObject, BackgroundBrushKey, value);
			}
		}

		/// <summary>
		/// Gets or sets the text color of the Text (Editable) control.
		/// </summary>
		[CustomDiagramTypeIdAttribute("GObjectProxy_Color")]
		public uint TextColor
		{
			get
			{
				// Color goes out as a packed uint made from the Foreground brush; this getter has
				// no HTML branch.
				return InvokeGetter(() => (uint)BrushToUInt32Converter.ConvertBrushToUInt32(((System.Windows.Controls.Control)ProxiedObject).Foreground));
			}
			set
			{
				ForceInvokeSetter(() =>
				{
					// Value-changed events are suppressed while the brush is replaced, so a color
					// change is not reported as a value change; Owner may be null, and then
					// nothing is suppressed.
					using (Owner?.DisableValueChangedEvents())
					{
						((System.Windows.Controls.Control)ProxiedObject).Foreground = BrushToUInt32Converter.ConvertUInt32ToBrush(value);
					}
				}, "TextColor");
			}
		}

		/// <summary>
		/// Gets or sets Value for events
		/// </summary>
		public string ValueSignaling
		{
			set
			{
				// HTML panels take the signaling variant so the remote side raises its change
				// event.
				if (IsOnHtmlPanel)
				{
					SetPackedHtmlValueSignalingProperty("Value", value);
					return;
				}

				// Unlike the Value setter, this path leaves value-changed events on, which is what
				// makes it the signaling setter.
				ForceInvokeSetter(() =>
				{
					StringControlBehavior.SetUnformattedString(ProxiedObject, value);
				}, false, true, "ValueSignaling");
			}
		}

		/// <summary>
		/// Gets or sets the Text (Editable) control text.
		/// </summary>
		public string Value
		{
			get
			{
				if (IsOnHtmlPanel)
				{
					// HTML panels report the value under the JavaScript name "Value", which
					// GetNativePropertyName maps to "Text".
					return GetHtmlProperty<string>("Value");
				}
				return InvokeGetter(() => StringControlBehavior.GetUnformattedString(ProxiedObject));
			}
			set
			{
				if (IsOnHtmlPanel)
				{
					SetPackedHtmlValueProperty("Value", value);
					return;
				}

				// Events are disabled inside the setter so a programmatic write does not fire a
				// value-changed event; use ValueSignaling when the event is wanted.
				ForceInvokeSetter(() =>
				{
					using (Owner?.DisableValueChangedEvents())
					{
						StringControlBehavior.SetUnformattedString(ProxiedObject, value);
					}
				}, false, true, "Value");
			}
		}

		/// <summary>
		/// Gets or sets whether the text in the Text (Editable) control wraps.
		/// </summary>
		public bool EnableWrap
		{
			get
			{
				if (IsOnHtmlPanel)
				{
					return GetHtmlProperty<bool>("EnableWrap");
				}

				// Runs through the async getter path; the lambda has no await, so it completes
				// when the wrap mode is read.
				return InvokeAsyncGetter<bool>(async () => ProxyHelper.ConvertTextWrappingToBoolean(((StringControl)ProxiedObject).TextWrapping));
			}
			set
			{
				if (IsOnHtmlPanel)
				{
					InvokeSetPackedHtmlProperty("EnableWrap", value, false);
					return;
				}
				
				// Blocks the calling thread until the UI-side set finishes, so the wrap mode is
				// applied before the property returns.
				AsyncHelpers.SynchronouslyWait(InvokeSetterAsync(async () =>
				{
					((StringControl)ProxiedObject).TextWrapping = ProxyHelper.ConvertBooleanToTextWrapping(value);
					return true;
				}));
			}
		}

		/// <summary>
		/// Gets or sets whether the horizontal scrollbar to be displayed in the Text (Editable) control.
		/// </summary>
		[CustomDiagramTypeIdAttribute(StringControlProxy.ScrollBarVisibilityCustomDiagramTypeId)]
		public uint HorizontalScrollBarVisibility
		{
			get
			{
				if (IsOnHtmlPanel)
				{
					return GetHtmlProperty<uint>("HorizontalScrollBarVisibility");
				}

				// Only Hidden counts as None; Visible, Disabled and Auto are all reported as
				// Automatic (1).
				return (InvokeGetter(() => ((StringControl)ProxiedObject).HorizontalScrollBarVisibility == ScrollBarVisibility.Hidden))
					   ? (uint)StringScrollBarVisibility.None
					   : (uint)StringScrollBarVisibility.Automatic;
			}
			set
			{
				if (IsOnHtmlPanel)
				{
					InvokeSetPackedHtmlProperty("HorizontalScrollBarVisibility", value, false);
					return;
				}

				InvokeSetter(() =>
				{
						((StringControl)ProxiedObject).HorizontalScrollBarVisibility = value == (uint)StringScrollBarVisibility.None
							   ? ScrollBarVisibility.Hidden : ScrollBarVisibility.Auto;
				}, 
				"HorizontalScrollBarVisibility");
			}
		}

		/// <summary>
		/// Gets or sets whether the vertical scrollbar to be displayed in the Text (Editable) control.
		/// </summary>
		[CustomDiagramTypeIdAttribute(StringControlProxy.ScrollBarVisibilityCustomDiagramTypeId)]
		public uint VerticalScrollBarVisibility
		{
			get
			{
				if (IsOnHtmlPanel)
				{
					return GetHtmlProperty<uint>("VerticalScrollBarVisibility");
				}

				return (InvokeGetter(() => ((StringControl)ProxiedObject).VerticalScrollBarVisibility == ScrollBarVisibility.Hidden))
						? (uint)StringScrollBarVisibility.None
						: (uint)StringScrollBarVisibility.Automatic;
			}
			set
			{
				if (IsOnHtmlPanel)
				{
					InvokeSetPackedHtmlProperty("VerticalScrollBarVisibility", value, false);
					return;
				}

				InvokeSetter(() =>
				{
						((StringControl)ProxiedObject).VerticalScrollBarVisibility = value == (uint) StringScrollBarVisibility.None
							   ? ScrollBarVisibility.Hidden : ScrollBarVisibility.Auto;
				}, "VerticalScrollBarVisibility");
			}
		}

		/// <summary>
		/// Gets or sets whether all the text is selected when the control gains focus
		/// </summary>
		public bool SelectAllOnFocus
		{
			get
			{
				if (IsOnHtmlPanel)
				{
					return GetHtmlProperty<bool>("SelectAllOnFocus");
				}

				return InvokeGetter(()=>((StringControl)ProxiedObject).SelectOnFocus);
			}
			set
			{
				if (IsOnHtmlPanel)
				{
					InvokeSetPackedHtmlProperty("SelectAllOnFocus", value, false);
					return;
				}

				InvokeSetter(() => ((StringControl)ProxiedObject).SelectOnFocus = value, "SelectAllOnFocus");
			}
		}

		/// <summary>
		/// Gets or sets whether the escape sequences, such as '\n' in a string are displayed rather than the raw value.
		/// </summary>
		public bool ShowEscapeSequences
		{
			get
			{
				if (IsOnHtmlPanel)
				{
					return GetHtmlProperty<bool>("ShowEscapeSequences");
				}

				// Reads true only for the Escaped mode; any other display mode reads false.
				return InvokeGetter(() => StringControlBehavior.GetTextDisplayMode((StringControl)ProxiedObject) == TextDisplayMode.Escaped);
			}
			set
			{
				if (IsOnHtmlPanel)
				{
					InvokeSetPackedHtmlProperty("ShowEscapeSequences", value, false);
					return;
				}

				InvokeSetter(() =>
				{
					StringControlBehavior.SetTextDisplayMode((StringControl)ProxiedObject, value
						? TextDisplayMode.Escaped
						: TextDisplayMode.Default);
				}, "ShowEscapeSequences");
			}
		}

		/// <summary>
		/// Sets the scroll position to the end of the vertical text.
		/// </summary>
		public void ScrollToEnd()
		{
			// The HTML check runs inside the invoked method, so both branches run in the same
			// context, and the caller waits until the scroll is done.
			AsyncHelpers.SynchronouslyWait(InvokeMethod(async () =>
			{
				if (IsOnHtmlPanel)
				{
					// The function name string must match the name the HTML control registers; it
					// is passed exactly as written here.
					await InvokeHtmlControlFunctionAsync("scrolToEnd", Array.Empty<object>());
				}
				else
				{
					((StringControl)ProxiedObject).ScrollToEnd();
				}
			}));
		}

		/// <summary>
		/// Maps the native binding name "Text" to the JavaScript name "Value"; it must stay the
		/// inverse of GetNativePropertyName.
		/// </summary>
		protected override string GetJavaScriptPropertyName(string bindingPropertyName)
		{
			if (bindingPropertyName == "Text")
			{
				return "Value";
			}

			return base.GetJavaScriptPropertyName(bindingPropertyName);
		}

		/// <summary>
		/// Inverse of GetJavaScriptPropertyName; changing one mapping without the other breaks
		/// round trips between the panels.
		/// </summary>
		protected override string GetNativePropertyName(string javaScriptPropertyName)
		{
			if (javaScriptPropertyName == "Value")
			{
				return "Text";
			}

			return base.GetNativePropertyName(javaScriptPropertyName);
		}
	}
}
