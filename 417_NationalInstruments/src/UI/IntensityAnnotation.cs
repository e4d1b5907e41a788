namespace NationalInstruments.UI
{
	using System;
	using System.Diagnostics;
	
	using System.ComponentModel;
	
	using NationalInstruments.Restricted;
	using NationalInstruments.UI.Internal;
	using NationalInstruments.UI.Converters;

	/// <summary>
	/// Represents the base class for intensity annotation types.
	/// </summary>
	[Designer("NationalInstruments.UI.Internal.Design.AnnotationDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
	[DebuggerDisplay(@"\{Caption={Caption}}")]
	public abstract class IntensityAnnotation : Annotation
	{           
		/// <summary>
		/// Both axes start null; the XAxis and YAxis documentation describes them being set to the
		/// first graph axes when the annotation is added to a collection.
		/// </summary>
		internal IntensityAnnotation() : this(null, null)
		{
		}

		internal IntensityAnnotation(IntensityXAxis xAxis, IntensityYAxis yAxis)
		{
			// The axes are assigned before the drag handlers are attached, so both depend on
			// Element already being an XYAnnotationElement here.
			XAxis = xAxis;
			YAxis = yAxis;

			// These subscriptions forward element drag events to the public events and are removed
			// again in Dispose.
			XYAnnotationElement.BeforeDragCaption += new ControlElementDragAnnotationCaptionEventHandler(xyAnnotationElement_BeforeDragCaption);
			XYAnnotationElement.AfterDragCaption += new ControlElementDragAnnotationCaptionEventHandler(xyAnnotationElement_AfterDragCaption);
		}

		/// <summary>
		/// Every member below dereferences this without a null check, so Element must be an
		/// XYAnnotationElement.
		/// </summary>
		private XYAnnotationElement XYAnnotationElement
		{
			get
			{
				return Element as XYAnnotationElement;
			}
		}

		/// <summary>
		/// Gets or sets the x-axis that determines where to draw the annotation.
		/// </summary>
		/// <value>The <see cref="IntensityXAxis"/> that determines where to draw 
		/// the annotation. The default value is the first <see cref="IntensityGraph"/>
		/// x-axis.</value>
		/// <remarks>
		/// <para>
		/// The <i>XAxis</i> is the x-axis (horizontal axis) of the graph on which the annotation 
		/// is to be displayed. Thus, if the graph has two x-axes, you need to specify 
		/// which <i>XAxis</i> you are placing the annotation on.
		/// When the annotation is constructed it is added to an annotation collection.
		/// At that time, the value for <i>XAxis</i> is set to the first <see cref="IntensityXAxis"/>.
		/// </para>
		/// </remarks>
		[TypeConverter(typeof(IntensityAnnotationXAxisConverter))]
		[Category("Behavior")]
		[Description("The x-axis that determines where to draw the annotation.")]
		public IntensityXAxis XAxis
		{
			get
			{
				ThrowExceptionIfDisposed();

				if (XYAnnotationElement.XAxis == null)
					return null;

				// Yields null when the bound axis element's object is not an IntensityXAxis.
				return XYAnnotationElement.XAxis.Object as IntensityXAxis;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Null clears the binding; an axis whose element is not an XAxisElement also
				// results in null.
				XYAnnotationElement.XAxis = value != null ? value.Element as XAxisElement : null;
			}
		}
		private bool ShouldSerializeXAxis()
		{
			return XYAnnotationElement.ShouldSerializeValue(XYAnnotationElement.PropertyXAxis);
		}
		private void ResetXAxis()
		{
			// When no intensity graph owns the annotation, or it has no x-axes, the stored value
			// is reset instead.
			IIntensityGraph graph = Owner as IIntensityGraph;
			if (graph != null && graph.XAxes.Count > 0)
				this.XAxis = graph.XAxes[0];
			else
				XYAnnotationElement.ResetValue(XYAnnotationElement.PropertyXAxis);
		}

		/// <summary>
		/// Gets or sets the y-axis that determines where to draw the annotation.
		/// </summary>
		/// <value>The <see cref="IntensityYAxis"/> that determines where to draw 
		/// the annotation. The default value is the first <see cref="IntensityGraph"/>
		/// y-axis.</value>
		/// <remarks>
		/// <para>
		/// The <i>YAxis</i> is the y-axis (vertical axis) of the graph on which the annotation 
		/// is to be displayed. Thus, if the graph has two y-axes, you need to specify 
		/// which <i>YAxis</i> you are placing the annotation on.
		/// When the annotation is constructed it is added to an annotation collection.
		/// At that time, the value for <i>YAxis</i> is set to the first <see cref="IntensityYAxis"/>.
		/// </para>
		/// </remarks>
		[TypeConverter(typeof(IntensityAnnotationYAxisConverter))]
		[Category("Behavior")]
		[Description("The y-axis that determines where to draw the annotation.")]
		public IntensityYAxis YAxis
		{
			get
			{
				ThrowExceptionIfDisposed();

				if (XYAnnotationElement.YAxis == null)
					return null;

				// Yields null when the bound axis element's object is not an IntensityYAxis.
				return XYAnnotationElement.YAxis.Object as IntensityYAxis;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Null clears the binding; an axis whose element is not a YAxisElement also
				// results in null.
				XYAnnotationElement.YAxis = value != null ? value.Element as YAxisElement : null;
			}
		}
		private bool ShouldSerializeYAxis()
		{
			return XYAnnotationElement.ShouldSerializeValue(XYAnnotationElement.PropertyYAxis);
		}
		private void ResetYAxis()
		{
			// When no intensity graph owns the annotation, or it has no y-axes, the stored value
			// is reset instead.
			IIntensityGraph graph = Owner as IIntensityGraph;
			if (graph != null && graph.YAxes.Count > 0)
				this.YAxis = graph.YAxes[0];
			else
				XYAnnotationElement.ResetValue(XYAnnotationElement.PropertyYAxis);
		}
		
		#region Public Methods

		/// <include file='CommonDocs.xml' path='CommonDocs/Dispose[@name="Component"]/*' />
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// The lock and the IsDisposed check keep a repeated Dispose from unsubscribing
				// twice; base.Dispose runs afterwards.
				lock(this)
				{					
					if(!IsDisposed)
					{
						XYAnnotationElement.BeforeDragCaption -= new ControlElementDragAnnotationCaptionEventHandler(xyAnnotationElement_BeforeDragCaption);
						XYAnnotationElement.AfterDragCaption -= new ControlElementDragAnnotationCaptionEventHandler(xyAnnotationElement_AfterDragCaption);								
					}
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets the caption position to the specified x,y graph coordinates.
		/// </summary>
		/// <param name="xPosition">The x position of the caption in graph coordinates.</param>
		/// <param name="yPosition">The y position of the caption in graph coordinates.</param>
		public void SetCaptionPosition(double xPosition, double yPosition)
		{
			ThrowExceptionIfDisposed();
			
			// NaN and infinite positions are refused for each axis in turn, so the x error is
			// reported first.
			if (double.IsNaN(xPosition) || double.IsInfinity(xPosition))
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("xPosition");

			if (double.IsNaN(yPosition) || double.IsInfinity(yPosition))
				throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("yPosition");

			XYAnnotationElement.SetCaptionPosition(xPosition, yPosition);
		}
		
		#endregion		

		#region Events

		/// <summary>
		/// Raises the <see cref="BeforeDragCaption"/> event.
		/// </summary>
		/// <param name="e">BeforeDragIntensityAnnotationCaptionEventArgs that contains the event data.</param>
		protected virtual void OnBeforeDragCaption(BeforeDragIntensityAnnotationCaptionEventArgs e)
		{
			ThrowExceptionIfDisposed();

			RaiseEvent(AnnotationElement.EventBeforeDragCaption, e);
		}
		private void xyAnnotationElement_BeforeDragCaption(object sender, ControlElementDragAnnotationCaptionEventArgs e)
		{
			// The caller's Cancel flag seeds the arguments, and a handler's decision is copied
			// back so the element can stop the drag.
			BeforeDragIntensityAnnotationCaptionEventArgs args = new BeforeDragIntensityAnnotationCaptionEventArgs(e.Element.Object as IntensityAnnotation, e.XOffset, e.YOffset, e.Action, e.Cancel);
			OnBeforeDragCaption(args);
			e.Cancel = args.Cancel;
		}

		/// <summary>
		/// Raises the <see cref="AfterDragCaption"/> event.
		/// </summary>
		/// <param name="e">AfterDragIntensityAnnotationCaptionEventArgs that contains the event data.</param>
		protected virtual void OnAfterDragCaption(AfterDragIntensityAnnotationCaptionEventArgs e)
		{
			ThrowExceptionIfDisposed();

			RaiseEvent(AnnotationElement.EventAfterDragCaption, e);
		}
		private void xyAnnotationElement_AfterDragCaption(object sender, ControlElementDragAnnotationCaptionEventArgs e)
		{
			// There is nothing to copy back after the drag, since these arguments carry no cancel
			// flag.
			AfterDragIntensityAnnotationCaptionEventArgs args = new AfterDragIntensityAnnotationCaptionEventArgs(e.Element.Object as IntensityAnnotation, e.XOffset, e.YOffset, e.Action);
			OnAfterDragCaption(args);
		}

		/// <summary>
		/// Occurs before the annotation caption is dragged.
		/// </summary>
		/// <remarks>
		/// If you cancel the event, the annotation caption will not be dragged.
		/// </remarks>
		///<seealso cref="IntensityAnnotation.AfterDragCaption"/>
		[Description("Occurs before the annotation caption is dragged.")]
		[Category("Action")]
		public event BeforeDragIntensityAnnotationCaptionEventHandler BeforeDragCaption
		{
			add
			{
				// Handlers live in the base class's keyed store under the element's event keys,
				// which OnBeforeDragCaption raises.
				AddEventHandler(AnnotationElement.EventBeforeDragCaption, value);
			}
			remove
			{
				RemoveEventHandler(AnnotationElement.EventBeforeDragCaption, value);
			}
		}

		/// <summary>
		/// Occurs after the annotation caption is dragged.
		/// </summary>
		///<seealso cref="IntensityAnnotation.BeforeDragCaption"/>
		[Description("Occurs after the annotation caption is dragged.")]
		[Category("Action")]
		public event AfterDragIntensityAnnotationCaptionEventHandler AfterDragCaption
		{
			add
			{
				AddEventHandler(AnnotationElement.EventAfterDragCaption, value);
			}
			remove
			{
				RemoveEventHandler(AnnotationElement.EventAfterDragCaption, value);
			}
		}
		#endregion
	}
}
