/*
 * Lets a designer add only point and range annotations to an XY graph's annotation collection, and
 * gives each new one a ready-to-see placement. CreateInstance binds a new annotation to the
 * graph's first X and Y axes. InitializeAnnotationData then places it at fixed fractions of those
 * axes' ranges, sets its caption arrow offsets and, for an unsited annotation, a caption text.
 * CreateCollectionForm wraps each new form in an adapter. The adapter merges the form's Add and
 * drop-down buttons into one wide button whose mouse-up opens the type drop-down.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using System.Windows.Forms;
using NationalInstruments.Internal;
using NationalInstruments.Internal.Design;
using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Represents the XYAnnotation Collection Editor.
    /// </summary>
    internal class XYAnnotationCollectionEditor : CollectionEditorBase
    {
        /// <summary>
        /// The only types offered by the Add drop-down; CreateNewItemTypes hands back this same
        /// array every time.
        /// </summary>
        private static readonly Type[] SupportedAnnotationTypes = new[] { typeof(NationalInstruments.UI.XYPointAnnotation), typeof(NationalInstruments.UI.XYRangeAnnotation) };

        /// <summary>
        /// Initializes a new instance of the <see cref="XYAnnotationCollectionEditor"/> class.
        /// </summary>
        /// <param name="type">The type of collection.</param>
        public XYAnnotationCollectionEditor(Type type) : base(type)
		{		
            // No form exists yet; CreateCollectionForm sets the adapter for each form it builds.
            _adapter = null;
		}

        /// <summary>
        /// Creates a new array containing supported new item types.
        /// </summary>
        /// <returns>The new item types.</returns>
        protected override Type[] CreateNewItemTypes()
        {
            return SupportedAnnotationTypes;
        }

        /// <summary>
        /// Creates a new instance of the specified item type.
        /// </summary>
        /// <param name="itemType">The new item type.</param>
        /// <returns>The new object.</returns>
        protected override object CreateInstance(Type itemType)
        {
            // The base creates the object; everything below only adjusts it, and non-annotation
            // items are returned untouched.
            object item = base.CreateInstance(itemType);

            XYAnnotation annotation = item as XYAnnotation;

            if (annotation != null)
            {
                // Without an IXYGraph reached from Instance, the annotation keeps the axes and
                // data it was constructed with.
                IXYGraph xyGraph = DesignUtility.GetInstanceOfType(Instance, typeof(IXYGraph)) as IXYGraph;

                if (xyGraph != null)
                {
                    if (xyGraph.XAxes.Count > 0)
                    {
                        // Setting through the PropertyDescriptor rather than the property itself
                        // routes the change through the component model, so the designer sees it.
                        PropertyDescriptor xAxisProperty = TypeDescriptor.GetProperties(annotation)[PropertyNameXAxis];

                        if (xAxisProperty != null)
                        {
                            xAxisProperty.SetValue(annotation, xyGraph.XAxes[0]);
                        }
                    }

                    if (xyGraph.YAxes.Count > 0)
                    {
                        PropertyDescriptor yAxisProperty = TypeDescriptor.GetProperties(annotation)[PropertyNameYAxis];

                        if (yAxisProperty != null)
                        {
                            yAxisProperty.SetValue(annotation, xyGraph.YAxes[0]);
                        }
                    }

                    // Must run after the axis assignments above, because the initial positions and
                    // ranges are computed from the assigned axes' Range values.
                    InitializeAnnotationData(annotation);
                }
            }
                        
            return item;
        }

        /// <summary>
        /// Works by annotation kind: a point annotation gets an X/Y position, a range annotation
        /// gets X/Y ranges, and each gets new caption arrow tail offsets. Each property is set only
        /// if the descriptor collection has it by that name.
        /// </summary>
        private void InitializeAnnotationData(XYAnnotation annotation)
        {
            PropertyDescriptorCollection annotationProperties = TypeDescriptor.GetProperties(annotation);

            PropertyDescriptor property = null;

            XYPointAnnotation pointAnnotation = annotation as XYPointAnnotation;

            if (pointAnnotation != null)
            {
                property = annotationProperties[PropertyNameXPosition];
                if (property != null)
                {
                    property.SetValue(
                        pointAnnotation,
                        GetInitialXPosition(pointAnnotation.XAxis.Range));
                }

                property = annotationProperties[PropertyNameYPosition];
                if (property != null)
                {
                    property.SetValue(
                        pointAnnotation,
                        GetInitialYPosition(pointAnnotation.YAxis.Range));
                }

                property = annotationProperties[PropertyNameCaptionAlignment];
                // The current alignment is read so that its Alignment value is kept while only the
                // two tail offsets are replaced.
                AnnotationCaptionAlignment originalAlignment = pointAnnotation.CaptionAlignment;
                if (property != null)
                {
                    property.SetValue(
                        pointAnnotation,
                        new AnnotationCaptionAlignment(originalAlignment.Alignment, DefaultPointArrowTailXOffset, DefaultPointArrowTailYOffset));
                }
            }
            else if (annotation is XYRangeAnnotation)
            {
                XYRangeAnnotation rangeAnnotation = ((XYRangeAnnotation)annotation);
                property = annotationProperties[PropertyNameXRange];
                if (property != null)
                {
                    property.SetValue(
                        rangeAnnotation,
                        GetInitialXRange(rangeAnnotation.XAxis.Range));
                }

                property = annotationProperties[PropertyNameYRange];
                if (property != null)
                {
                    property.SetValue(
                        rangeAnnotation,
                        GetInitialYRange(rangeAnnotation.YAxis.Range));
                }

                property = annotationProperties[PropertyNameCaptionAlignment];
                AnnotationCaptionAlignment originalAlignment = rangeAnnotation.CaptionAlignment;
                if (property != null)
                {
                    property.SetValue(
                        rangeAnnotation,
                        new AnnotationCaptionAlignment(originalAlignment.Alignment, DefaultRangeArrowTailXOffset, DefaultRangeArrowTailYOffset));
                }
            }

            // A caption is filled in only for an annotation not yet sited; the text is whatever
            // the Caption property's converter makes of the annotation itself in the editor's
            // context.
            if (annotation.Site == null)
            {		   
                property = annotationProperties[PropertyNameCaption];

                if (property != null)
                {
                    property.SetValue(
                        annotation,
                        property.Converter.ConvertToInvariantString(Context, annotation));
                }
            }
        }

        /// <summary>
        /// Places the point a tenth of the way along the axis: for a range 0 to 10 this gives 1; a
        /// reversed range 10 to 0 gives 9.
        /// </summary>
        private static double GetInitialXPosition(UI.Range range)
        {
            return range.Minimum + ((range.Maximum - range.Minimum) * PointXFactor);
        }

        /// <summary>
        /// Same formula with factor 0.9, so the point sits near the top of the Y axis: range 0 to
        /// 10 gives 9.
        /// </summary>
        private static double GetInitialYPosition(UI.Range range)
        {
            return range.Minimum + ((range.Maximum - range.Minimum) * PointYFactor);
        }

        /// <summary>
        /// Covers 5% to 45% of the span measured from Minimum: for X range 0 to 10 the result is
        /// 0.5 to 4.5.
        /// </summary>
        private static UI.Range GetInitialXRange(UI.Range range)
        {
            double difference = range.Maximum - range.Minimum;
            double minimum = range.Minimum + (difference * RangeMinimumXFactor);
            double maximum = range.Minimum + (difference * RangeMaximumXFactor);

            return new UI.Range(minimum, maximum);
        }

        /// <summary>
        /// Same fractions as the X range, so on Y range 20 to 40 the result is 21 to 29.
        /// </summary>
        private static UI.Range GetInitialYRange(UI.Range range)
        {
            double difference = range.Maximum - range.Minimum;
            double minimum = range.Minimum + (difference * RangeMinimumYFactor);
            double maximum = range.Minimum + (difference * RangeMaximumYFactor);

            return new UI.Range(minimum, maximum);
        }
        		
		private const double PointXFactor = .1;
		private const double PointYFactor = .9;
		private const float DefaultPointArrowTailXOffset = 0.0f;
		/// <summary>
		/// Point captions are offset 25 in Y with no X offset.
		/// </summary>
		private const float DefaultPointArrowTailYOffset = 25.0f;

		private const double RangeMinimumXFactor = 0.05;
		private const double RangeMinimumYFactor = 0.05;
		private const double RangeMaximumXFactor = 0.45;
		private const double RangeMaximumYFactor = 0.45;
		private const float DefaultRangeArrowTailXOffset = 0.0f;
		/// <summary>
		/// Range captions use the opposite Y direction, an offset of -45.
		/// </summary>
		private const float DefaultRangeArrowTailYOffset = 45.0f * -1.0f;
        
        private const string PropertyNameXAxis = "XAxis";
        private const string PropertyNameYAxis = "YAxis";
        private const string PropertyNameXPosition = "XPosition";
        private const string PropertyNameYPosition = "YPosition";
        private const string PropertyNameXRange = "XRange";
        private const string PropertyNameYRange = "YRange";
        private const string PropertyNameCaption = "Caption";
        private const string PropertyNameCaptionAlignment = "CaptionAlignment";

        /// <summary>
        /// Creates the collection form.
        /// </summary>
        /// <returns>The collection form.</returns>
        protected override CollectionEditor.CollectionForm CreateCollectionForm()
        {
            CollectionEditor.CollectionForm form = base.CreateCollectionForm();
            // The adapter must be built after the base has created the form's buttons, since it
            // looks them up by name at construction.
            _adapter = new XYAnnotationCollectionFormAdapter(form);
            return form;
        }

        /// <summary>
        /// Replaced each time a collection form is created, so it refers to the adapter of the
        /// latest form.
        /// </summary>
        private XYAnnotationCollectionFormAdapter _adapter;
        private class XYAnnotationCollectionFormAdapter
        {
            /// <summary>
            /// If either button is not found, the form is left exactly as the base built it and no
            /// subclassing happens.
            /// </summary>
            public XYAnnotationCollectionFormAdapter(Form form)
            {
                _form = form;
                _addButton = FindCollectionFormButton(ButtonNameAdd);
                _addDownButton = FindCollectionFormButton(ButtonNameAddDown);
                if (_addButton != null && _addDownButton != null)
                {
                    _addButton.HandleCreated += OnAddButtonHandleCreated;
                    // The Add button takes over the drop-down button's width and the drop-down
                    // button shrinks to zero width, leaving one button with an arrow image at its
                    // right edge.
                    _addButton.Width += _addDownButton.Width;
                    _addDownButton.Width = 0;
                    _addButton.ImageAlign = ContentAlignment.MiddleRight;
                    _addButton.Image = UIDesignConfig.Resources.Arrow;
                }
            }

            /// <summary>
            /// Subclassing waits for HandleCreated because Handle is only a valid native window
            /// handle once the button has been created on screen.
            /// </summary>
            private void OnAddButtonHandleCreated(object sender, EventArgs e)
            {
                _subclassWindow = new AddButtonSubclassWindow(this);
                _subclassWindow.AssignHandle(_addButton.Handle);
            }

            /// <summary>
            /// Clicking the hidden drop-down button programmatically opens the same new-item menu
            /// that the drop-down would show.
            /// </summary>
            private void HandleAddButtonClick()
            {
                if (_addDownButton != null)
                {
                    _addDownButton.PerformClick();
                }
            }

            /// <summary>
            /// Only the form's direct child controls are searched, and the first Button whose Name
            /// matches wins; null means no match.
            /// </summary>
            private Button FindCollectionFormButton(string buttonName)
            {
                Button button = null;
                foreach (Control control in _form.Controls)
                {
                    Button currentButton = control as Button;
                    if (currentButton != null && currentButton.Name == buttonName)
                    {
                        button = currentButton;
                        break;
                    }
                }
                return button;
            }

            private Form _form;
            private Button _addButton;
            private Button _addDownButton;
            private AddButtonSubclassWindow _subclassWindow;
            private const string ButtonNameAdd = "addButton";
            private const string ButtonNameAddDown = "addDownButton";

            private class AddButtonSubclassWindow : NativeWindow
            {
                public AddButtonSubclassWindow(XYAnnotationCollectionFormAdapter adapter)
                {
                    _adapter = adapter;
                }

                /// <summary>
                /// Every message except left-button-up goes to the normal button procedure, so
                /// painting, hovering and pressing still behave as usual.
                /// </summary>
                protected override void WndProc(ref Message m)
                {
                    int msg = m.Msg;
                    if (msg == WM_LBUTTONUP)
                    {
                        // The mouse-up is not passed on to the base procedure, so the Add button's
                        // own click handling never receives it; the release opens the type
                        // drop-down instead.
                        HandleLButtonUp(ref m);
                    }
                    else
                    {
                        base.WndProc(ref m);
                    }
                }

                private void HandleLButtonUp(ref Message m)
                {
                    _adapter.HandleAddButtonClick();
                }
                private XYAnnotationCollectionFormAdapter _adapter;
                /// <summary>
                /// Standard Win32 message number for releasing the left mouse button.
                /// </summary>
                private const int WM_LBUTTONUP = 0x0202;
            }
        }
    }
}
