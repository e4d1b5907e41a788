using System.Reflection;
using System.Windows.Forms;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Represents a collection of static cursors that are available
	/// to use in .NET components.
	/// </summary>
	public sealed class MouseCursors
	{
        /// <summary>
        /// Private constructor: the class only exposes static members, so no instances are ever
        /// created.
        /// </summary>
        private MouseCursors()
        {
        }

		/// <summary>
		/// Gets the image used for X-only zoom cursor.
		/// </summary>
		public static System.Windows.Forms.Cursor ZoomX
		{
			get 
			{ 
				// The null check is not locked. Two threads reading this property for the first
				// time can each build a Cursor, and the one stored last wins. Callers should read
				// these from the UI thread.
				if (s_zoomX == null)
				{                    
                    // The manifest resource name must match the embedded file's
                    // namespace-qualified name exactly. If it does not, the stream is null and the
                    // Cursor constructor fails on the first read of this property, not at load
                    // time.
                    s_zoomX = new System.Windows.Forms.Cursor(Assembly.GetExecutingAssembly().GetManifestResourceStream("NationalInstruments.UI.Resources.ZoomXCursor.cur"));
				}
				// Every caller gets the same shared instance, so callers must not dispose it. Once
				// it is disposed, the field stays non-null and this getter keeps returning the
				// dead cursor.
				return s_zoomX;		
			}
		}

		/// <summary>
		/// Gets the image used for Y-only zoom cursor.
		/// </summary>
		public static System.Windows.Forms.Cursor ZoomY
		{
			get 
			{ 
				if (s_zoomY == null)
				{                    
                    s_zoomY = new System.Windows.Forms.Cursor(Assembly.GetExecutingAssembly().GetManifestResourceStream("NationalInstruments.UI.Resources.ZoomYCursor.cur"));
				}
				return s_zoomY;		
			}
		}

		/// <summary>
		/// Gets the image used for X and Y zoom cursor.
		/// </summary>
		public static System.Windows.Forms.Cursor ZoomXY
		{
			get 
			{ 
				if (s_zoomXY == null)
				{                    
					s_zoomXY = new System.Windows.Forms.Cursor(Assembly.GetExecutingAssembly().GetManifestResourceStream("NationalInstruments.UI.Resources.ZoomXYCursor.cur"));
				}
				return s_zoomXY;		
			}
		}

		/// <summary>
		/// Gets the image used for zoom to point cursor.
		/// </summary>
		public static System.Windows.Forms.Cursor ZoomPoint
		{
			get 
			{ 
				if (s_zoomPoint == null)
				{                    
                    // The ZoomPoint cursors are loaded the same lazy way and share one cached
                    // instance per resource.
                    s_zoomPoint = new System.Windows.Forms.Cursor(Assembly.GetExecutingAssembly().GetManifestResourceStream("NationalInstruments.UI.Resources.ZoomPointCursor.cur"));
				}
				return s_zoomPoint;		
			}
		}

		/// <summary>
		/// Gets the image used for zoom to point and X cursor.
		/// </summary>
		public static System.Windows.Forms.Cursor ZoomPointZoomX
		{
			get 
			{ 
				if (s_zoomPointZoomX == null)
				{                    
                    s_zoomPointZoomX = new System.Windows.Forms.Cursor(Assembly.GetExecutingAssembly().GetManifestResourceStream("NationalInstruments.UI.Resources.ZoomPointZoomXCursor.cur"));
				}
				return s_zoomPointZoomX;		
			}
		}

		/// <summary>
		/// Gets the image used for zoom to point and Y cursor.
		/// </summary>
		public static System.Windows.Forms.Cursor ZoomPointZoomY
		{
			get 
			{ 
				if (s_zoomPointZoomY == null)
				{
                    s_zoomPointZoomY = new System.Windows.Forms.Cursor(Assembly.GetExecutingAssembly().GetManifestResourceStream("NationalInstruments.UI.Resources.ZoomPointZoomYCursor.cur"));
				}
				return s_zoomPointZoomY;		
			}
		}

		/// <summary>
		/// Gets the image used for zoom to point and X and Y cursor.
		/// </summary>
		public static System.Windows.Forms.Cursor ZoomPointZoomXY
		{
			get 
			{ 
				if (s_zoomPointZoomXY == null)
				{                    
                    s_zoomPointZoomXY = new System.Windows.Forms.Cursor(Assembly.GetExecutingAssembly().GetManifestResourceStream("NationalInstruments.UI.Resources.ZoomPointZoomXYCursor.cur"));
				}
				return s_zoomPointZoomXY;		
			}
		}

		/// <summary>
		/// Gets the image used for pan cursor.
		/// </summary>
		public static System.Windows.Forms.Cursor Pan
		{
			get 
			{ 
				if (s_pan == null)
				{                    
					// Pan loads PanActiveCursor.cur, while Panning below loads PanCursor.cur. Keep
					// these pairings as they are when renaming the resources.
					s_pan = new System.Windows.Forms.Cursor(Assembly.GetExecutingAssembly().GetManifestResourceStream("NationalInstruments.UI.Resources.PanActiveCursor.cur"));
				}
				return s_pan;		
			}
		}

		/// <summary>
		/// Gets the image used for pan while panning cursor.
		/// </summary>
		public static System.Windows.Forms.Cursor Panning
		{
			get 
			{ 
				if (s_panning == null)
				{                    
                    // This is the cursor shown while a pan drag is in progress. It uses the plain
                    // PanCursor.cur resource, not the active one.
                    s_panning = new System.Windows.Forms.Cursor(Assembly.GetExecutingAssembly().GetManifestResourceStream("NationalInstruments.UI.Resources.PanCursor.cur"));
				}
				return s_panning;		
			}
		}

		/// <summary>
		/// Gets the image used for hand open cursor.
		/// </summary>
		public static System.Windows.Forms.Cursor HandOpen
		{
			get 
			{ 
				if (s_handOpen == null)
				{                    
                    s_handOpen = new System.Windows.Forms.Cursor(Assembly.GetExecutingAssembly().GetManifestResourceStream("NationalInstruments.UI.Resources.HandCursor.cur"));
				}
				return s_handOpen;		
			}
		}

		/// <summary>
		/// Gets the image used for hand pressed cursor.
		/// </summary>
		public static System.Windows.Forms.Cursor HandPressed
		{
			get 
			{ 
				if (s_handPressed == null)
				{                    
                    // HandPressed is the drag-in-progress form of HandOpen. Each loads its own
                    // separate resource and is cached on its first read.
                    s_handPressed = new System.Windows.Forms.Cursor(Assembly.GetExecutingAssembly().GetManifestResourceStream("NationalInstruments.UI.Resources.HandPressedCursor.cur"));
				}
				return s_handPressed;		
			}
		}

		/// <remarks>
		/// This class provides a ZoomX image.
		/// </remarks>
		private static System.Windows.Forms.Cursor s_zoomX = null;

		/// <remarks>
		/// This class provides a ZoomY image.
		/// </remarks>
		private static System.Windows.Forms.Cursor s_zoomY = null;

		/// <remarks>
		/// This class provides a ZoomXY image.
		/// </remarks>
		private static System.Windows.Forms.Cursor s_zoomXY = null;

		/// <remarks>
		/// This class provides a ZoomPoint image.
		/// </remarks>
		private static System.Windows.Forms.Cursor s_zoomPoint = null;

		/// <remarks>
		/// This class provides a ZoomPoint and ZoomX image.
		/// </remarks>
		private static System.Windows.Forms.Cursor s_zoomPointZoomX = null;

		/// <remarks>
		/// This class provides a ZoomPoint and ZoomY image.
		/// </remarks>
		private static System.Windows.Forms.Cursor s_zoomPointZoomY = null;

		/// <remarks>
		/// This class provides a ZoomPoint and ZoomXY image.
		/// </remarks>
		private static System.Windows.Forms.Cursor s_zoomPointZoomXY = null;

		/// <remarks>
		/// This class provides a Pan image.
		/// </remarks>
		private static System.Windows.Forms.Cursor s_pan = null;

		/// <remarks>
		/// This class provides a Panning image.
		/// </remarks>
		private static System.Windows.Forms.Cursor s_panning = null;

		/// <remarks>
		/// This class provides a Hand Open image.
		/// </remarks>
		private static System.Windows.Forms.Cursor s_handOpen = null;

		/// <remarks>
		/// This class provides a Hand Pressed image.
		/// </remarks>
		private static System.Windows.Forms.Cursor s_handPressed = null;
	}
}
