/*
 * A templated WPF control that draws a compared object's border from its default style and links
 * mouse hover on the template's root grid to the view model's IsFocused flag. For tab-control and
 * shape models it clears the grid's background and adds a transparent Border of
 * ObjectBorderLeftOffset thickness on every side.
 */
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Controls.SourceModel;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.SourceModel;
using System.Windows;
using Brushes = System.Windows.Media.Brushes;
using Grid = System.Windows.Controls.Grid;

namespace NationalInstruments.Comparison.View
{
    public class ObjectDottedLineControl : Control
    {
        public const double ObjectBorderLeftOffset = 5;
        public const double ObjectBorderTopOffset = 5;

        static ObjectDottedLineControl()
        {
            // Makes WPF look up the implicit style keyed by this type, which must supply the
            // template that OnApplyTemplate reads.
            DefaultStyleKeyProperty.OverrideMetadata(typeof (ObjectDottedLineControl), new FrameworkPropertyMetadata(
                typeof (ObjectDottedLineControl)));
        }

        /// <summary>
        /// Null when DataContext is not a OneSideObjectViewModel, in which case the hover handlers
        /// and the border step do nothing.
        /// </summary>
        private OneSideObjectViewModel ViewModel => DataContext as OneSideObjectViewModel;
        public CompareResultChangeType ChangeType { get; set; }
        public bool IsSelected { get; set; }

        public override void OnApplyTemplate()
        {
            // The template must contain a Grid named PART_RootGrid. The hover handlers are
            // attached to it on every template application.
            Grid rootGrid = (Grid) GetTemplateChild("PART_RootGrid");
            rootGrid.MouseEnter += RootGrid_OnMouseEnter;
            rootGrid.MouseLeave += RootGrid_OnMouseLeave;
            if (ViewModel != null)
            {
                ElementWrapper elementWrapper = ViewModel.ElementWrapper;
                if (elementWrapper != null)
                {
                    // Applies only to tab-control and shape models. All other elements keep the
                    // grid as the template defines it.
                    if (elementWrapper.Element is LVTabControlModel || elementWrapper.Element is ShapeModel)
                    {
                        var border = new Border
                        {
                            BorderBrush = Brushes.Transparent,
                            BorderThickness = new Thickness(ObjectBorderLeftOffset)
                        };
                        // A null background is not hit-tested while a transparent brush is, so the
                        // hover area becomes the 5-unit ring of the new Border plus whatever else
                        // the template draws.
                        rootGrid.Background = null;
                        rootGrid.Children.Add(border);
                    }
                }
            }
            base.OnApplyTemplate();
        }

        private void RootGrid_OnMouseEnter(object sender, MouseEventArgs e)
        {
            if (ViewModel != null)
            {
                // Entering the grid sets IsFocused and leaving it clears it, so the flag follows
                // the pointer.
                ViewModel.IsFocused = true;
            }
        }

        private void RootGrid_OnMouseLeave(object sender, MouseEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.IsFocused = false;
            }
        }
    }
}
