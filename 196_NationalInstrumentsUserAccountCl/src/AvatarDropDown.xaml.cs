using System;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.UserAccount.ClientAdapter
{
    /// <summary>
    /// This class defines the logic behind the dropdown dialog in the Avatar control.
    /// </summary>
    internal partial class AvatarDropDown : UserControl, IRecalculateRectOperation
    {
        public AvatarViewModel ViewModel { get; set; }

        public AvatarDropDown(AvatarViewModel viewModel)
        {
            InitializeComponent();
            ViewModel = viewModel;
            DataContext = ViewModel;

            // Captured so Unloaded detaches from the same root visual Loaded attached to, even if
            // the edit site changes in between.
            NationalInstruments.Core.PlatformVisual activeRootVisual = null;
            Loaded += (sender, e) => 
            {
                DocumentEditSite site = DocumentEditSite.GetEditSite(this);
                if (site != null && site.RootVisual != null)
                {
                    activeRootVisual = site.RootVisual;
                    // The tunnelling preview event on the root visual sees clicks anywhere in the
                    // application before child elements can handle them. This lets an outside
                    // click close the drop-down.
                    activeRootVisual.AddHandler(PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(OnRootVisualMouseClick));
                }
                InvalidateMeasure();
            };

            Unloaded += (sender, e) => 
            {
                if (activeRootVisual != null)
                {
                    // RemoveHandler matches delegates by target and method, so this new delegate
                    // removes the one added in Loaded.
                    activeRootVisual.RemoveHandler(PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(OnRootVisualMouseClick));
                    activeRootVisual = null;
                }
            };
        }

        public event EventHandler UserLogoutClick;
       
        private void OnRootVisualMouseClick(object sender, MouseButtonEventArgs e)
        {
            // Close the drop down, if the mouse is clicked anywhere outside it in the dependent app
            if(!IsMouseOverFunc())
            {
                ViewModel.IsDropDownWindowVisible = false;
            }
        }

        /// <summary>
        /// Arranges the drop down at the right side of the parent and returns its rendered size.
        /// </summary>
        public Size Recalculate(Size parentSize, Size finalSize)
        {
            // Right-aligns the drop-down 2 units inside the parent's right edge and 20 units down.
            // Example: parent width 300, drop-down width 204 gives x = 94.
            Arrange(new Rect(parentSize.Width - finalSize.Width - 2 , 20, finalSize.Width, finalSize.Height));
            return RenderSize;
        }

        /// <summary>
        /// Re-caculate the drop down based on the sub-item with the desired max size
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            Size size = base.MeasureOverride(constraint);

            // Calculate the largest desired width so the hyperlink text won't be cut-off.
            // DropDown ActualWidth doesn't reflect the resized Text width. Use Desired width instead.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(_rootGrid); i++)
            {
                var child = VisualTreeHelper.GetChild(_rootGrid, i) as FrameworkElement;
                if (child != null)
                {
                    var desiredOrActualWidth = Math.Max(child.DesiredSize.Width, child.ActualWidth) +
                                               child.Margin.Left + child.Margin.Right;
                    // Math.Max returns NaN if either argument is NaN, so a NaN width counts as
                    // zero to keep the running maximum usable.
                    size.Width = Math.Max(size.Width, Double.IsNaN(desiredOrActualWidth) ? 0 : desiredOrActualWidth);
                }
            }

            size.Width = Math.Max(size.Width, _rootGrid.Width);
            _rootGrid.Width = size.Width;

            return size;
        }

        /// <summary>
        /// Returns if mouse is over the drop down
        /// </summary>
        public bool IsMouseOverFunc()
        {
            return _rootGrid.IsMouseOver;
        }

        /// <summary>
        /// Opens the user profile link
        /// </summary>
        private void OpenNIProfile(object sender, RoutedEventArgs e)
        {
            LaunchProductWebRequestHelpers.LaunchProductWebRequest(ViewModel.Host, ViewModel.MyNIProfileLink);
            ViewModel.IsDropDownWindowVisible = false;
        }

        protected virtual void OnUserLogoutClick(object sender, RoutedEventArgs args)
        {
            ViewModel.IsDropDownWindowVisible = false;
            UserLogoutClick?.Invoke(sender, args);
        }
    }
}
