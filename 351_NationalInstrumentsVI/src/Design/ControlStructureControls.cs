/*
 * Supplies the WPF views for case, disable and placeholder multi-diagram structures, plus a
 * TextBlock background attached property and a boolean-to-opacity converter. Each structure
 * control overrides UpdatePattern to rebuild its selector TextBlock as Run inlines from the
 * selected diagram, and each skips the rebuild while the selector text is being edited. The
 * disable control binds its template's diagram canvas to the editor's selected diagram. It then
 * walks the view-model tree from a disable diagram down through nested structures, setting
 * disabled diagrams to half opacity. The attached HasDisableDiagram flag on a diagram's logical
 * parent keeps that diagram at full opacity.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Documents;
using NationalInstruments.Design;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using Drawing = System.Drawing;
using NationalInstruments.VI.SourceModel;
using UIModel = NationalInstruments.SourceModel.UIModel;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design
{
    public static class BackgroundSetter
    {
        /// <summary>
        /// Defaults to false; AffectsRender makes a change re-render the element it is set on.
        /// </summary>
        public static readonly DependencyProperty TransparentBackgroundProperty =
            DependencyProperty.RegisterAttached("TransparentBackground", typeof(bool), typeof(BackgroundSetter),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender, TransparentBackgroundPropertyChanged));

        /// <summary>
        /// Runs on any change of value, so setting true and later setting false both leave a
        /// TextBlock with a Transparent background; other element types are ignored. Setting false
        /// on an element still at the default does not run it, because the value does not change.
        /// </summary>
        private static void TransparentBackgroundPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TextBlock textblock)
            {
                textblock.Background = Brushes.Transparent;
            }
        }

        public static bool GetTransparentBackground(DependencyObject depObj)
        {
            return (bool)depObj.GetValue(BackgroundSetter.TransparentBackgroundProperty);
        }

        public static void SetTransparentBackground(UIElement element, bool value)
        {
            element.SetValue(BackgroundSetter.TransparentBackgroundProperty, value);
        }
    }

    public class CaseStructureControl : StackedStructureControl
    {
        /// <summary>
        /// Rebuilds the selector text from the case diagram's normalized patterns, each a pair of
        /// display text and validity. Example: ("1", true) and ("2", false) give "1, 2", with "2"
        /// in red and the combo box marked invalid.
        /// </summary>
        protected override void UpdatePattern()
        {
            // Returns without touching the existing inlines when either the transaction manager or
            // the selector TextBlock is missing.
            if (Model.TransactionManager == null || SelectorText == null)
            {
                return;
            }

            if (InTextEdit)
            {
                // do not reset inlines if text editing is active
                return;
            }

            // Clear the inlines.
            SelectorText.Inlines.Clear();
            InTextEdit = false;

            // first controls the separator, so a comma and space goes before every run except the
            // first.
            bool first = true;
            bool invalidPatternsExist = false;
            foreach (var patternIsValid in ((CaseDiagram)Model.SelectedDiagram).NormalizedPatterns())
            {
                if (!first)
                {
                    var commaAndSpace = new Run { Text = ", " };
                    SelectorText.Inlines.Add(commaAndSpace);
                }

                var text = new Run { Text = patternIsValid.Item1 };
                if (!patternIsValid.Item2)
                {
                    text.Foreground = Brushes.Red;
                    invalidPatternsExist = true;
                }
                first = false;
                SelectorText.Inlines.Add(text);
            }

            // The flag covers all patterns: one invalid pattern marks the combo box invalid, and
            // an empty list clears it.
            StackedStructureControl.SetIsInvalid(ComboBox, invalidPatternsExist);
        }
    }

    [TemplatePart(Name = "Diagram", Type = typeof(DiagramCanvas))]
    public class DisableStructureControl : StackedStructureControl
    {
        #region Dependency Properties

        /// <summary>
        /// Inherited down the element tree, so the callback runs on each element whose value
        /// changes, including those that inherit it. True sets HasDisableDiagram locally on that
        /// element. False clears the local value, which returns it to false and runs its change
        /// callback.
        /// </summary>
        public static readonly PlatformDependencyProperty IsDisableDiagramProperty =
            PlatformDependencyProperty.RegisterAttached<bool>("IsDisableDiagram", typeof(DisableStructureControl), false, PlatformDependencyPropertyDefaultDataKind.FrameworkPropertyMetadataInherited, (source, args) =>
            {
                var frameworkElement = source.AsFrameworkElement;
                if (frameworkElement != null)
                {
                    if ((bool)args.NewValue)
                    {
                        frameworkElement.SetValue(HasDisableDiagramProperty, true);
                    }
                    else
                    {
                        frameworkElement.ClearValue(HasDisableDiagramProperty);
                    }
                }
            }, null, null); // IsDisableDiagramProperty

        public static bool GetIsDisableDiagram(DependencyObject dependencyObject)
        {
            return ((bool)dependencyObject.GetValue(IsDisableDiagramProperty));
        }

        public static void SetIsDisableDiagram(DependencyObject dependencyObject, bool value)
        {
            dependencyObject.SetValue(IsDisableDiagramProperty, value);
        }

        /// <summary>
        /// Registered under the name DisablePattern and bound to the selected diagram's Pattern. A
        /// change re-runs the opacity update only when the element's DataContext is a disable
        /// diagram view model.
        /// </summary>
        public static readonly PlatformDependencyProperty SelectedDiagramPatternProperty =
            PlatformDependencyProperty.RegisterAttached<string>("DisablePattern", typeof(DisableStructureControl), string.Empty, PlatformDependencyPropertyDefaultDataKind.FrameworkPropertyMetadataNone, (source, args) =>
            {
                var frameworkElement = source.AsFrameworkElement;
                if (frameworkElement?.DataContext is DisableDiagramViewModel)
                {
                    HasDisableDiagramPropertyChanged(frameworkElement, EventArgs.Empty);
                }
            }, null, null); // SelectedDiagramPatternProperty

        public static bool GetHasDisableDiagram(DependencyObject dependencyObject)
        {
            return (bool)dependencyObject.GetValue(HasDisableDiagramProperty);
        }

        public static void SetHasDisableDiagram(DependencyObject dependencyObject, bool value)
        {
            dependencyObject.SetValue(HasDisableDiagramProperty, value);
        }

        /// <summary>
        /// Typed view of the base model; the cast throws if the base model is some other non-null
        /// type.
        /// </summary>
        public NationalInstruments.VI.SourceModel.DisableStructure Model
        {
            get { return (NationalInstruments.VI.SourceModel.DisableStructure)base.Model; }
        }

        public static readonly PlatformDependencyProperty HasDisableDiagramProperty =
            PlatformDependencyProperty.RegisterAttached<bool>("HasDisableDiagram", typeof(DisableStructureControl), false, PlatformDependencyPropertyDefaultDataKind.FrameworkPropertyMetadataNone, HasDisableDiagramPropertyChangedCallback, null, null);

        /// <summary>
        /// Only DiagramCanvas targets are handled. A value from a local set, which is how the
        /// IsDisableDiagram callback writes it, queues nothing. Other value sources, such as the
        /// default restored by ClearValue, queue the opacity update on the dispatcher instead of
        /// running it inline.
        /// </summary>
        private static void HasDisableDiagramPropertyChangedCallback(PlatformVisual source, DependencyPropertyChangedEventArgs args)
        {
            if (source.AsFrameworkElement is DiagramCanvas canvasThatOwnsDiagram)
            {
                var localValueExpression = DependencyPropertyHelper.GetValueSource(canvasThatOwnsDiagram, HasDisableDiagramProperty);

                if (localValueExpression.BaseValueSource == BaseValueSource.Local)
                {
                    // We don't want to propagate changes to all DCs when the property was set on a specific DC
                    return;
                }

                PlatformDispatcher.Current.BeginInvoke(
                    PlatformDispatcher.AsyncOperationAlwaysValid,
                    new Action(() => HasDisableDiagramPropertyChanged(canvasThatOwnsDiagram, EventArgs.Empty)),
#pragma warning disable VSTHRD101
                    "HasDisableDiagramPropertyChangedCallback");
#pragma warning restore VSTHRD101
            }
        }
        #endregion
        #region Overrides
        /// <summary>
        /// The template part named Diagram; stays null until OnApplyTemplate finds it.
        /// </summary>
        private DiagramCanvas _diagramCanvas;

        /// <summary>
        /// Advanced mode lists every condition in plain text, never red, and always clears the
        /// invalid flag. Otherwise invalid conditions are shown in red and set the flag.
        /// </summary>
        protected override void UpdatePattern()
        {
            if (Model.TransactionManager == null || SelectorText == null)
            {
                return;
            }

            if (InTextEdit)
            {
                // do not reset inlines if text editing is active
                return;
            }

            // Clear the inlines.
            SelectorText.Inlines.Clear();
            InTextEdit = false;

            bool first = true;
            var disableDiagram = (DisableDiagram)Model.SelectedDiagram;
            if (Model.AdvancedMode)
            {
                StackedStructureControl.SetIsInvalid(ComboBox, false);
                foreach (DisableCondition condition in disableDiagram.Conditions)
                {
                    if (!first)
                    {
                        var commaAndSpace = new Run { Text = ", " };
                        SelectorText.Inlines.Add(commaAndSpace);
                    }
                    first = false;
                    var conditionText = new Run { Text = disableDiagram.ConditionToStringWithoutQuotes(condition) };
                    SelectorText.Inlines.Add(conditionText);
                }

                // The default diagram gets a trailing Default label. Example: conditions A and B
                // with a non-empty Pattern give "A, B, Default"; with no conditions the text is
                // just "Default".
                if (ReferenceEquals(Model.SelectedDiagram, Model.DefaultDiagram))
                {
                    string defaultText = string.Empty;
                    if (!first && !string.IsNullOrEmpty(disableDiagram.Pattern))
                    {
                        defaultText = ", ";
                    }
                    defaultText += "Default";
                    var defaultRun = new Run { Text = defaultText };
                    SelectorText.Inlines.Add(defaultRun);
                }
            }
            else
            {
                // The invalid flag is set after the loop, so with no conditions the combo box is
                // cleared.
                bool invalidConditionsExist = false;
                foreach (DisableCondition condition in disableDiagram.Conditions)
                {
                    if (!first)
                    {
                        var commaAndSpace = new Run { Text = ", " };
                        SelectorText.Inlines.Add(commaAndSpace);
                    }
                    first = false;
                    string conditionString = disableDiagram.ConditionToStringWithoutQuotes(condition);
                    var conditionText = new Run { Text = conditionString };
                    if (!condition.IsValidCondition)
                    {
                        conditionText.Foreground = Brushes.Red;
                        invalidConditionsExist = true;
                    }
                    SelectorText.Inlines.Add(conditionText);
                }
                StackedStructureControl.SetIsInvalid(ComboBox, invalidConditionsExist);
            }
        }

        /// <summary>
        /// Bindings are made only when the template has a Diagram part. Both are one-way, from the
        /// DisableStructureEditor in the DataContext to the canvas.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _diagramCanvas = GetTemplateChild("Diagram") as DiagramCanvas;

            if (_diagramCanvas != null)
            {
                var editor = DataContext as DisableStructureEditor;
                SetBindingForIsEnabled(editor);
                SetBindingForPattern(editor);
            }
        }

        private void SetBindingForPattern(DisableStructureEditor editor)
        {
            var binding = new Binding(PathHelper.BuildBindingPropertyPath(new[] { "SelectedDiagram", "Pattern" }));
            binding.Source = editor;
            binding.Mode = BindingMode.OneWay;
            _diagramCanvas.SetBinding(SelectedDiagramPatternProperty, binding);
        }

        /// <summary>
        /// IsDisableDiagram receives the negation of SelectedDiagram.IsEnabled. A disabled selected
        /// diagram therefore sets it to true, and its callback then sets HasDisableDiagram on the
        /// canvas and its descendants.
        /// </summary>
        private void SetBindingForIsEnabled(DisableStructureEditor editor)
        {
            var binding = new Binding(PathHelper.BuildBindingPropertyPath(new[] { "SelectedDiagram", "IsEnabled" }));
            binding.Source = editor;
            binding.Mode = BindingMode.OneWay;
            binding.Converter = new NationalInstruments.Core.ValueConverters.BooleanToNotBooleanConverter();
            _diagramCanvas.SetBinding(IsDisableDiagramProperty, binding);
        }

        /// <inheritdoc/>
        protected override bool EnableCaseEditing => false;

        /// <summary>
        /// Reparenting can change the logical parent read by UpdateDisableDiagramOpacity, so
        /// opacity is recomputed. A null canvas, as before the template is applied, changes nothing
        /// because the DataContext lookup yields null.
        /// </summary>
        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            base.OnVisualParentChanged(oldParent);
            HasDisableDiagramPropertyChanged(_diagramCanvas, EventArgs.Empty);
        }

        /// <summary>
        /// Entry point for opacity updates. It takes the sender's DataContext as a disable diagram
        /// view model and, when it is one, recomputes that diagram's opacity and then its whole
        /// subtree.
        /// </summary>
        private static void HasDisableDiagramPropertyChanged(object sender, EventArgs e)
        {
            UpdateDisableDiagramOpacity((sender as FrameworkElement)?.DataContext as DisableDiagramViewModel, SetOpacityAndUpdateChildren);
        }

        /// <summary>
        /// The opacity argument is not assigned here. The recursive walk recomputes it starting
        /// from this same view model and then descends to nested diagrams.
        /// </summary>
        private static void SetOpacityAndUpdateChildren(DisableDiagramViewModel viewModel, double opacity)
        {
            if (Math.Abs(viewModel.Opacity - opacity) > float.MinValue)
            {
                UpdateViewModelOpacityRecursively(viewModel);
            }
        }

        /// <summary>
        /// This overload and the StructureViewModel overload call each other, so the walk goes from
        /// diagrams into the structures they hold and into those structures' nested diagrams at any
        /// depth. A child that is neither a diagram nor a structure becomes null and ends that
        /// branch.
        /// </summary>
        private static void UpdateViewModelOpacityRecursively(ViewElementParentViewModel viewModel)
        {
            if (viewModel != null)
            {
                UpdateDisableDiagramOpacity(viewModel as DisableDiagramViewModel, SetOpacityWithoutChildren);

                foreach (IViewElementViewModel child in viewModel.ChildViewModels)
                {
                    if (child is ViewElementParentViewModel parentChild)
                    {
                        UpdateViewModelOpacityRecursively(parentChild);
                    }
                    else
                    {
                        UpdateViewModelOpacityRecursively(child as StructureViewModel);
                    }
                }
            }

        }

        /// <summary>
        /// Descends from a structure into each of its nested diagrams; a null argument ends the
        /// branch.
        /// </summary>
        private static void UpdateViewModelOpacityRecursively(StructureViewModel viewModel)
        {
            if (viewModel != null)
            {
                foreach (ViewElementParentViewModel diagramViewModel in viewModel.NestedDiagrams)
                {
                    UpdateViewModelOpacityRecursively(diagramViewModel);
                }
            }
        }

        private static void SetOpacityWithoutChildren(DisableDiagramViewModel viewModel, double opacity)
        {
            viewModel.Opacity = opacity;
        }

        /// <summary>
        /// Half opacity goes only to a disabled diagram whose view exists and whose logical parent
        /// is present without HasDisableDiagram set. Every other non-null view model gets full
        /// opacity. Example: disabled with parent flag false gives 0.5; disabled under a parent
        /// whose flag is true gives 1.
        /// </summary>
        private static void UpdateDisableDiagramOpacity(DisableDiagramViewModel viewModel, Action<DisableDiagramViewModel, double> setOpacityMethod)
        {
            if (viewModel != null)
            {
                if (!viewModel.IsEnabled)
                {
                    PlatformVisual editControlVisual = viewModel.View;

                    if (editControlVisual != PlatformVisual.NullVisual)
                    {
                        DependencyObject parent = editControlVisual.AsFrameworkElement.Parent;

                        if (parent != null && !(bool)parent.GetValue(HasDisableDiagramProperty))
                        {
                            setOpacityMethod(viewModel, 0.5);
                            return;
                        }
                    }
                }
                setOpacityMethod(viewModel, 1);
            }
        }
        #endregion
    }

    [ValueConversion(typeof(bool), typeof(double))]
    public class BooleanToTransparencyOverlayPercentageConverter : IValueConverter
    {
        /// <summary>
        /// true maps to 0.5 and false to 0.0; null or any non-boolean value also gives 0.0.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool? idBool = value as bool?;

            if (idBool.HasValue)
            {
                if (idBool.Value)
                {
                    return 0.5;
                }
                else
                {
                    return 0.0;
                }
            }

            return 0.0;
        }

        /// <summary>
        /// Supports one-way bindings only, because converting back throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// MultiDiagramStructure control for the placeholder structure.
    /// </summary>
    public class PlaceholderMultiDiagramStructureControl : StackedStructureControl
    {
        /// <inheritdoc cref="StackedStructureControl.Model"/>
        public PlaceholderMultiDiagramStructure Model
        {
            get { return (PlaceholderMultiDiagramStructure)base.Model; }
        }

        /// <inheritdoc />
        protected override void UpdatePattern()
        {
            if (Model.TransactionManager == null || SelectorText == null)
            {
                return;
            }

            if (InTextEdit)
            {
                // do not reset inlines if text editing is active
                return;
            }

            // Clear the inlines.
            SelectorText.Inlines.Clear();
            InTextEdit = false;
            // The whole pattern becomes a single run with default colouring, and this control
            // never changes the combo box's invalid flag.
            string pattern = ((PlaceholderDiagram)Model.SelectedDiagram).Pattern;
            var patternText = new Run { Text = pattern };
            SelectorText.Inlines.Add(patternText);
        }
    }
}
