using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using NationalInstruments.UI;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Stores the <see cref="MagnitudePhaseRangeAnnotation"/> and the points drawn by a <see cref="MagnitudePhaseRangeAnnotation"/> 
	/// to communicate between drawing routines.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
	public class MagnitudePhaseRangeAnnotationDrawArgs
	{
		#region Fields

		/// <summary>
		/// The annotation is fixed at construction and has no setter, so one instance always
		/// describes a single annotation for the whole draw pass.
		/// </summary>
		private MagnitudePhaseRangeAnnotation _annotation;
		/// <summary>
		/// Part is writable so the same instance can be reused while each part of the annotation is
		/// drawn in turn, without building new draw args.
		/// </summary>
		private ComplexRangeAnnotationPart _part;
		private PointF _arrowHeadPoint;
		private PointF _arrowTailPoint;
		private PointF _captionPoint;
		/// <summary>
		/// Caption size and angle are read-only after construction; a change in caption text or
		/// font needs a new instance rather than an update.
		/// </summary>
		private System.Drawing.Size _captionSize;
		private float _captionAngle; 

		#endregion

		#region Public Constructors

		/// <summary>
		/// Constructs an instance of the annotation drawing arguments.
		/// </summary>
		/// <param name="annotation">
		/// Annotation that is drawn.
		/// </param>
		/// <param name="annotationPart">
		/// Annotation part that is drawn.
		/// </param>
		/// <param name="arrowHeadPoint">
		/// The point on the annotation that has the arrow head in 
		/// view (arrow head end of the actual arrow that is drawn).
		/// </param>
		/// <param name="arrowTailPoint">
		/// Arrow point on the annotation that does not have an arrow head in 
		/// view, it is actually the start of arrow.
		/// </param>
		/// <param name="captionPoint">
		/// The point at which the caption should be drawn.
		/// </param>
		/// <param name="captionSize">
		/// The size of caption.
		/// </param>
		/// <param name="captionAngle">
		/// Angle to use for the caption text.
		/// </param>
		public MagnitudePhaseRangeAnnotationDrawArgs(
			MagnitudePhaseRangeAnnotation annotation,
			ComplexRangeAnnotationPart annotationPart, 
			PointF arrowHeadPoint,
			PointF arrowTailPoint,
			PointF captionPoint,
			System.Drawing.Size captionSize,
			float captionAngle)
		{
			// All values are stored as given, with no null or range checks, so a null annotation
			// only fails later when a reader uses it.
			_annotation = annotation;
			_part = annotationPart;
			_arrowHeadPoint = arrowHeadPoint;
			_arrowTailPoint = arrowTailPoint;
			_captionPoint = captionPoint;
			_captionSize = captionSize;
			_captionAngle = captionAngle;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the <see cref="MagnitudePhaseRangeAnnotation"/>.
		/// </summary>
		public MagnitudePhaseRangeAnnotation Annotation
		{
			get { return _annotation; }
		}

		/// <summary>
		/// Gets or sets the <see cref="ComplexRangeAnnotationPart"/> that is drawn.
		/// </summary>
		public ComplexRangeAnnotationPart Part
		{
			get { return _part; }
			set { _part = value; }
		}

		/// <summary>
		/// Gets the size required to draw the caption.
		/// </summary>
		public System.Drawing.Size CaptionSize
		{
			get { return _captionSize; }
		}

		/// <summary>
		/// Gets the angle to use for the caption text.
		/// </summary>
		public float CaptionAngle
		{
			get { return _captionAngle; }
		}

		/// <summary>
		/// Gets or sets the arrow head point in the coordinates of the containing control.
		/// </summary>
		public PointF ArrowHeadPoint
		{
			get { return _arrowHeadPoint; }
			set { _arrowHeadPoint = value; }
		}

		/// <summary>
		/// Gets or sets the arrow tail point in the coordinates of the containing control.
		/// </summary>
		public PointF ArrowTailPoint
		{
			get { return _arrowTailPoint; }
			set { _arrowTailPoint = value; }
		}

		/// <summary>
		/// Gets or sets the caption point in the coordinates of the containing control.
		/// </summary>
		public PointF CaptionPoint
		{
			get { return _captionPoint; }
			set { _captionPoint = value; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Created the <see cref="AfterDrawMagnitudePhaseRangeAnnotationEventArgs"/> for this annotation.
		/// </summary>
		/// <param name="e">
		/// The <see cref="ControlElementDrawEventArgs"/> that this annotation began drawing at.
		/// </param>
		/// <returns>
		/// The event args representing the after drawing event.
		/// </returns>
		public AfterDrawMagnitudePhaseRangeAnnotationEventArgs CreateAfterDrawMagnitudePhaseRangeAnnotationEventArgs(ControlElementDrawEventArgs e)
		{
			// The after-draw args hold this instance rather than a copy, so points a handler
			// changes on it stay visible to later drawing routines.
			return new AfterDrawMagnitudePhaseRangeAnnotationEventArgs(e.Graphics, e.Bounds, this);
		}
		
		/// <summary>
		/// Created the <see cref="BeforeDrawMagnitudePhaseRangeAnnotationEventArgs"/> for this annotation.
		/// </summary>
		/// <param name="e">
		/// The <see cref="ControlElementDrawEventArgs"/> that this annotation began drawing at.
		/// </param>
		/// <returns>The event args for the raising of the before paint event.</returns>
		public BeforeDrawMagnitudePhaseRangeAnnotationEventArgs CreateBeforeDrawMagnitudePhaseRangeAnnotationEventArgs(ControlElementDrawEventArgs e)
		{
			// The before-draw args pass on the cancel state of the incoming draw args, so a draw
			// already cancelled stays cancelled for annotation handlers.
			return new BeforeDrawMagnitudePhaseRangeAnnotationEventArgs(e.Graphics, e.Bounds, e.Cancel, this);
		}

		#endregion
	}
}
