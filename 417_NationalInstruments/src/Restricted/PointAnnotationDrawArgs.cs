using System.ComponentModel;
using System.Security.Permissions;
using NationalInstruments.UI;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Stores the <see cref="XYPointAnnotation"/> and the points drawn by a <see cref="XYPointAnnotation"/> to communicate between drawing routines.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
	public class PointAnnotationDrawArgs
	{
		#region Fields

		/// <summary>
		/// The fields have no access modifier and so are private by C# default; they change only
		/// through the constructor and the properties below.
		/// </summary>
		XYPointAnnotation _annotation;
		System.Drawing.PointF _arrowHeadPoint;
		System.Drawing.PointF _arrowTailPoint;
		System.Drawing.PointF _captionPoint;
		XYPointAnnotationPart _part;
		System.Drawing.Size _captionSize;
		float _captionAngle;
		System.Drawing.PointF _shapePoint;
		System.Drawing.Size _shapeSize;
		/// <summary>
		/// The shape point array is held by reference, so changes made through ShapePoints or by
		/// the caller's array are seen by every holder of this instance.
		/// </summary>
		System.Drawing.PointF[] _shapePoints;
		#endregion

		#region Public Constructors

		/// <summary>
		/// Constructs an instance of the annotation drawing args used to communicate between drawing routines.
		/// </summary>
		/// <param name="annotation">
		/// Annotation that is drawn.
		/// </param>
		/// <param name="annotationPart">
		/// Annotation part that is drawn.
		/// </param>
		/// <param name="arrowHeadPoint">
		/// The point on the annotation that has the arrow head in view (arrow head end of the actual arrow that is drawn).
		/// </param>
		/// <param name="arrowTailPoint">
		/// The point on the annotation that does not have an arrow head in view, it is actually the tail end of arrow.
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
		/// <param name="shapePoint"> The point at which the shape should be drawn.</param>
		/// <param name="shapeSize">The size of the shape.</param>
		/// <param name="shapePoints">Points required to draw the shape.</param>
		public PointAnnotationDrawArgs(XYPointAnnotation annotation, XYPointAnnotationPart annotationPart,
						System.Drawing.PointF arrowHeadPoint, System.Drawing.PointF arrowTailPoint,
						System.Drawing.PointF captionPoint, System.Drawing.Size captionSize, float captionAngle,
						System.Drawing.PointF shapePoint, System.Drawing.Size shapeSize, System.Drawing.PointF[] shapePoints)
		{
			// No argument is checked, so a null annotation or a null shapePoints array is stored
			// as given and fails only when it is used.
			_annotation = annotation;
			_part = annotationPart;
			_arrowHeadPoint = arrowHeadPoint;
			_arrowTailPoint = arrowTailPoint;
			_captionPoint = captionPoint;
			_captionSize = captionSize;
			_captionAngle = captionAngle;
			_shapePoint = shapePoint;
			_shapeSize = shapeSize;
			// The caller's array is kept as is and not copied.
			_shapePoints = shapePoints;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the <see cref="XYPointAnnotation"/>.
		/// </summary>
		public XYPointAnnotation Annotation
		{
			get
			{
				return _annotation;
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="XYPointAnnotationPart"/> that is drawn.
		/// </summary>
		public XYPointAnnotationPart Part
		{
			get
			{
				return _part;
			}
			// Part can be set so the same args can be used as each part of the point annotation is
			// drawn in turn.
			set
			{
				_part = value;
			}
		}

		/// <summary>
		/// Gets the size required to draw the caption.
		/// </summary>
		public System.Drawing.Size CaptionSize
		{
			get
			{
				return _captionSize;
			}
		}

		/// <summary>
		/// Gets the angle to use for the caption text.
		/// </summary>
		public float CaptionAngle
		{
			get
			{
				return _captionAngle;
			}
		}

		/// <summary>
		/// Gets or sets the shape point in the coordinates of the containing control.
		/// </summary>
		public System.Drawing.PointF ShapePoint
		{
			get
			{
				return _shapePoint;
			}
			set
			{
				_shapePoint = value;
			}
		}

		/// <summary>
		/// Gets or sets the shape size.
		/// </summary>
		public System.Drawing.Size ShapeSize
		{
			get
			{
				return _shapeSize;
			}
			set
			{
				_shapeSize = value;
			}
		}
		/// <summary>
		/// Gets or sets the arrow head point in the coordinates of the containing control.
		/// </summary>
		public System.Drawing.PointF ArrowHeadPoint
		{
			get
			{
				return _arrowHeadPoint;
			}
			set
			{
				_arrowHeadPoint = value;
			}
		}
		/// <summary>
		/// Gets or sets the arrow tail point in the coordinates of the containing control.
		/// </summary>
		public System.Drawing.PointF ArrowTailPoint
		{
			get
			{
				return _arrowTailPoint;
			}
			set
			{
				_arrowTailPoint = value;
			}
		}

		/// <summary>
		/// Gets or sets the caption point in the coordinates of the containing control.
		/// </summary>
		public System.Drawing.PointF CaptionPoint
		{
			get
			{
				return _captionPoint;
			}
			set
			{
				_captionPoint = value;
			}
		}

		/// <summary>
		/// Gets or sets array of points defining the shape in the coordinates of the containing control.
		/// </summary>
		public System.Drawing.PointF[] ShapePoints
		{
			get
			{
				return _shapePoints;
			}
			set
			{
				_shapePoints = value;
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Created the <see cref="AfterDrawXYPointAnnotationEventArgs"/> for this annotation.
		/// </summary>
		/// <param name="e">The <see cref="ControlElementDrawEventArgs"/> that this annotation began drawing at.</param>
		/// <returns>The event args representing the after drawing event.</returns>
		public AfterDrawXYPointAnnotationEventArgs CreateAfterDrawXYPointAnnotationEventArgs(ControlElementDrawEventArgs e)
		{
			// This instance is passed on and not copied, so handlers of the after-draw event see
			// and can change the same points.
			return new AfterDrawXYPointAnnotationEventArgs(e.Graphics, e.Bounds, this);
		}

		/// <summary>
		/// Created the <see cref="BeforeDrawXYPointAnnotationEventArgs"/> for this annotation.
		/// </summary>
		/// <param name="e">
		/// The <see cref="ControlElementDrawEventArgs"/> that this annotation began drawing at.
		/// </param>
		/// <returns>
		/// The event args for the raising of the before drawing event.
		/// </returns>
		public BeforeDrawXYPointAnnotationEventArgs CreateBeforeDrawXYPointAnnotationEventArgs(ControlElementDrawEventArgs e)
		{
			// The incoming cancel state is carried over, so a draw already cancelled upstream
			// stays cancelled here.
			return new BeforeDrawXYPointAnnotationEventArgs(e.Graphics, e.Bounds, e.Cancel, this);
		}

		#endregion

	}
}
