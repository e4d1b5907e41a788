/*
 * Defines the abstract base for annotations placed on complex graphs, where every public property
 * reads or writes an underlying XYAnnotationElement. Axis properties turn public axis objects into
 * their elements on the way in, and turn elements back into axis objects through their Object
 * back-reference on the way out. The constructor subscribes to the element's caption drag events,
 * and Dispose removes those subscriptions. The handlers wrap the element's event data in
 * complex-specific arguments and raise them through the base class's event table. The Reset
 * methods fall back to the owning graph's first axis when the annotation has one.
 */
using System;
using System.ComponentModel;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
	/// <include file='NationalInstruments.UI\NationalInstruments.UI.doc.xml' path='docs/class[@name="ComplexAnnotation"]/*' />
    [Designer("NationalInstruments.UI.Internal.Design.ComplexAnnotationDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
    public abstract class ComplexAnnotation : Annotation
    {
        /// <include file='NationalInstruments.UI\NationalInstruments.UI.doc.xml' path='docs/method[@name="ComplexAnnotation.ComplexAnnotation()"]/*' />
        internal ComplexAnnotation() : this(null, null)
        {
        }

        /// <include file='NationalInstruments.UI\NationalInstruments.UI.doc.xml' path='docs/method[@name="ComplexAnnotation.ComplexAnnotation(ComplexXAxis, ComplexYAxis)"]/*' />
        internal ComplexAnnotation(ComplexXAxis complexXAxis, ComplexYAxis complexYAxis)
        {
            // Assigning through the public properties converts each axis to its element; a null
            // argument clears the element's axis instead of throwing.
            XAxis = complexXAxis;
            YAxis = complexYAxis;
            // Drag events from the element are re-raised as this object's public events; these
            // subscriptions are removed again in Dispose.
            XYAnnotationElement.BeforeDragCaption += new ControlElementDragAnnotationCaptionEventHandler(XYAnnotationElement_BeforeDragCaption);
            XYAnnotationElement.AfterDragCaption += new ControlElementDragAnnotationCaptionEventHandler(XYAnnotationElement_AfterDragCaption);
        }

        #region Internal Properties
        XYAnnotationElement XYAnnotationElement
        {
            get
            {
                // The cast uses as, so any other element type yields null here.
                return Element as XYAnnotationElement;
            }
        }
        #endregion

        #region X Axis
        /// <summary>Gets or sets the x-axis that determines where to draw the annotation.</summary>
        /// <value>The <see cref="T:NationalInstruments.UI.XAxis"/> that determines where to draw the annotation.</value>
        [TypeConverterAttribute(typeof(NationalInstruments.UI.Converters.ComplexAnnotationComplexXAxisConverter))]
        [Description("The x-axis that determines where to draw the annotation.")]
        [Category("Behavior")]
        public ComplexXAxis XAxis
        {
            get
            {
                ThrowExceptionIfDisposed();
                // The element holds the axis element, not the public axis, so an unset axis is
                // reported as null before the back-reference is used.
                if(XYAnnotationElement.XAxis == null)
                {
                    return null;
                }
               
                // The element's Object back-reference gives the public axis; the as cast returns
                // null if that owner is not a ComplexXAxis.
                return XYAnnotationElement.XAxis.Object as ComplexXAxis;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Only the axis's element is stored; an axis whose Element is not a
                // ComplexXAxisElement is stored as null.
                XYAnnotationElement.XAxis = value != null ? value.Element as ComplexXAxisElement : null;
            }
        }
        /// <summary>
        /// Determines whether to Serialize XAxis
        /// <seealso cref="XAxis"/>
        /// </summary> 
        private bool ShouldSerializeXAxis()
        {
            // The designer's serialization choice comes from the element's per-property state for
            // the x-axis key.
            return this.XYAnnotationElement.ShouldSerializeValue(XYAnnotationElement.PropertyXAxis);
        }    

        /// <summary>
        /// Calls ResetValue to set XAxis to its default value.
        /// <seealso cref="XAxis"/>
        /// </summary> 
        private void ResetXAxis()
        {
            // The default is the owning complex graph's first x-axis; for example, a graph with
            // axes A and B resets to A. With no complex owner or an empty axis list, the element's
            // own default is restored instead.
            IComplexGraph graph = Owner as IComplexGraph;
            if(graph != null && graph.XAxes.Count > 0)
            {
                XAxis = graph.XAxes[0];
            }
            else
            {
                this.XYAnnotationElement.ResetValue(XYAnnotationElement.PropertyXAxis);
            }
        }
        #endregion

        #region Y Axis
        /// <summary>Gets or sets the y-axis that determines where to draw the annotation.</summary>
        /// <value>The <see cref="T:NationalInstruments.UI.YAxis"/> that determines where to draw the annotation.</value>
        [Description("The y-axis that determines where to draw the annotation.")]
        [TypeConverterAttribute(typeof(NationalInstruments.UI.Converters.ComplexAnnotationComplexYAxisConverter))]
        [Category("Behavior")]
        public ComplexYAxis YAxis
        {
            get
            {
                ThrowExceptionIfDisposed();
                if(XYAnnotationElement.YAxis == null)
                {
                    return null;
                }
                
                return XYAnnotationElement.YAxis.Object as ComplexYAxis;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Mirrors the x-axis setter: a null value or an axis with another element type
                // leaves the element's y-axis null.
                XYAnnotationElement.YAxis = value != null ? value.Element as ComplexYAxisElement : null;
            }
        }
        /// <summary>
        /// Determines whether to Serialize YAxis
        /// <seealso cref="YAxis"/>
        /// </summary> 
        private bool ShouldSerializeYAxis()
        {
            return this.XYAnnotationElement.ShouldSerializeValue(XYAnnotationElement.PropertyYAxis);
        }

        /// <summary>
        /// Calls ResetValue to set YAxis to its default value.
        /// <seealso cref="YAxis"/>
        /// </summary> 
        private void ResetYAxis()
        {
            // Same fallback as ResetXAxis, using the graph's first y-axis when one exists.
            IComplexGraph graph = Owner as IComplexGraph;
            if(graph != null && graph.YAxes.Count > 0)
            {
                YAxis = graph.YAxes[0];
            }
            else
            {
                this.XYAnnotationElement.ResetValue(XYAnnotationElement.PropertyYAxis);
            }
        }
        #endregion

        /// <summary>Disposes of the <see cref="T:NationalInstruments.UI.Annotation"/> object.</summary>
        /// <param name="disposing">true if called by IDisposable.Dispose; false if called by finalizer.</param>
        protected override void Dispose(bool disposing)
        {
            // Handlers are detached only on explicit disposal; the finalizer path goes straight to
            // the base class.
            if(disposing)
            {
                lock(this)
                {
                    // The lock and IsDisposed check stop a repeated Dispose from detaching again.
                    // Removing a new delegate for the same method and target works because
                    // delegates compare equal by method and target.
                    if(!IsDisposed)
                    {
                        XYAnnotationElement.BeforeDragCaption -= new ControlElementDragAnnotationCaptionEventHandler(XYAnnotationElement_BeforeDragCaption);
                        XYAnnotationElement.AfterDragCaption -= new ControlElementDragAnnotationCaptionEventHandler(XYAnnotationElement_AfterDragCaption);
                    }
                }
            }
            // The base class is called on both the dispose and finalize paths.
            base.Dispose(disposing);
        }
        
        /// <include file='NationalInstruments.UI\NationalInstruments.UI.doc.xml' path='docs/method[@name="ComplexAnnotation.SetCaptionPosition(ComplexDouble)"]/*' />
        public void SetCaptionPosition(ComplexDouble position)
        {
            ThrowExceptionIfDisposed();

            // Both parts are validated before anything is written, so a bad imaginary part never
            // leaves the real part half applied.
            if(MathInternal.IsSpecialValue(position.Real) || MathInternal.IsSpecialValue(position.Imaginary))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("position");
            }

            // The real part becomes the x coordinate and the imaginary part becomes the y
            // coordinate.
            XYAnnotationElement.SetCaptionPosition(position.Real, position.Imaginary);
        }        

        #region Events        

        /// <summary>
        /// Occurs before Caption is dragged.
        /// </summary>
        [Category("Action")]
        [Description("Occurs before Caption is dragged.")]
        public event BeforeDragComplexAnnotationCaptionEventHandler BeforeDragCaption
        {
            // Handlers are kept in the base event table under the element's key;
            // OnBeforeDragCaption raises them with the same key.
            add { AddEventHandler(AnnotationElement.EventBeforeDragCaption, value); }
            remove { RemoveEventHandler(AnnotationElement.EventBeforeDragCaption, value); }
        }

        /// <summary>
        /// Provides a way to specify code that runs before Caption is dragged.
        /// </summary>
        /// <param name="e">A BeforeDragComplexAnnotationCaptionEventArgs containing event data.</param>
        protected virtual void OnBeforeDragCaption(BeforeDragComplexAnnotationCaptionEventArgs e)
        {
            ThrowExceptionIfDisposed();
            RaiseEvent(AnnotationElement.EventBeforeDragCaption, e);
        }

        private void XYAnnotationElement_BeforeDragCaption(object sender, ControlElementDragAnnotationCaptionEventArgs e)
        {
            // The public annotation comes from the element's back-reference. The incoming Cancel
            // is copied so that a cancel set earlier is still seen by subscribers.
            BeforeDragComplexAnnotationCaptionEventArgs args = new BeforeDragComplexAnnotationCaptionEventArgs(
                e.Element.Object as ComplexAnnotation,
                e.XOffset,
                e.YOffset,
                e.Action,
                e.Cancel);

            OnBeforeDragCaption(args);
            // Copying Cancel back lets a subscriber's decision stop the drag in the element.
            e.Cancel = args.Cancel;
        }

        /// <summary>
        /// Occurs after Caption is dragged.
        /// </summary>
        [Category("Action")]
        [Description("Occurs after Caption is dragged.")]
        public event AfterDragComplexAnnotationCaptionEventHandler AfterDragCaption
        {
            add { AddEventHandler(AnnotationElement.EventAfterDragCaption, value); }
            remove { RemoveEventHandler(AnnotationElement.EventAfterDragCaption, value); }
        }

        /// <summary>
        /// Provides a way to specify code that runs after Caption is dragged.
        /// </summary>
        /// <param name="e">A AfterDragComplexAnnotationCaptionEventArgs containing event data.</param>
        protected virtual void OnAfterDragCaption(AfterDragComplexAnnotationCaptionEventArgs e)
        {
            ThrowExceptionIfDisposed();
            RaiseEvent(AnnotationElement.EventAfterDragCaption, e);
        }

        private void XYAnnotationElement_AfterDragCaption(object sender, ControlElementDragAnnotationCaptionEventArgs e)
        {
            // These arguments carry no Cancel value, and nothing is copied back after raising, so
            // subscribers to this event cannot stop the drag.
            AfterDragComplexAnnotationCaptionEventArgs args = new AfterDragComplexAnnotationCaptionEventArgs(
                e.Element.Object as ComplexAnnotation,
                e.XOffset,
                e.YOffset,
                e.Action);

            OnAfterDragCaption(args);
        }
        #endregion
    }
}
