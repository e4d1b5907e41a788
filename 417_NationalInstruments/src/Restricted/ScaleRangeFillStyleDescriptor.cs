using System;
using System.Drawing;
using System.ComponentModel;
using System.Security.Permissions;
using NationalInstruments;
using NationalInstruments.UI;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// For internal use only.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
	public class ScaleRangeFillStyleDescriptor
	{
		/// <summary>
		/// For internal use only.
		/// </summary>
		public static Color GetDefaultSolidColor()
		{
			return ScaleRangeFillStyle.DefaultSolidColor;
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		public static Color GetDefaultMinimumColor()
		{
			return ScaleRangeFillStyle.DefaultMinimumColor;
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		public static Color GetDefaultMaximumColor()
		{
			return ScaleRangeFillStyle.DefaultMaximumColor;
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		public static double GetDefaultGradientOffset()
		{
			// The public default offset is 0.5, but new descriptors start from m_gradientOffset,
			// which is 0. These two values are not the same.
			return 0.5;
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		public static NationalInstruments.UI.FillStyle GetDefaultFillStyle()
		{
			return ScaleRangeFillStyle.DefaultFillStyle;
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		public static Color GetDefaultFillStyleColor()
		{
			return ScaleRangeFillStyle.DefaultFillStyleColor;
		}

		/// <summary>
		/// These static seeds are what every new instance copies in its constructor. They are not
		/// the ScaleRangeFillStyle defaults returned by the Get methods above.
		/// </summary>
		private static Color m_solidColor = Color.Empty;
		private static Color m_minimumColor = Color.Empty;
		private static Color m_maximumColor = Color.Empty;
		private static NationalInstruments.UI.FillStyle m_fillStyle = NationalInstruments.UI.FillStyle.None;
		private static Color m_fillStyleColor = Color.Empty;
		private const double m_gradientOffset = 0d;

		private static ScaleRangeFillStyleDescriptor m_default;
		private ScaleRangeFillStyleType m_type;
		private Color m_solidColor1;
		private Color m_minimumColor1;
		private Color m_maximumColor1;
		private double m_gradientOffset1;
		private NationalInstruments.UI.FillStyle m_fillStyle1;
		private Color m_fillStyleColor1;
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		public ScaleRangeFillStyleDescriptor(ScaleRangeFillStyleType type)
		{
			m_type = type;
			// Every field except the type is seeded from the statics, so the constructor argument
			// changes only Type.
			m_solidColor1 = m_solidColor;
			m_minimumColor1 = m_minimumColor;
			m_maximumColor1 = m_maximumColor;
			m_gradientOffset1 = m_gradientOffset;
			m_fillStyle1 = m_fillStyle;
			m_fillStyleColor1 = m_fillStyleColor;
		}
    	
		/// <summary>
		/// For internal use only.
		/// </summary>
		public static ScaleRangeFillStyleDescriptor Default
		{
			get 
			{
				if(m_default == null)
				{
					// Created lazily without any locking. Because it is shared, writing to its
					// properties affects every caller that uses Default.
					m_default = new ScaleRangeFillStyleDescriptor(ScaleRangeFillStyleType.Solid);
				}
				return m_default;
			}
		}
    	
		/// <summary>
		/// For internal use only.
		/// </summary>
		public ScaleRangeFillStyleType Type
		{
			get 
			{
				return m_type;
			}
		}
		    	
		/// <summary>
		/// For internal use only.
		/// </summary>
		public Color SolidColor
		{
			get {return m_solidColor1;}
			set
			{
				// The equality check has no side effect, because the assignment alone would give
				// the same result. No change notification is raised.
				if (m_solidColor1 != value)
				{
					m_solidColor1 = value;
				}
			}
		}
    	
		/// <summary>
		/// For internal use only.
		/// </summary>
		public Color MinimumColor
		{
			get {return m_minimumColor1;}
			set
			{
				if (m_minimumColor1 != value)
				{
					m_minimumColor1 = value; 
				}
			}
		}
    	
		/// <summary>
		/// For internal use only.
		/// </summary>
		public Color MaximumColor
		{
			get {return m_maximumColor1;}
			set
			{
				if (m_maximumColor1 != value)
				{
					m_maximumColor1 = value;
				}
			}
		}
    	
		/// <summary>
		/// For internal use only.
		/// </summary>
		public double GradientOffset
		{
			get {return m_gradientOffset1;}
			set
			{
				if(m_gradientOffset1 != value)
				{
					m_gradientOffset1 = value;
				}
			}
		}
    	
		/// <summary>
		/// For internal use only.
		/// </summary>
		public NationalInstruments.UI.FillStyle FillStyle
		{
			get {return m_fillStyle1;}
			set
			{
				if(m_fillStyle1 != value)
				{
					m_fillStyle1 = value;
				}
			}
		}
    	
		/// <summary>
		/// For internal use only.
		/// </summary>
		public Color FillStyleColor
		{
			get {return m_fillStyleColor1;}
			set
			{
				if(m_fillStyleColor1 != value)
				{
					m_fillStyleColor1 = value;
				}
			}
		}
	}
}
