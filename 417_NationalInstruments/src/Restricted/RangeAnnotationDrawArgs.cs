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
	public class RangeAnnotationDrawArgs
	{
		private XYRangeAnnotation m_annotation;
		private XYRangeAnnotationPart m_annotationPart;
		private PointF m_arrowHeadPoint;
		private PointF m_arrowTailPoint;
		private PointF m_captionPoint;
		private Size m_captionSize;
		private float  m_captionAngle;

		/// <summary>
		/// For internal use only.
		/// </summary>
		public RangeAnnotationDrawArgs(XYRangeAnnotation annotation, XYRangeAnnotationPart annotationPart, PointF arrowHeadPoint, PointF arrowTailPoint, PointF captionPoint, Size captionSize, float captionAngle)
		{
			m_annotation = annotation;
			m_annotationPart = annotationPart;
			m_arrowHeadPoint = arrowHeadPoint;
			m_arrowTailPoint = arrowTailPoint;
			m_captionPoint = captionPoint;
			m_captionSize = captionSize;
			m_captionAngle = captionAngle;
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		public XYRangeAnnotation Annotation
		{
			get { return m_annotation; }
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		public XYRangeAnnotationPart Part
		{
			// Part and the three points can be set, but the caption size and angle cannot. Only
			// the geometry of the arrow and caption may be adjusted between the before-draw and
			// after-draw events.
			get { return m_annotationPart; }
			set { m_annotationPart = value; }
		}		

		/// <summary>
		/// For internal use only.
		/// </summary>
		public Size CaptionSize
		{
			get { return m_captionSize; }
		}		

		/// <summary>
		/// For internal use only.
		/// </summary>
		public float CaptionAngle
		{
			get { return m_captionAngle; }
		}
			
		/// <summary>
		/// For internal use only.
		/// </summary>
		public PointF ArrowHeadPoint
		{
			get { return m_arrowHeadPoint; }
			set { m_arrowHeadPoint = value; }
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		public PointF ArrowTailPoint
		{
			get { return m_arrowTailPoint; }
			set { m_arrowTailPoint = value; }
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		public PointF CaptionPoint
		{
			get { return m_captionPoint; }
			set { m_captionPoint = value; }
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		public AfterDrawXYRangeAnnotationEventArgs CreateAfterDrawXYRangeAnnotationEventArgs(ControlElementDrawEventArgs e)
		{
			// Both factories pass this instance itself, not a copy, so changes a handler makes to
			// the points or the part reach the draw that follows.
			return new AfterDrawXYRangeAnnotationEventArgs(e.Graphics, e.Bounds, this);
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		public BeforeDrawXYRangeAnnotationEventArgs CreateBeforeDrawXYRangeAnnotationEventArgs(ControlElementDrawEventArgs e)
		{
			// The cancel flag of the incoming event is carried over, so a draw that has already
			// been cancelled stays cancelled.
			return new BeforeDrawXYRangeAnnotationEventArgs(e.Graphics, e.Bounds, e.Cancel, this);
		}
	}
}
