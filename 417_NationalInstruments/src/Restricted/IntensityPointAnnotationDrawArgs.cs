using System;
using System.Drawing;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Provides data for the OnAfterDraw and OnBeforeDraw events
	/// of a <see cref="NationalInstruments.UI.IntensityPointAnnotation"/>.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[System.Security.Permissions.StrongNameIdentityPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
	public class IntensityPointAnnotationDrawArgs
	{
		/// <summary>
		/// This is never null, because the constructor rejects null and there is no setter.
		/// </summary>
		private NationalInstruments.UI.IntensityPointAnnotation annotation;
		/// <summary>
		/// The part is always a defined member of IntensityPointAnnotationPart, because the
		/// constructor and setter reject anything else.
		/// </summary>
		private NationalInstruments.UI.IntensityPointAnnotationPart annotationPart;
		private PointF arrowHeadPoint;
		private PointF arrowTailPoint;
		private PointF captionPoint;
		private Size captionSize;
		/// <summary>
		/// Like the caption size, the angle is read-only to handlers.
		/// </summary>
		private float captionAngle;
		/// <summary>
		/// The shape position and size can be changed by handlers, unlike the caption size.
		/// </summary>
		private PointF shapePoint;
		private Size shapeSize;
		/// <summary>
		/// This is never null, because both the constructor and the setter reject null. An empty
		/// array is accepted.
		/// </summary>
		private PointF[] shapePoints;

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="IntensityPointAnnotationDrawArgs"/>
		///  class.
		/// </summary>
		/// <param name="annotation">
		/// The <see cref="NationalInstruments.UI.IntensityPointAnnotation"/> to be drawn.
		/// </param>
		/// <param name="annotationPart">
		/// The <see cref="NationalInstruments.UI.IntensityPointAnnotationPart"/> of the
		/// intensity point annotation to be drawn.
		/// </param>
		/// <param name="arrowHeadPoint">
		/// The <see cref="PointF"/> of the arrow head of the annotation.
		/// </param>
		/// <param name="arrowTailPoint">
		/// The <see cref="PointF"/> of the arrow tail of the annotation.
		/// </param>
		/// <param name="captionPoint">
		/// The <see cref="PointF"/> of the caption of the annotation.
		/// </param>
		/// <param name="captionSize">
		/// The caption <see cref="System.Drawing.Size"/> of the annotation.
		/// </param>
		/// <param name="captionAngle">
		/// The angle of the caption of the annotation.
		/// </param>
		/// <param name="shapePoint">
		/// The <see cref="PointF"/> of the shape of the annotation.
		/// </param>
		/// <param name="shapeSize">
		/// The shape <see cref="System.Drawing.Size"/> of the annotation.
		/// </param>
		/// <param name="shapePoints">
		/// The shape points of the annotation.
		/// </param>
		/// <exception cref= "ArgumentNullException">
		/// The <paramref name="annotation"/> or <paramref name="shapePoints"/> is a null reference (<b>Nothing</b> in Visual Basic).
		/// </exception>
		/// <exception cref="System.ComponentModel.InvalidEnumArgumentException">
		/// The <paramref name="annotationPart"/> specifies an invalid value for
		/// a <see cref="NationalInstruments.UI.IntensityPointAnnotationPart"/>.
		/// </exception>
		public IntensityPointAnnotationDrawArgs(NationalInstruments.UI.IntensityPointAnnotation annotation, NationalInstruments.UI.IntensityPointAnnotationPart annotationPart, PointF arrowHeadPoint, PointF arrowTailPoint, PointF captionPoint, Size captionSize, float captionAngle, PointF shapePoint, Size shapeSize, PointF[] shapePoints)
		{
			// The checks run in this order: annotation, then the part, then shapePoints. A call
			// with several bad arguments reports the first of these.
			if(annotation == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("annotation");
			}

			if(!Enum.IsDefined(typeof(NationalInstruments.UI.IntensityPointAnnotationPart), annotationPart))
			{
				throw ExceptionBuilderBase.InvalidEnumArgument("annotationPart", (int)annotationPart, typeof(NationalInstruments.UI.IntensityPointAnnotationPart));
			}

			// Only null is rejected. The array's length and contents are not checked.
			if(shapePoints == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("shapePoints");
			}

			this.annotation = annotation;
			this.annotationPart = annotationPart;
			this.arrowHeadPoint = arrowHeadPoint;
			this.arrowTailPoint = arrowTailPoint;
			this.captionPoint = captionPoint;
			this.captionSize = captionSize;
			this.captionAngle = captionAngle;
			this.shapePoint = shapePoint;
			this.shapeSize = shapeSize;
			// The array reference is stored as it is, not copied, so changes made through either
			// reference are seen by both.
			this.shapePoints = shapePoints;
		}
	
		#endregion

		#region Properties

		/// <summary>
		/// Gets the <see cref="NationalInstruments.UI.IntensityPointAnnotation"/> to be drawn.
		/// </summary>
		public NationalInstruments.UI.IntensityPointAnnotation Annotation
		{
			get{ return this.annotation; }
		}
	
		/// <summary>
		/// Gets or sets the <see cref="NationalInstruments.UI.IntensityPointAnnotationPart"/> of the
		/// intensity point annotation to be drawn.
		/// </summary>
		public NationalInstruments.UI.IntensityPointAnnotationPart Part
		{
			get{ return this.annotationPart; }
			set
			{
				if(!Enum.IsDefined(typeof(NationalInstruments.UI.IntensityPointAnnotationPart), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument("annotationPart", (int)value, typeof(NationalInstruments.UI.IntensityPointAnnotationPart));
				}

				this.annotationPart=value;
			}
		}
	
		/// <summary>
		/// Gets the caption size of the annotation.
		/// </summary>
		public Size CaptionSize
		{
			get{ return this.captionSize; }
		}
	
		/// <summary>
		/// Gets the angle of the caption of the annotation.
		/// </summary>
		public float CaptionAngle
		{
			get{ return this.captionAngle; }
		}
	
		/// <summary>
		/// Gets or sets the <see cref="System.Drawing.PointF"/> of the shape.
		/// </summary>
		public PointF ShapePoint
		{
			get{ return this.shapePoint; }
			set{ this.shapePoint = value; }
		}
	
		/// <summary>
		/// Gets or sets the shape <see cref="System.Drawing.Size"/> of the annotation.
		/// </summary>
		public Size ShapeSize
		{
			get{ return this.shapeSize; }
			set{ this.shapeSize = value; }
		}
	
		/// <summary>
		/// Gets or sets the <see cref="System.Drawing.PointF"/> of the annotation's arrow head.
		/// </summary>
		public PointF ArrowHeadPoint
		{
			get{ return this.arrowHeadPoint; }
			set{ this.arrowHeadPoint = value; }
		}

		/// <summary>
		/// Gets or sets the <see cref="System.Drawing.PointF"/> of the annotation's arrow tail.
		/// </summary>
		public PointF ArrowTailPoint
		{
			get{ return this.arrowTailPoint; }
			set{ this.arrowTailPoint = value; }
		}
	
		/// <summary>
		/// Gets or sets the <see cref="System.Drawing.PointF"/> of the annotation's caption.
		/// </summary>
		public PointF CaptionPoint
		{
			get{ return this.captionPoint; }
			set{ this.captionPoint = value; }
		}
	
		/// <summary>
		/// Gets or sets the shape points of the annotation.
		/// </summary>
		public PointF[] ShapePoints
		{
			get{ return this.shapePoints; }
			set
			{
				if(value == null)
				{
					// The reported parameter name here is value, not shapePoints as in the
					// constructor.
					throw ExceptionBuilderBase.ArgumentNull("value");
				}

				this.shapePoints = value;
			}
		}
		#endregion

		#region Methods
		
		/// <summary>
		/// Creates <see cref="NationalInstruments.UI.AfterDrawIntensityPointAnnotationEventArgs"/>.
		/// </summary>
		/// <param name="e">
		/// A <see cref="ControlElementDrawEventArgs"/> that contains the event data.
		/// </param>
		/// <returns>A <see cref="NationalInstruments.UI.AfterDrawIntensityPointAnnotationEventArgs"/>.</returns>
		public NationalInstruments.UI.AfterDrawIntensityPointAnnotationEventArgs CreateAfterDrawIntensityPointAnnotationEventArgs(ControlElementDrawEventArgs e)
		{
			// The after-draw arguments carry no cancel flag, because the drawing has already been
			// done.
			return new NationalInstruments.UI.AfterDrawIntensityPointAnnotationEventArgs(e.Graphics, e.Bounds, this);
		}

		/// <summary>
		/// Creates <see cref="NationalInstruments.UI.BeforeDrawIntensityPointAnnotationEventArgs"/>.
		/// </summary>
		/// <param name="e">
		/// A <see cref="ControlElementDrawEventArgs"/> that contains the event data.
		/// </param>
		/// <returns>A <see cref="NationalInstruments.UI.BeforeDrawIntensityPointAnnotationEventArgs"/>.</returns>
		public NationalInstruments.UI.BeforeDrawIntensityPointAnnotationEventArgs CreateBeforeDrawIntensityPointAnnotationEventArgs(ControlElementDrawEventArgs e)
		{
			// Cancel is copied from e once. A handler that cancels on the new arguments does not
			// update e.
			return new NationalInstruments.UI.BeforeDrawIntensityPointAnnotationEventArgs(e.Graphics, e.Bounds, e.Cancel, this);
		}

		#endregion
	}
}
