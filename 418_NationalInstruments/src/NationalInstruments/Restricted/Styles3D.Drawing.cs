/*
 * Draws and measures 3D widget images. Each Draw method forwards its Graphics, bounds and color to
 * DrawPicc with one PiccLabVIEW image, and the style-taking methods first choose that image from
 * their enum. The Get methods derive rectangles for the same images. The class cannot be
 * instantiated, and the link demand requires direct callers to be signed with the strong name key
 * given in the attribute.
 */
using System.Drawing;
using System.Security.Permissions;
using yl;


namespace NationalInstruments.Restricted
{
	/// <summary>
	/// A collection of functions for drawing the basic 3D styles.
	/// </summary>
	[StrongNameIdentityPermission(SecurityAction.LinkDemand,
			PublicKey="0024000004800000940000000602000000240000525341310004000001000100"+
				"0156435eec0ea4e2bcdae0f63acbee1995e1d30d4ed7101fa46a96a6e170892d2"+
				"c3834bc736638eb21b6ba1da36a29df90c47702454fcb421389c2658cbf0fbab"+
				"d85042ac1b0fcec72c235ec2f10566d3b7d0898237dac7914a4800f0a2861a89"+
				"73fffe128a9b2def1be67ba17ba17850496393fb3fe75f7db62efdf481fe6b8")]
	public sealed partial class Styles3D
	{
		#region Constructor
		
		private Styles3D() 
		{
		}

		/// <summary>
		/// Runs once before the first static member is used, so ModuleInitializer.Initialize has
		/// run before any drawing call reaches DrawPicc.
		/// </summary>
		static Styles3D()
		{
			ModuleInitializer.Initialize();
		}
		#endregion // Constructor

		#region Public Methods
		
		public static void DrawGaugeDial(Graphics g, Rectangle bounds, Color color)
		{
			DrawPicc(g, bounds, color, PiccLabVIEW.LabGaugeF3D);
		}

		public static void DrawKnobOuterDial(Graphics g, Rectangle bounds, Color color)
		{
			DrawPicc(g, bounds, color, PiccLabVIEW.LabKnobD3D);
		}

		/// <summary>
		/// Draws the same image as DrawSpindle.
		/// </summary>
		public static void DrawKnobInnerDial(Graphics g, Rectangle bounds, Color color)
		{
			DrawPicc(g, bounds, color, PiccLabVIEW.LabKnobH3D);
		}

		public static void DrawKnobPointer(Graphics g, Rectangle bounds, Color color)
		{
			DrawPicc(g, bounds, color, PiccLabVIEW.LabKnobT3D);
		}

		/// <summary>
		/// A style outside the four named values matches no case and draws nothing.
		/// </summary>
		public static void DrawMeter(MeterStyle3D style, Graphics g, Rectangle bounds, Color color)
		{
			switch (style)
			{
				case MeterStyle3D.Top:
					DrawPicc(g, bounds, color, PiccLabVIEW.LabMeterG3D);
					break;
				case MeterStyle3D.Right:
					DrawPicc(g, bounds, color, PiccLabVIEW.LabMeterG903D);
					break;
				case MeterStyle3D.Bottom:
					DrawPicc(g, bounds, color, PiccLabVIEW.LabMeterG1803D);
					break;
				case MeterStyle3D.Left:
					DrawPicc(g, bounds, color, PiccLabVIEW.LabMeterG2703D);
					break;
			}
		}

		public static void DrawSlidePointer(SlidePointerStyle3D style, Graphics g, Rectangle bounds, Color color)
		{
			switch (style)
			{
				case SlidePointerStyle3D.Bottom:
					DrawPicc(g, bounds, color, PiccLabVIEW.SliderT23D);
					break;
				case SlidePointerStyle3D.Left:
					DrawPicc(g, bounds, color, PiccLabVIEW.LabSliderT3D);
					break;
				default:
					break;
			}
		}

		public static void DrawSpindle(Graphics g, Rectangle bounds, Color color)
		{
			DrawPicc(g, bounds, color, PiccLabVIEW.LabKnobH3D);
		}

		public static void DrawTankBorder(Graphics g, Rectangle bounds, Color color)
		{
			DrawPicc(g, bounds, color, PiccLabVIEW.LabFrameID3D);
		}

		public static void DrawTankFillArea(Graphics g, Rectangle bounds, Color color)
		{
			DrawPicc(g, bounds, color, PiccLabVIEW.LabTank3D);
		}

		/// <summary>
		/// A style outside Top, FillArea and Bottom matches no case and draws nothing.
		/// </summary>
		public static void DrawThermometer(ThermometerStyle3D style, Graphics g, Rectangle bounds, Color color)
		{
			switch (style)
			{
				case ThermometerStyle3D.Top:
					DrawPicc(g, bounds, color, PiccLabVIEW.LabThermTop3D);
					break;
				case ThermometerStyle3D.FillArea:
					DrawPicc(g, bounds, color, PiccLabVIEW.LabTherm3D);
					break;
				case ThermometerStyle3D.Bottom:
					DrawPicc(g, bounds, color, PiccLabVIEW.LabThermBottom3D);
					break;
			}
		}

		public static Rectangle GetKnobDialBounds(Rectangle bounds)
		{
			// The literal 404 equals PiccLabVIEW.LabKnobH3D, the image that DrawKnobInnerDial and
			// DrawSpindle draw.
			return CalcPiccBounds(bounds, 0, 404);
		}

		public static Rectangle GetTankFillAreaBounds(Rectangle bounds)
		{
			return AdjustForClipArea(bounds, 10, (int)PiccLabVIEW.LabTank3D);
		}

		/// <summary>
		/// Negative Inflate amounts shrink each side, taking 13 off the left and right and 1 off
		/// the top and bottom, so (0,0,100,50) becomes (13,1,74,48); widths under 26 come out
		/// negative.
		/// </summary>
		public static Rectangle GetThickFrameBounds(Rectangle bounds)
		{
			return Rectangle.Inflate(bounds, -13, -1);
		}

		/// <summary>
		/// Takes 4 off every side, so (0,0,100,50) becomes (4,4,92,42).
		/// </summary>
		public static Rectangle GetThinFrameBounds(Rectangle bounds)
		{
			return Rectangle.Inflate(bounds, -4, -4);
		}
		#endregion
	}
}
