using System.ComponentModel;
using System.Drawing;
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
	public class SpindleLayoutArgs
	{
		private float m_startAngle;
		private float m_endAngle;
 		/// <summary>
 		/// The largest division and label sizes are stored as given. This class does not check or
 		/// scale them.
 		/// </summary>
 		private float m_largestDivisionWidth;
		private float m_largestDivisionHeight;
		private float m_labelHeight;
		private float m_labelWidth;
		private Rectangle m_bounds;
		private bool m_isClockWiseSweep;
		private float m_paddedTickLength;

		/// <summary>
		/// For internal use only.
		/// </summary>
		public SpindleLayoutArgs(Arc arc, float largestDivisionWidth, float largestDivisionHeight, float labelWidth, float labelHeight, float paddedTickLength, Rectangle bounds)
		{
			// Both angles are normalized on entry, so callers always see angles in a single
			// canonical range, whatever the angles on the arc were.
			m_startAngle = (float)MathInternal.NormalizeAngle(arc.StartAngle);
			m_endAngle = (float)MathInternal.NormalizeAngle(arc.EndAngle);
			// A sweep of zero or less counts as clockwise. This means a zero sweep is treated as
			// clockwise too.
			m_isClockWiseSweep = arc.SweepAngle <= 0;
			m_largestDivisionWidth = largestDivisionWidth;
			m_largestDivisionHeight = largestDivisionHeight;
			m_labelWidth = labelWidth;
			m_labelHeight = labelHeight;
			m_bounds = bounds;
			m_paddedTickLength = paddedTickLength;
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		public float PaddedTickLength
		{
			get {return m_paddedTickLength;}
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		public Rectangle Bounds
		{
			get {return m_bounds;}
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		public bool IsClockWiseSweep
		{
			get {return m_isClockWiseSweep;}
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		public float StartAngle
		{
			get {return m_startAngle;}
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		public float EndAngle
		{
			get { return m_endAngle; }
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		public float LargestDivisionWidth
		{
			get { return m_largestDivisionWidth; }
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		public float LargestDivisionHeight
		{
			get { return m_largestDivisionHeight; }
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		public float LabelHeight
		{
			get { return m_labelHeight; }
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		public float LabelWidth
		{
			get{ return m_labelWidth; }
		}
	}
}
