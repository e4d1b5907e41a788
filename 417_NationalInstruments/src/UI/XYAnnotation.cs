/*
 * Gives an annotation its public x-axis, y-axis and caption-drag API on top of an
 * XYAnnotationElement, passing axes in as their elements and mapping them back out through each
 * element's Object. Every public accessor first checks for disposal. The constructor assigns both
 * axes through the public setters, so Element must already be an XYAnnotationElement when its body
 * runs. It then subscribes to the element's caption drag events, and Dispose removes those
 * handlers. Drag notifications are rewrapped as public event args and go through the overridable
 * On methods; for a before-drag, the handlers' Cancel choice is written back to the element's
 * args.
 */
#region Using directives

using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;

using NationalInstruments.UI;
using NationalInstruments.UI.Internal;
using NationalInstruments.Restricted;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;

#endregion

namespace NationalInstruments.UI
{
	/// <include file='XmlDoc/XYAnnotation.xml' path='XmlDoc/Class[@name="XYAnnotation"]/doc/*'/>
	#region Public API
	[Designer("NationalInstruments.UI.Internal.Design.XYAnnotationDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
	[DebuggerDisplay("\\{Caption={Caption}}")]
	#endregion
    public abstract class XYAnnotation : Annotation
    {
		#region Construction/Destruction
		/// <summary>
		/// Creates an annotation.
		/// </summary>
		internal XYAnnotation() : this(null, null)
		{}

		/// <summary>
		/// Creates an annotation and can set the axes of the annotation.
		/// </summary>
		internal XYAnnotation(XAxis xAxis, YAxis yAxis)
		{
			// Going through the setters means a null axis clears the element's axis, and a
			// non-null axis stores that axis's element rather than the axis itself.
			XAxis = xAxis;
			YAxis = yAxis;
			// These subscriptions last until Dispose removes them.
			XYAnnotationElement.BeforeDragCaption += new ControlElementDragAnnotationCaptionEventHandler(OnElementBeforeDrag);
			XYAnnotationElement.AfterDragCaption += new ControlElementDragAnnotationCaptionEventHandler(OnElementAfterDrag);			
		}
		
		#endregion
		
		#region Implementation
		
		/// <summary>
		/// Every member below relies on Element being an XYAnnotationElement, because the as cast
		/// gives null for any other element type.
		/// </summary>
		private XYAnnotationElement XYAnnotationElement
		{
			get
			{
				return this.Element as XYAnnotationElement;
			}
		}
 
		#endregion

		#region Public API

		/// <include file='XmlDoc/XYAnnotation.xml' path='XmlDoc/Property[@name="XAxis"]/doc/*'/>
		#region Public API
		[Category(PropertyCategories.Behavior)]
		[Description("The x-axis that determines where to draw the annotation.")]
		[TypeConverter(typeof(NationalInstruments.UI.Converters.XYAnnotationXAxisConverter))]
		#endregion
		public XAxis XAxis
		{
			get
			{
				ThrowExceptionIfDisposed();
				
				// The element holds only the internal axis element, so the public axis is
				// recovered through its Object back-reference. The result is null when no axis is
				// set or when Object is not an XAxis.
				if (this.XYAnnotationElement.XAxis == null)
					return null;

				return this.XYAnnotationElement.XAxis.Object as XAxis;
			}
			set		
			{ 
				ThrowExceptionIfDisposed();

				// When value's element is not an XAxisElement, the as cast yields null and the
				// element's axis is cleared.
				this.XYAnnotationElement.XAxis = value != null ? value.Element as XAxisElement : null;
			}
		}
		#region Private Impelementation
		/// <summary>
		/// The designer's serialization finds ShouldSerialize and Reset methods for XAxis by name
		/// and calls them. This one leaves the decision to the element's record for the property.
		/// </summary>
		private bool ShouldSerializeXAxis()
		{
			return XYAnnotationElement.ShouldSerializeValue(XYAnnotationElement.PropertyXAxis);
		}
		/// <summary>
		/// When the owner is an XY graph with at least one x-axis, the first one is chosen: with
		/// axes [a, b], the reset picks a. Otherwise the element's default is restored.
		/// </summary>
		private void ResetXAxis()
		{
			IXYGraph graph = Owner as IXYGraph;
			if (graph != null && graph.XAxes.Count > 0)
				this.XAxis = graph.XAxes[0];
			else
				XYAnnotationElement.ResetValue(XYAnnotationElement.PropertyXAxis);
		}
		#endregion

		/// <include file='XmlDoc/XYAnnotation.xml' path='XmlDoc/Property[@name="YAxis"]/doc/*'/>
		#region Public API
		[Category(PropertyCategories.Behavior)]
		[Description("The y-axis that determines where to draw the annotation.")]
		[TypeConverter(typeof(NationalInstruments.UI.Converters.XYAnnotationYAxisConverter))]
		#endregion
		public YAxis YAxis
		{
			get
			{
				ThrowExceptionIfDisposed();
				
				if (this.XYAnnotationElement.YAxis == null)
					return null;

				return this.XYAnnotationElement.YAxis.Object as YAxis;
			}
			set		
			{ 
				ThrowExceptionIfDisposed();

				this.XYAnnotationElement.YAxis = value != null ? value.Element as YAxisElement : null;
			}
		}

		#region Private Impelementation
		private bool ShouldSerializeYAxis()
		{
			return XYAnnotationElement.ShouldSerializeValue(XYAnnotationElement.PropertyYAxis);

		}
		/// <summary>
		/// Same rule as for the x-axis: the owning graph's first y-axis if there is one, otherwise
		/// the element's default value.
		/// </summary>
		private void ResetYAxis()
		{
			IXYGraph graph = Owner as IXYGraph;
			if (graph != null && graph.YAxes.Count > 0)
				this.YAxis = graph.YAxes[0];
			else
				XYAnnotationElement.ResetValue(XYAnnotationElement.PropertyYAxis);
		}
		#endregion

		/// <include file='XmlDoc/XYAnnotation.xml' path='XmlDoc/Method[@name="Dispose(Boolean)"]/doc/*'/>
		protected override void Dispose(bool disposing)
		{			
			if (disposing)
			{
				// The handlers are removed only while the annotation is still undisposed.
				// base.Dispose runs after that step, so the element can still be reached while it
				// happens.
				lock(this)
				{
					if (!IsDisposed)
					{
						// A new delegate with the same target and method matches the one added in
						// the constructor, because delegate equality compares target and method,
						// so this removes that subscription.
						XYAnnotationElement.BeforeDragCaption -= new ControlElementDragAnnotationCaptionEventHandler(OnElementBeforeDrag);
						XYAnnotationElement.AfterDragCaption -= new ControlElementDragAnnotationCaptionEventHandler(OnElementAfterDrag);
					}
				}
			}			
			base.Dispose (disposing);
		}

		/// <include file='XmlDoc/XYAnnotation.xml' path='XmlDoc/Method[@name="SetCaptionPosition(Double,Double)"]/doc/*'/>
		public void SetCaptionPosition(double x, double y)
		{
			ThrowExceptionIfDisposed();

			// Both coordinates must be finite; NaN, negative infinity and positive infinity each
			// throw, naming the offending parameter.
			if (Double.IsNaN(x) || Double.IsNegativeInfinity(x) || Double.IsPositiveInfinity(x))
				throw ExceptionBuilder.ArgumentOutOfRangeNaNOrInfinity("x");
			if (Double.IsNaN(y) || Double.IsNegativeInfinity(y) || Double.IsPositiveInfinity(y))
				throw ExceptionBuilder.ArgumentOutOfRangeNaNOrInfinity("y");

			XYAnnotationElement.SetCaptionPosition(x, y);
		}

		#region OnBeforeDragCaption/OnAfterDragCaption
		
		/// <include file='XmlDoc/XYAnnotation.xml' path='XmlDoc/Event[@name="BeforeDragCaption"]/doc/*'/>
		#region Public API
		[Category(EventCategories.Action)]
		[Description("Occurs before the annotation caption is dragged.")]
		#endregion
		public event BeforeDragXYAnnotationCaptionEventHandler BeforeDragCaption
		{
			add 
			{ 
				// Handlers are stored under the element's event key, and OnBeforeDragCaption
				// raises with that same key, so add, remove and raise have to stay on one key.
				AddEventHandler(AnnotationElement.EventBeforeDragCaption, value); 
			}
			remove 
			{ 
				RemoveEventHandler(AnnotationElement.EventBeforeDragCaption, value); 
			}
		}

		/// <include file='XmlDoc/XYAnnotation.xml' path='XmlDoc/Method[@name="OnBeforeDragCaption(BeforeDragXYAnnotationCaptionEventArgs)"]/doc/*'/>
		protected virtual void OnBeforeDragCaption(BeforeDragXYAnnotationCaptionEventArgs e)
		{
			ThrowExceptionIfDisposed();

			RaiseEvent(AnnotationElement.EventBeforeDragCaption, e);
		}
		/// <summary>
		/// Turns the element's drag notification into public args whose annotation is resolved
		/// through the element's Object.
		/// </summary>
		private void OnElementBeforeDrag(object s, ControlElementDragAnnotationCaptionEventArgs e)
		{
			BeforeDragXYAnnotationCaptionEventArgs args = 
				new BeforeDragXYAnnotationCaptionEventArgs(e.Element.Object as XYAnnotation, e.XOffset, e.YOffset, e.Action, e.Cancel);

			OnBeforeDragCaption(args);
			// Copying Cancel back is what lets a public handler that sets Cancel to true stop the
			// drag inside the element; without this line the choice would be lost.
			e.Cancel = args.Cancel;
		}

		/// <include file='XmlDoc/XYAnnotation.xml' path='XmlDoc/Event[@name="AfterDragCaption"]/doc/*'/>
		#region Public API
		[Category(EventCategories.Action)]
		[Description("Occurs after the annotation caption is dragged.")]
		#endregion
		public event AfterDragXYAnnotationCaptionEventHandler AfterDragCaption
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
		/// <include file='XmlDoc/XYAnnotation.xml' path='XmlDoc/Method[@name="OnAfterDragCaption(AfterDragXYAnnotationCaptionEventArgs)"]/doc/*'/>
		protected virtual void OnAfterDragCaption(AfterDragXYAnnotationCaptionEventArgs e)
		{
			ThrowExceptionIfDisposed();

			RaiseEvent(AnnotationElement.EventAfterDragCaption, e);
		}
		/// <summary>
		/// After-drag args carry no Cancel, so nothing is copied back here.
		/// </summary>
		private void OnElementAfterDrag(object s, ControlElementDragAnnotationCaptionEventArgs e)
		{
			AfterDragXYAnnotationCaptionEventArgs args = 
				new AfterDragXYAnnotationCaptionEventArgs(e.Element.Object as XYAnnotation, e.XOffset, e.YOffset, e.Action);

			OnAfterDragCaption(args);
		}
		#endregion
		#endregion
    }
}
