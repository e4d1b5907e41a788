using System.Windows.Forms;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Contains a list of common CSS cursors.
	/// </summary>
	public sealed class WebMouseCursors
	{
		/// <summary>
		/// These values are the strings that GetCursorFromString matches exactly and
		/// case-sensitively; renaming one changes which desktop cursor a caller's string resolves
		/// to.
		/// </summary>
		private const string defaultString = "default";
		private const string handString = "hand";
		private const string crosshairString = "crosshair";
		private const string textString = "text";
		private const string moveString = "move";
		private const string waitString = "wait";
		private const string helpString = "help";
		private const string sizeNSString = "n-resize";
		private const string sizeWEString = "e-resize";
		private const string sizeNWSEString = "nw-resize";
		private const string sizeNESWString = "ne-resize";
		private const string progressString = "progress";
		private const string allScrollString = "all-scroll";
		private const string noString = "not-allowed";
		/// <summary>
		/// The zoom names are not CSS keywords; they map to the library's own MouseCursors rather
		/// than to standard Windows Forms cursors.
		/// </summary>
		private const string zoomXString = "ZoomX";
		private const string zoomYString = "ZoomY";
		private const string zoomXYString = "ZoomXY";
		private const string zoomPoint = "ZoomPoint";
		private const string zoomPointZoomX = "ZoomPointZoomX";
		private const string zoomPointZoomY = "ZoomPointZoomY";
		private const string zoomPointZoomXY = "ZoomPointZoomXY";

		/// <summary>
		/// The private constructor keeps the class from being instantiated, so it only serves as a
		/// holder for the static names.
		/// </summary>
		private WebMouseCursors()
		{
		}

		/// <summary>
		/// Returns the default mouse cursor.
		/// </summary>
		public static string Default { get { return defaultString; } }
		/// <summary>
		/// Returns the hand mouse cursor.
		/// </summary>
		public static string Hand { get { return handString; } }
		/// <summary>
		/// Returns the cross mouse cursor.
		/// </summary>
		public static string Crosshair { get { return crosshairString; } }
		/// <summary>
		/// Returns the I-Beam mouse cursor.
		/// </summary>
		public static string Text { get { return textString; } }
		/// <summary>
		/// Returns the size all mouse cursor.
		/// </summary>
		public static string Move { get { return moveString; } }
		/// <summary>
		/// Returns the wait mouse cursor.
		/// </summary>
		public static string Wait { get { return waitString; } }
		/// <summary>
		/// Returns the help mouse cursor.
		/// </summary>
		public static string Help { get { return helpString; } }
		/// <summary>
		/// Returns the 'n-resize' mouse cursor.
		/// </summary>
		public static string SizeNS { get { return sizeNSString; } }
		/// <summary>
		/// Returns the 'e-resize' mouse cursor.
		/// </summary>
		public static string SizeWE { get { return sizeWEString; } }
		/// <summary>
		/// Returns the 'nw-resize' mouse cursor.
		/// </summary>
		public static string SizeNWSE { get { return sizeNWSEString; } }
		/// <summary>
		/// Returns the 'ne-resize' mouse cursor.
		/// </summary>
		public static string SizeNESW { get { return sizeNESWString; } }
		/// <summary>
		/// Returns the progress mouse cursor.
		/// </summary>
		public static string Progress { get { return progressString; } }
		/// <summary>
		/// Returns the 'all-scroll' mouse cursor.
		/// </summary>
		public static string AllScroll { get { return allScrollString; } }
		/// <summary>
		/// Returns the NotAllowed/No mouse cursor.
		/// </summary>
		public static string No { get { return noString; } }
		/// <summary>
		/// Returns the custom ZoomX mouse cursor.
		/// </summary>
		public static string ZoomX { get { return zoomXString; } }
		/// <summary>
		/// Returns the custom ZoomY mouse cursor.
		/// </summary>
		public static string ZoomY { get { return zoomYString; } }
		/// <summary>
		/// Returns the custom ZoomXY mouse cursor.
		/// </summary>
		public static string ZoomXY { get { return zoomXYString; } }
		/// <summary>
		/// Returns the custom point zoom mouse cursor.
		/// </summary>
		public static string ZoomPoint { get { return zoomPoint; } }
		/// <summary>
		/// Returns the custom point zoom and X zoom mouse cursor.
		/// </summary>
		public static string ZoomPointZoomX { get { return zoomPointZoomX; } }
		/// <summary>
		/// Returns the custom point zoom and Y zoom mouse cursor.
		/// </summary>
		public static string ZoomPointZoomY { get { return zoomPointZoomY; } }
		/// <summary>
		/// Returns the custom point zoom and XY zoom mouse cursor.
		/// </summary>
		public static string ZoomPointZoomXY { get { return zoomPointZoomXY; } }

		/// <summary>
		/// Maps a cursor name to a Windows Forms cursor by exact string comparison. A null, empty,
		/// differently cased or unknown string falls through every check and returns null, so
		/// callers must handle a null cursor.
		/// </summary>
		internal static System.Windows.Forms.Cursor GetCursorFromString(string value)
		{
			if (value == handString) return Cursors.Hand;
			if (value == crosshairString) return Cursors.Cross;
			if (value == textString) return Cursors.IBeam;
			if (value == moveString) return Cursors.SizeAll;
			if (value == helpString) return Cursors.Help;
			if (value == waitString) return Cursors.WaitCursor;
			if (value == sizeNSString) return Cursors.SizeNS;
			if (value == sizeWEString) return Cursors.SizeWE;
			if (value == sizeNWSEString) return Cursors.SizeNWSE;
			if (value == sizeNESWString) return Cursors.SizeNESW;
			// The CSS "progress" cursor becomes AppStarting, the arrow with a busy indicator,
			// whereas "wait" becomes the plain wait cursor.
			if (value == progressString) return Cursors.AppStarting;
			if (value == noString) return Cursors.No;
			// The CSS "all-scroll" cursor becomes NoMove2D, while "move" becomes SizeAll.
			if (value == allScrollString) return Cursors.NoMove2D;
			if (value == zoomXString) return MouseCursors.ZoomX;
			if (value == zoomYString) return MouseCursors.ZoomY;
			if (value == zoomXYString) return MouseCursors.ZoomXY;
			if (value == zoomPoint) return MouseCursors.ZoomPoint;
			if (value == zoomPointZoomX) return MouseCursors.ZoomPointZoomX;
			if (value == zoomPointZoomY) return MouseCursors.ZoomPointZoomY;
			if (value == zoomPointZoomXY) return MouseCursors.ZoomPointZoomXY;
			// Checking "default" last changes nothing, because each comparison is exact and only
			// one can match.
			if (value == defaultString) return Cursors.Default;
			return null;
		}
	}
}
