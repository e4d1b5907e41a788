using System;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (declared in no part of this generation): the behavior with which a view that sizes itself (309's
    // array, timestamp and Boolean constants) writes its size to its model.

    /// <summary>
    /// An element's view whose size is written to its model by a <see cref="ViewControlsSizeBehavior"/>.
    /// </summary>
    public interface ISizeBehavior
    {
        /// <summary>Gets the behavior.</summary>
        ViewControlsSizeBehavior SizeBehavior { get; }
    }

    /// <summary>
    /// Writes the size of a view to the model it shows (the model of the view model that is its data context) while it
    /// is started: each time the view's size changes, in a transaction of its own (see
    /// <see cref="TransactionManagerExtensions.TransactViewControlsSizeBehavior"/>), for the dimensions its
    /// <see cref="ViewSizeMode"/> names (both when it names none).
    /// </summary>
    public class ViewControlsSizeBehavior
    {
        /// <summary>Initializes a new instance of the <see cref="ViewControlsSizeBehavior"/> class.</summary>
        /// <param name="view">The view.</param>
        public ViewControlsSizeBehavior(FrameworkElement view)
        {
            View = view;
        }

        /// <summary>Gets the view.</summary>
        public FrameworkElement View { get; }

        /// <summary>Gets or sets which dimensions are written and how.</summary>
        public ViewSizeMode ViewSizeMode { get; set; } = ViewSizeMode.Both;

        /// <summary>Gets or sets whether the view's size changes are written to the model.</summary>
        public bool TransactViewChanges { get; set; } = true;

        /// <summary>Gets or sets what works out the model's bounds from the view model's view when the mode is
        /// <see cref="ViewSizeMode.CustomBounds"/>.</summary>
        public Func<IViewElementViewModel, SMRect> CustomBoundsCalculator { get; set; }

        /// <summary>Gets whether the behavior is started.</summary>
        public bool IsEnabled { get; private set; }

        /// <summary>Starts writing the view's size changes to the model.</summary>
        public void Start()
        {
            if (!IsEnabled && View != null)
            {
                View.SizeChanged += HandleSizeChanged;
                IsEnabled = true;
            }
        }

        /// <summary>Stops writing the view's size changes.</summary>
        public void Stop()
        {
            if (IsEnabled)
            {
                View.SizeChanged -= HandleSizeChanged;
                IsEnabled = false;
            }
        }

        /// <summary>Writes the view's size to its model now, when they differ.</summary>
        public void TransactUpdateModelBounds()
        {
            var model = ((View?.DataContext as IElementViewModel)?.Element ?? View?.DataContext as Element) as IViewElement;
            var element = model as Element;
            if (model == null || element?.TransactionManager == null)
            {
                return;
            }
            if (ViewSizeMode.IsSet(ViewSizeMode.Fixed))
            {
                return;
            }
            if (ViewSizeMode.IsSet(ViewSizeMode.CustomBounds) && CustomBoundsCalculator != null && View.DataContext is IViewElementViewModel viewModel)
            {
                var bounds = CustomBoundsCalculator(viewModel);
                if (bounds != model.Bounds)
                {
                    element.TransactionManager.TransactViewControlsSizeBehavior("Update the model's bounds from its view", () => model.Bounds = bounds);
                }
                return;
            }
            var useActual = ViewSizeMode.IsSet(ViewSizeMode.UseActualSize);
            var width = (float)(useActual || double.IsNaN(View.Width) ? View.ActualWidth : View.Width);
            var height = (float)(useActual || double.IsNaN(View.Height) ? View.ActualHeight : View.Height);
            if (ViewSizeMode.IsSet(ViewSizeMode.Constrained) && model is VisualModel visual)
            {
                width = Math.Max(width, visual.MinWidth);
                height = Math.Max(height, visual.MinHeight);
            }
            var anyDimension = (ViewSizeMode & ViewSizeMode.Both) != 0;
            var writeWidth = !anyDimension || ViewSizeMode.IsSet(ViewSizeMode.Width);
            var writeHeight = !anyDimension || ViewSizeMode.IsSet(ViewSizeMode.Height);
            if ((!writeWidth || width <= 0 || model.Width == width) && (!writeHeight || height <= 0 || model.Height == height))
            {
                return;
            }
            element.TransactionManager.TransactViewControlsSizeBehavior("Update the model's size from its view", () =>
            {
                if (writeWidth && width > 0)
                {
                    model.Width = width;
                }
                if (writeHeight && height > 0)
                {
                    model.Height = height;
                }
            });
        }

        private void HandleSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (TransactViewChanges)
            {
                TransactUpdateModelBounds();
            }
        }
    }
}
