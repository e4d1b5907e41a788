using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Written new (its callers are the panel's view models, <see cref="IRunnableUIViewModel.OnRunFinished"/>): when a run of
    /// a panel finishes, the state its visuals were left in (bounds, visibility, brushes, texts) goes back to their models.
    /// A property that an expression drives (a binding, a type definition) is not the model's own, so the run's value of
    /// it doesn't go back.
    /// </summary>
    public static class RunnableUIViewModelHelper
    {
        /// <summary>
        /// Gets the value a property of a model takes once a run finished: the value the run left on the visual, unless an
        /// expression drives the property, when the model's value stays.
        /// </summary>
        /// <param name="runtimeVisual">The visual of the run.</param>
        /// <param name="model">The model.</param>
        /// <param name="symbol">The property.</param>
        /// <param name="visualValue">The value of the property on the visual.</param>
        /// <param name="modelValue">The value of the property in the model.</param>
        /// <returns>The value to set in the model.</returns>
        public static object GetValueToRestoreToModelFromVisual(PlatformVisual runtimeVisual, UIModel model, PropertySymbol symbol, object visualValue, object modelValue)
        {
            return IsDrivenByExpression(model, symbol) ? modelValue : visualValue;
        }

        /// <summary>
        /// Gets the value a visual shows once a run finished: the value the run left on it, unless an expression drives the
        /// property of the view model's model, when the visual shows the model's value again.
        /// </summary>
        /// <param name="viewModel">The view model of the visual.</param>
        /// <param name="symbol">The property.</param>
        /// <param name="modelValue">The value of the property in the model.</param>
        /// <param name="visualValue">The value of the property on the visual.</param>
        /// <returns>The value the visual shows.</returns>
        public static object GetValueToRestoreToVisual(IElementViewModel viewModel, PropertySymbol symbol, object modelValue, object visualValue)
        {
            return IsDrivenByExpression(viewModel.Element as UIModel, symbol) ? modelValue : visualValue;
        }

        /// <summary>
        /// Copies the bounds a run left on a visual (its size, at least <paramref name="minimumSize"/>, and its place on a
        /// canvas) to its model.
        /// </summary>
        /// <param name="runtimeVisual">The visual of the run.</param>
        /// <param name="model">The model.</param>
        /// <param name="minimumSize">The smallest size of the model (empty: none).</param>
        public static void SetRuntimeVisualBoundsToModel(this PlatformVisual runtimeVisual, VisualModel model, SMSize minimumSize)
        {
            var element = runtimeVisual.AsFrameworkElement;
            if (element == null || model == null)
            {
                return;
            }
            double width = double.IsNaN(element.Width) ? element.ActualWidth : element.Width;
            double height = double.IsNaN(element.Height) ? element.ActualHeight : element.Height;
            if (width > 0)
            {
                model.Width = (float)System.Math.Max(width, minimumSize.IsEmpty ? 0 : minimumSize.Width);
            }
            if (height > 0)
            {
                model.Height = (float)System.Math.Max(height, minimumSize.IsEmpty ? 0 : minimumSize.Height);
            }
            double left = Canvas.GetLeft(element);
            double top = Canvas.GetTop(element);
            if (!double.IsNaN(left))
            {
                model.Left = (float)left;
            }
            if (!double.IsNaN(top))
            {
                model.Top = (float)top;
            }
        }

        /// <summary>
        /// Hands the visibility a run set on a visual to its model, and takes it off the visual, which shows the model's
        /// visibility again.
        /// </summary>
        /// <param name="runtimeVisual">The visual of the run.</param>
        /// <param name="model">The model.</param>
        public static void ResetRuntimeVisibilityOnView(this PlatformVisual runtimeVisual, VisualModel model)
        {
            var element = runtimeVisual.AsFrameworkElement;
            if (element == null || model == null || element.ReadLocalValue(UIElement.VisibilityProperty) == DependencyProperty.UnsetValue)
            {
                return;
            }
            if (!IsDrivenByExpression(model, VisualModel.VisibleSymbol))
            {
                model.Visible = element.Visibility == Visibility.Visible;
            }
            element.ClearValue(UIElement.VisibilityProperty);
        }

        /// <summary>
        /// Copies the brushes a run set on a control (its background and border, which its theme gives otherwise) to its
        /// model.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="view">The visual of the run.</param>
        public static void UpdateModelThemeBrushesFromView(Element model, FrameworkElement view)
        {
            var visualModel = model as VisualModel;
            var control = view as Control;
            if (visualModel == null || control == null)
            {
                return;
            }
            if (control.ReadLocalValue(Control.BackgroundProperty) != DependencyProperty.UnsetValue && !IsDrivenByExpression(visualModel, VisualModel.BackgroundSymbol))
            {
                visualModel.Background = SMBrush.FromBrush(control.Background);
            }
            if (control.ReadLocalValue(Control.BorderBrushProperty) != DependencyProperty.UnsetValue && !IsDrivenByExpression(visualModel, VisualModel.BorderBrushSymbol))
            {
                visualModel.BorderBrush = SMBrush.FromBrush(control.BorderBrush);
            }
        }

        private static bool IsDrivenByExpression(UIModel model, PropertySymbol symbol)
        {
            var expression = model?.GetPropertyExpression(symbol);
            return expression != null && !expression.HasImmediateValue;
        }
    }
}
