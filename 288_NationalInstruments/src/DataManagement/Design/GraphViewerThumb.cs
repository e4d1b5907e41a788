/*
 * Thumb that, once its template supplies PART_Content, adds a small drag handle above it in the
 * adorner layer. The handle is a transparent spacer over a downward triangle. Its mouse events
 * switch the cursor to a horizontal resize arrow and take or release mouse capture for the
 * templated ContentPresenter, and each event is then re-raised on that presenter. The handle stays
 * in the layer only while the active editor shows an IGraphDataView, and is removed otherwise. The
 * thumb's own visibility, which the handle copies, is bound to its ancestor graph view's thumbnail
 * mouse interaction areas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Controls.Industry;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Base class for Measurements and Analysis thumbnail view.
    /// </summary>
    public class GraphViewerThumb : Thumb
    {
        /// <summary>
        /// Handle built in OnApplyTemplate; stays null when the template has no PART_Content.
        /// </summary>
        private ContentAdorner _adorner;
        private AdornerLayer _adornerLayer;
        /// <summary>
        /// Cursor override handle from MouseEntered, disposed on MouseLeft.
        /// </summary>
        private IDisposable _previousCursor;

        /// <summary>
        /// Override this method to get to the template children.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Add adorner to drag the view
            var thumb = GetTemplateChild("PART_Content") as FrameworkElement;
            // Without PART_Content no adorner, editor subscription or visibility binding is set
            // up.
            if (thumb != null)
            {
                _adornerLayer = AdornerLayer.GetAdornerLayer(this);
                var stackPanel = new StackPanel();
                var topRectangle = new Rectangle
                                    {
                                        Fill = Brushes.Transparent,
                                        Height = 8,
                                        Width = 10,
                                    };
                // Triangle 9 wide and 6 tall with its tip at (4.5, 6), so it points down toward
                // the content.
                var arrow = new Polygon
                                {
                                    Points = new PointCollection(new List<Point>
                                                                        {
                                                                            new Point(0, 0),
                                                                            new Point(4.5, 6),
                                                                            new Point(9, 0),
                                                                            new Point(0, 0)
                                                                        }),
                                    Fill = (SolidColorBrush)Application.Current.Resources["NIGrayCool36Brush"],
                                    Stroke = (SolidColorBrush)Application.Current.Resources["NIGrayCool36Brush"],
                                };
                stackPanel.Children.Add(topRectangle);
                stackPanel.Children.Add(arrow);
                // The handle adorns PART_Content, not the thumb itself.
                _adorner = new ContentAdorner(thumb, stackPanel);
                _adorner.MouseDown += MouseDownHandler;
                _adorner.MouseUp += MouseUpHandler;
                _adorner.MouseEnter += MouseEntered;
                _adorner.MouseLeave += MouseLeft;
                // Lifts the handle 20 units above the adorned content so it sits over the top
                // edge.
                _adorner.Position = new SMPoint(0, -20);
                var visibilityBinding = new Binding()
                {
                    Source = this,
                    Path = new PropertyPath(Thumb.VisibilityProperty),
                    Mode = BindingMode.OneWay,
                };
                // The handle copies the thumb's Visibility, so hiding the thumb through the
                // binding below also hides the handle.
                _adorner.SetBinding(ContentAdorner.VisibilityProperty, visibilityBinding);
                // Added right away; ActiveEditorChanged removes or re-adds it later.
                AddAdorner();
                var editSite = DocumentEditSite.GetEditSite(this);
                if (editSite != null)
                {
                    editSite.ActiveEditorChanged += ActiveEditorChanged;
                }

                // Graph Panel Drag-Drop business
                var graphDataView = VisualTreeWalker.FindAncestorOfType<IGraphDataView>(this);
                // The converter turns the graph's MouseInteractionAreas into a Visibility for this
                // thumb; the ancestor view is looked up only once per template application.
                var graphBinding = new Binding()
                {
                    Source = graphDataView,
                    Path = new PropertyPath($"ThumbnailGraph.{nameof(SMGraph.MouseInteractionAreas)}"),
                    Mode = BindingMode.OneWay,
                    Converter = new MouseInteractionAreasToVisibilityConverter(this)
                };
                // This replaces any local Visibility value on the thumb.
                SetBinding(VisibilityProperty, graphBinding);
            }
        }

        private void MouseEntered(object sender, RoutedEventArgs e)
        {
            _previousCursor = PlatformMouse.SetMouseCursor(Cursors.SizeWE);
            ForwardMouseToAdornedElement(sender, e);
        }

        private void MouseLeft(object sender, RoutedEventArgs e)
        {
            // Null-conditional so a leave without a matching enter does nothing.
            _previousCursor?.Dispose();
            _previousCursor = null;
            ForwardMouseToAdornedElement(sender, e);
        }

        private void MouseDownHandler(object sender, RoutedEventArgs e)
        {
            // If the templated parent is not a ContentPresenter the cast gives null, and
            // Mouse.Capture(null) releases capture instead.
            Mouse.Capture((TemplatedParent as ContentPresenter));
            ForwardMouseToAdornedElement(sender, e);
        }

        private void MouseUpHandler(object sender, RoutedEventArgs e)
        {
            Mouse.Capture(null);
            ForwardMouseToAdornedElement(sender, e);
        }

        /// <summary>
        /// The same routed event args are raised again on the presenter, so its handlers see the
        /// original event.
        /// </summary>
        private void ForwardMouseToAdornedElement(object sender, RoutedEventArgs e)
        {
            if (TemplatedParent is ContentPresenter contentPresenter)
            {
                // pass the event to the presenter, where its intended handlers are attached (in xaml output from toolkit) 
                contentPresenter.RaiseEvent(e);
            }
        }

        private void AddAdorner()
        {
            // The Contains check keeps the handle in the layer at most once across repeated editor
            // changes.
            if (_adornerLayer != null && !_adornerLayer.Contains(_adorner))
            {
                _adornerLayer.Add(_adorner);
            }
        }

        private void ClearAdornerLayer()
        {
            if (_adornerLayer != null && _adornerLayer.Contains(_adorner))
            {
                _adornerLayer.Remove(_adorner);
            }
        }

        private void ActiveEditorChanged(object sender, ActiveEditorChangedEventArgs e)
        {
            IContainerEditControl containerEditControl = null;
            if (e.ActiveEditor != null)
            {
                SplitEditControl splitEditControl;
                // In split view the active editor may be one pane, so the document's first
                // SplitEditControl is searched instead.
                if (e.ActiveEditor.EditSite.ActiveDocument.ActiveEditorInSplitView)
                {
                    splitEditControl =
                        e.ActiveEditor.EditSite.ActiveDocument.Editors.FirstOrDefault(s => s is SplitEditControl) as
                            SplitEditControl;
                }
                else
                {
                    splitEditControl = e.ActiveEditor as SplitEditControl;
                }
                if (splitEditControl != null)
                {
                    // Within a split editor, the first contained IContainerEditControl decides
                    // whether the graph view is active.
                    containerEditControl =
                        splitEditControl.ContainedEditControls.FirstOrDefault(c => c is IContainerEditControl)
                        as IContainerEditControl;
                }
                else
                {
                    containerEditControl = e.ActiveEditor as IContainerEditControl;
                }
            }

            // Add the adorner when data viewer is active, else clear it.
            if (containerEditControl != null && containerEditControl.ActiveView is IGraphDataView)
            {
                AddAdorner();
            }
            else
            {
                // Also reached when ActiveEditor is null, so the handle is hidden when no editor
                // is active.
                ClearAdornerLayer();
            }
        }
    }
}
