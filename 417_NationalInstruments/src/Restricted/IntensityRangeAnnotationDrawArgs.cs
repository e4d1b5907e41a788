using System;
using System.Drawing;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Provides data for the OnAfterDraw and OnBeforeDraw events
	/// of a <see cref="NationalInstruments.UI.IntensityRangeAnnotation"/>.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[System.Security.Permissions.StrongNameIdentityPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
	public class IntensityRangeAnnotationDrawArgs
	{
		/// <summary>
		/// This is never null: both the constructor and the read-only property guarantee it.
		/// </summary>
		private NationalInstruments.UI.IntensityRangeAnnotation annotation;
		/// <summary>
		/// The part is always a defined enum value, because both the constructor and the Part
		/// setter reject undefined values.
		/// </summary>
		private NationalInstruments.UI.IntensityRangeAnnotationPart annotationPart;
		/// <summary>
		/// The point values can be changed by handlers. The raiser can read them back after the
		/// event to draw the adjusted layout.
		/// </summary>
		private PointF arrowHeadPoint;
		private PointF arrowTailPoint;
		private PointF captionPoint;
		/// <summary>
		/// The caption size and angle are read-only. Handlers can move the caption but cannot
		/// resize or rotate it.
		/// </summary>
		private Size captionSize;
		private float captionAngle;

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="IntensityRangeAnnotationDrawArgs"/>
		///  class.
		/// </summary>
		/// <param name="annotation">
		/// The <see cref="NationalInstruments.UI.IntensityRangeAnnotation"/> to be drawn.
		/// </param>
		/// <param name="annotationPart">
		/// The <see cref="NationalInstruments.UI.IntensityRangeAnnotationPart"/> of the
		/// intensity range annotation to be drawn.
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
		/// <exception cref= "ArgumentNullException">
		/// The <paramref name="annotation"/> is a null reference (<b>Nothing</b> in Visual Basic).
		/// </exception>
		/// <exception cref="System.ComponentModel.InvalidEnumArgumentException">
		/// The <paramref name="annotationPart"/> specifies an invalid value for
		/// a <see cref="NationalInstruments.UI.IntensityRangeAnnotationPart"/>.
		/// </exception>
		public IntensityRangeAnnotationDrawArgs(NationalInstruments.UI.IntensityRangeAnnotation annotation, NationalInstruments.UI.IntensityRangeAnnotationPart annotationPart, PointF arrowHeadPoint, PointF arrowTailPoint, PointF captionPoint, Size captionSize, float captionAngle)
		{
			// Annotation is checked first. When several arguments are bad, this is the exception
			// the caller sees.
			if(annotation == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("annotation");
			}

			// Enum.IsDefined rejects integers cast to the enum that are not named members. Flag
			// combinations that are not named are also rejected.
			if(!Enum.IsDefined(typeof(NationalInstruments.UI.IntensityRangeAnnotationPart), annotationPart))
			{
				throw ExceptionBuilderBase.InvalidEnumArgument("annotationPart", (int)annotationPart, typeof(NationalInstruments.UI.IntensityRangeAnnotationPart));
			}

			this.annotation = annotation;
			this.annotationPart = annotationPart;
			this.arrowHeadPoint = arrowHeadPoint;
			this.arrowTailPoint = arrowTailPoint;
			this.captionPoint = captionPoint;
			this.captionSize = captionSize;
			this.captionAngle = captionAngle;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the <see cref="NationalInstruments.UI.IntensityRangeAnnotation"/> to be drawn.
		/// </summary>
		public NationalInstruments.UI.IntensityRangeAnnotation Annotation
		{
			get{ return this.annotation; }
		}
	
		/// <summary>
		/// Gets or sets the <see cref="NationalInstruments.UI.IntensityRangeAnnotationPart"/> of the
		/// intensity range annotation to be drawn.
		/// </summary>
		public NationalInstruments.UI.IntensityRangeAnnotationPart Part
		{
			get{ return this.annotationPart; }
			set
			{
				if(!Enum.IsDefined(typeof(NationalInstruments.UI.IntensityRangeAnnotationPart), value))
				{
					// The reported parameter name is annotationPart, not value, so it matches the
					// constructor's message.
					throw ExceptionBuilderBase.InvalidEnumArgument("annotationPart", (int)value, typeof(NationalInstruments.UI.IntensityRangeAnnotationPart));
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
		#endregion

		#region Methods
		
		/// <summary>
		/// Create <see cref="NationalInstruments.UI.AfterDrawIntensityRangeAnnotationEventArgs"/>.
		/// </summary>
		/// <param name="e">
		/// A <see cref="ControlElementDrawEventArgs"/> that contains the event data.
		/// </param>
		/// <returns>A <see cref="NationalInstruments.UI.AfterDrawIntensityRangeAnnotationEventArgs"/>.</returns>
		public NationalInstruments.UI.AfterDrawIntensityRangeAnnotationEventArgs CreateAfterDrawIntensityRangeAnnotationEventArgs(ControlElementDrawEventArgs e)
		{
			// The after-draw arguments take no cancel flag, because the drawing has already
			// happened.
			return new NationalInstruments.UI.AfterDrawIntensityRangeAnnotationEventArgs(e.Graphics, e.Bounds, this);
		}

		/// <summary>
		/// Create <see cref="NationalInstruments.UI.BeforeDrawIntensityRangeAnnotationEventArgs"/>.
		/// </summary>
		/// <param name="e">
		/// A <see cref="ControlElementDrawEventArgs"/> that contains the event data.
		/// </param>
		/// <returns>A <see cref="NationalInstruments.UI.BeforeDrawIntensityRangeAnnotationEventArgs"/>.</returns>
		public NationalInstruments.UI.BeforeDrawIntensityRangeAnnotationEventArgs CreateBeforeDrawIntensityRangeAnnotationEventArgs(ControlElementDrawEventArgs e)
		{
			// Cancel is copied from e at this moment. Later changes on either object are not
			// shared through this call.
			return new NationalInstruments.UI.BeforeDrawIntensityRangeAnnotationEventArgs(e.Graphics, e.Bounds, e.Cancel, this);
		}

		#endregion

	}
}
