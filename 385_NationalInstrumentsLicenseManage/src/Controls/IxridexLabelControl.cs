using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Text;
using DevExpress.Utils.Text.Internal;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using NationalInstruments.LicenseManagement.UI.Common;

namespace NationalInstruments.LicenseManagement.UI.Controls
{
	/// <summary>
	/// Custom label control with a little extra functionality.
	/// </summary>
	[ToolboxItem(true)]
	public class IxridexLabelControl : LabelControl, ILocalizable
	{
		private const bool DefaultUseMnemonic = false;

		private string storedLookupString;
		private bool fontSemibold;

		/// <summary>
		/// Initializes a new instance of the IxridexLabelControl class.
		/// </summary>
		public IxridexLabelControl()
		{
			UseMnemonic = DefaultUseMnemonic;
		}

		/// <summary>
		/// The name (defined in the .resx) of the string to use for internationalization.
		/// </summary>
		[DefaultValue("[Default]")]
		public string ResourceLookupString
		{
			// With no stored lookup string, the Localizer derives one from this control; the
			// resolution happens on each read.
			get { return Localizer.GetLookupString(storedLookupString, this, null); }
			set { storedLookupString = value; }
		}

		/// <summary>
		/// Do we want this control to display with a semibold font weight?
		/// This is ignored at design-time.
		/// </summary>
		[DefaultValue(false)]
		[Description("Whether this control should display text with a semibold font weight (at runtime)")]
		public bool FontSemibold
		{
			get { return fontSemibold; }
			set
			{
				fontSemibold = value;
				if (!ControlUtils.IsDesignTime)
				{
					// Assigning null restores the inherited font when semibold is turned off; at
					// design time the font is never changed.
					Font = value ? ControlUtils.DefaultSemiboldFont : null;
				}
			}
		}

		public int TextRectangleWidth
		{
			get
			{
				return ViewInfo.TextRect.Width;
			}
		}

		/// <summary>
		/// Precede a character with an ampersand (&) to create an access key for the control. 
		/// The character then appears underlined at runtime and you can reference it in code 
		/// with the UseMnemonic property, which defaults to True. 
		/// To display an actual ampersand in your caption, use double &&.
		/// </summary>
		[DefaultValue(DefaultUseMnemonic)]
		public new bool UseMnemonic
		{
			get { return base.UseMnemonic; }
			set { base.UseMnemonic = value; }
		}

		/// <summary>
		/// Allow the label's click event to pass through to the control below.
		/// </summary>
		[DefaultValue(false)]
		[Description("The label's click event will passed through to the control below.")]
		public bool ClickThrough { get; set; }

		/// <summary>
		/// DevExpress LabelControl interprets all mouse buttons as a link click (change color to hot and focus).
		/// We don't care about middle or right clicks, and we don't want to change colors in those cases.
		/// </summary>
		/// <param name="e">Mouse Event Args</param>
		protected override void TryClickHyperlink(MouseEventArgs e)
		{
			// Only a left click is passed on to the base hyperlink handling, so middle and right
			// clicks neither change the link colour nor move focus.
			if (e.Button == MouseButtons.Left)
			{
				base.TryClickHyperlink(e);
			}
		}

		/// <summary>
		/// Overriding the WndProc allows us to catch mouse events and pass them under this label.
		/// </summary>
		protected override void WndProc(ref Message msg)
		{
			// WM_NCHITTEST gets sent when the mouse moves.
			if (msg.Msg == 0x0084 && ClickThrough)
			{
				// HTTRANSPARENT is -1, which causes the component under this one to get move messages.
				msg.Result = (System.IntPtr)(-1);
				// Returning without calling the base keeps the transparent hit-test result, so the
				// mouse messages reach the window underneath.
				return;
			}

			base.WndProc(ref msg);
		}

		/// <summary>
		/// Redraw the label on MouseMove to avoid painting anomalies.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// The label is repainted on each mouse move so the underline follows the link that is
			// under the mouse.
			Refresh();
		}

		/// <summary>
		/// Create the ViewInfo for this control.
		/// </summary>
		/// <returns>Control's ViewInfo</returns>
		protected override BaseStyleControlViewInfo CreateViewInfo()
		{
			return new IxridexLabelControlViewInfo(this);
		}

		internal class IxridexLabelControlViewInfo : LabelControlViewInfo
		{
			private bool refreshingOwner;

			public IxridexLabelControlViewInfo(BaseStyleControl control) : base(control)
			{
			}

			public override string DisplayText
			{
				get
				{
					if (StringInfo != null && StringInfo.Blocks != null)
					{
						// The link under the mouse is left as it is; every other link block has
						// its font replaced by the same style without underline before the text is
						// returned.
						StringBlock linkByPoint = StringInfo.GetLinkByPoint(MousePosition);
						foreach (var block in StringInfo.Blocks)
						{
							// Make the link's font not underlined.  Then only underline the link
							// that is under the mouse.  If block == linkByPoint is true then the 
							// mouse is over a hyperlink and we want to leave the hyperlink font alone.
							if (block.Type == StringBlockType.Link && block != linkByPoint)
							{
								// Create a font that has the same font style, but without underline.
								// http://www.devexpress.com/Support/Center/Question/Details/T164964
								var font = ResourceCache.DefaultCache.GetFont(block.Font, block.Font.Style & ~FontStyle.Underline);
								block.SetFontInfo(font, block.FontHeight, block.FontAscentHeight);
							}
						}
					}

					return base.DisplayText;
				}
			}

			protected override void OnBeginPaint()
			{
				base.OnBeginPaint();
				// Refreshing the owner at the start of each paint keeps the link underlines
				// matched to the current mouse position.
				if (!refreshingOwner)
				{
					refreshingOwner = true;
					try
					{
						OwnerControl.Refresh();
					}
					finally
					{
						refreshingOwner = false;
					}
				}
			}
		}
	}
}
