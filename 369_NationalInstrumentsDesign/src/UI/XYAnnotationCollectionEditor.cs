/*
 * Collection editor for XY graph annotations that offers point and range annotations. Each new
 * annotation is pointed at the graph's first X and Y axes. It is then given a starting position or
 * range as fractions of those axes' ranges, with an arrow tail offset, and a caption when it has
 * no site. The editor also reworks the collection form. It widens the Add button over the
 * neighbouring Add drop-down button, and it subclasses the Add button's window so a left-button
 * release clicks the collapsed drop-down button instead.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    internal class XYAnnotationCollectionEditor : CollectionEditorBase
    {
        const string PropertyNameXAxis = "XAxis";
        const string PropertyNameYAxis = "YAxis";
        const string PropertyNameXPosition = "XPosition";
        const string PropertyNameYPosition = "YPosition";
        const string PropertyNameXRange = "XRange";
        const string PropertyNameYRange = "YRange";
        const string PropertyNameCaption = "Caption";
        const string PropertyNameCaptionAlignment = "CaptionAlignment";

        const double PointXFactor = 0.1;
        const double PointYFactor = 0.9;
        const float DefaultPointArrowTailXOffset = 0f;
        const float DefaultPointArrowTailYOffset = 25f;

        const double RangeMinimumXFactor = 0.05;
        const double RangeMinimumYFactor = 0.05;
        const double RangeMaximumXFactor = 0.45;
        const double RangeMaximumYFactor = 0.45;
        const float DefaultRangeArrowTailXOffset = 0f;
        const float DefaultRangeArrowTailYOffset = -45f;

        /// <summary>
        /// With more than one new-item type, the collection form shows the Add drop-down button
        /// that the adapter below relies on.
        /// </summary>
        static readonly Type[] SupportedAnnotationTypes = new Type[]
            {
                typeof(XYPointAnnotation),
                typeof(XYRangeAnnotation)
            };

        /// <summary>
        /// Set whenever a collection form is created, and it holds the subclass window for that
        /// form's Add button.
        /// </summary>
        XYAnnotationCollectionFormAdapter _adapter;

        public XYAnnotationCollectionEditor(Type type) : base(type)
        {
            _adapter = null;
        }

        protected override Type[] CreateNewItemTypes()
        {
            return SupportedAnnotationTypes;
        }

        protected override object CreateInstance(Type itemType)
        {
            object instance = base.CreateInstance(itemType);
            XYAnnotation annotation = instance as XYAnnotation;
            if (annotation != null)
            {
                // When no graph can be found from Instance, the annotation keeps its defaults and
                // no data initialization runs.
                IXYGraph graph = DesignUtility.GetInstanceOfType(Instance, typeof(IXYGraph)) as IXYGraph;
                if (graph != null)
                {
                    if (graph.XAxes.Count > 0)
                    {
                        PropertyDescriptor propertyXAxis =
                            TypeDescriptor.GetProperties(annotation)[PropertyNameXAxis];
                        if (propertyXAxis != null)
                        {
                            propertyXAxis.SetValue(annotation, graph.XAxes[0]);
                        }
                    }
                    if (graph.YAxes.Count > 0)
                    {
                        PropertyDescriptor propertyYAxis =
                            TypeDescriptor.GetProperties(annotation)[PropertyNameYAxis];
                        if (propertyYAxis != null)
                        {
                            propertyYAxis.SetValue(annotation, graph.YAxes[0]);
                        }
                    }
                    // Runs after the axes are assigned, since it reads XAxis.Range and
                    // YAxis.Range.
                    InitializeAnnotationData(annotation);
                }
            }
            return instance;
        }

        void InitializeAnnotationData(XYAnnotation annotation)
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(annotation);
            PropertyDescriptor property = null;
            if (annotation is XYPointAnnotation)
            {
                XYPointAnnotation pointAnnotation = (XYPointAnnotation)annotation;
                // Example: with X and Y ranges of 0 to 10, a point annotation starts at X 1 and Y
                // 9.
                property = properties[PropertyNameXPosition];
                if (property != null)
                {
                    property.SetValue(
                        pointAnnotation,
                        GetInitialXPosition(pointAnnotation.XAxis.Range));
                }
                property = properties[PropertyNameYPosition];
                if (property != null)
                {
                    property.SetValue(
                        pointAnnotation,
                        GetInitialYPosition(pointAnnotation.YAxis.Range));
                }
                property = properties[PropertyNameCaptionAlignment];
                // The current alignment is kept and only the arrow tail offsets are replaced: (0,
                // 25) for points and (0, -45) for ranges.
                AnnotationCaptionAlignment alignment = pointAnnotation.CaptionAlignment;
                if (property != null)
                {
                    property.SetValue(
                        pointAnnotation, 
                        new AnnotationCaptionAlignment(
                            alignment.Alignment, 
                            DefaultPointArrowTailXOffset, 
                            DefaultPointArrowTailYOffset));
                }
            }
            else if (annotation is XYRangeAnnotation)
            {
                XYRangeAnnotation rangeAnnotation = (XYRangeAnnotation)annotation;
                // Example: with axes from 0 to 10, a range annotation starts at 0.5 to 4.5 on both
                // axes.
                property = properties[PropertyNameXRange];
                if (property != null)
                {
                    property.SetValue(
                        rangeAnnotation,
                        GetInitialXRange(rangeAnnotation.XAxis.Range));
                }
                property = properties[PropertyNameYRange];
                if (property != null)
                {
                    property.SetValue(
                        rangeAnnotation,
                        GetInitialYRange(rangeAnnotation.YAxis.Range));
                }
                property = properties[PropertyNameCaptionAlignment];
                AnnotationCaptionAlignment alignment = rangeAnnotation.CaptionAlignment;
                if (property != null)
                {
                    property.SetValue(
                        rangeAnnotation, 
                        new AnnotationCaptionAlignment(
                            alignment.Alignment, 
                            DefaultRangeArrowTailXOffset, 
                            DefaultRangeArrowTailYOffset));  
                }
            }

            // Only an annotation without a site gets a caption, taken from the caption converter's
            // invariant string for the annotation.
            if (annotation.Site == null)
            {
                property = properties[PropertyNameCaption];
                if (property != null)
                {
                    property.SetValue(annotation, property.Converter.ConvertToInvariantString(Context, annotation));
                }
            }
        }

        double GetInitialXPosition(Range range)
        {
            // Linear interpolation along the range. For example, Minimum 20 and Maximum 70 give 20
            // + 50 × 0.1 = 25.
            return range.Minimum + (range.Maximum - range.Minimum) * PointXFactor;
        }

        double GetInitialYPosition(Range range)
        {
            return range.Minimum + (range.Maximum - range.Minimum) * PointYFactor;
        }

        Range GetInitialXRange(Range range)
        {
            double span = range.Maximum - range.Minimum;
            double minimum = range.Minimum + span * RangeMinimumXFactor;
            double maximum = range.Minimum + span * RangeMaximumXFactor;
            return new Range(minimum, maximum);
        }

        Range GetInitialYRange(Range range)
        {
            double span = range.Maximum - range.Minimum;
            double minimum = range.Minimum + span * RangeMinimumYFactor;
            double maximum = range.Minimum + span * RangeMaximumYFactor;
            return new Range(minimum, maximum);
        }

        /// <summary>
        /// The base form is built first so its buttons exist when the adapter looks them up.
        /// </summary>
        protected override CollectionForm CreateCollectionForm()
        {
            CollectionForm form = base.CreateCollectionForm();
            _adapter = new XYAnnotationCollectionFormAdapter(form);
            return form;
        }

        class XYAnnotationCollectionFormAdapter
        {
            const string ButtonNameAdd = "addButton";
            const string ButtonNameAddDown = "addDownButton";

            Form _form;
            Button _addButton;
            Button _addDownButton;
            AddButtonSubclassWindow _subclassWindow;

            public XYAnnotationCollectionFormAdapter(Form form)
            {
                _form = form;

                // Searches only the form's direct child controls, matching by control Name.
                _addButton = FindCollectionFormButton(ButtonNameAdd);
                _addDownButton = FindCollectionFormButton(ButtonNameAddDown);

                // The form is changed only when both buttons are found.
                if (_addButton != null && _addDownButton != null)
                {
                    // Subscribes before the handle exists, so subclassing happens as soon as the
                    // native button window is created.
                    _addButton.HandleCreated += OnAddButtonHandleCreated;

                    // The Add button takes over the drop-down button's width. For example, 75 plus
                    // 20 gives 95. The drop-down button shrinks to zero width, and an arrow image
                    // is placed at the Add button's right edge.
                    _addButton.Width += _addDownButton.Width;
                    _addDownButton.Width = 0;
                    _addButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
                    _addButton.Image = Config.Resources.Arrow;
                }
            }

            void OnAddButtonHandleCreated(object sender, EventArgs e)
            {
                _subclassWindow = new AddButtonSubclassWindow(this);
                // After AssignHandle, the button's window messages pass through
                // AddButtonSubclassWindow.WndProc.
                _subclassWindow.AssignHandle(_addButton.Handle);
            }

            private void HandleAddButtonClick()
            {
                if (_addDownButton != null)
                {
                    // Raises the collapsed drop-down button's Click, so its handler runs as if
                    // that button had been clicked.
                    _addDownButton.PerformClick();
                }
            }

            private Button FindCollectionFormButton(string buttonName)
            {
                Button addButton = null;
                foreach (Control control in _form.Controls)
                {
                    if (control is Button)
                    {
                        Button button = (Button)control;
                        if (button.Name == buttonName)
                        {
                            addButton = button;
                            break;
                        }
                    }
                }
                return addButton;
            }

            class AddButtonSubclassWindow : NativeWindow
            {
                /// <summary>
                /// Standard Win32 message sent when the left mouse button is released.
                /// </summary>
                const int WM_LBUTTONUP = 0x0202;
                XYAnnotationCollectionFormAdapter _adapter;

                public AddButtonSubclassWindow(XYAnnotationCollectionFormAdapter adapter)
                {
                    _adapter = adapter;
                }

                protected override void WndProc(ref Message m)
                {
                    switch (m.Msg)
                    {
                        // Left-button releases are not passed to the base WndProc, so the Add
                        // button's own click handling is not reached. They go to the drop-down
                        // button instead. All other messages are handled normally.
                        case WM_LBUTTONUP:
                            HandleLButtonUp(ref m);
                            break;
                        default:
                            base.WndProc(ref m);
                            break;
                    }
                }

                private void HandleLButtonUp(ref Message m)
                {
                    _adapter.HandleAddButtonClick();
                }
            }
        }
    }
}
