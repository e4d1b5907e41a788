/*
 * Modal dialog that shows a configurable node's pages. The constructor builds the content from the
 * view model and places the window just past the node's bottom-right corner. The first render-size
 * change then pulls the window back inside the owner screen's working area. OK sets a true dialog
 * result, and a mouse down moves focus to the ForFocus element.
 */
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel.Dialogs;
using LocalizedStrings = NationalInstruments.Restricted.MultirateDiagram.Resources.LocalizedStrings;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Dialogs
{
    /// <summary>
    /// Displays a node configuration editor view
    /// </summary>
    public partial class ConfigurableNodeDialogView
    {
        /// <summary>
        /// Stays true until the first size change, so the window is clamped to the screen once and
        /// later user resizes are not undone.
        /// </summary>
        private bool _firstOnRenderSizeChanged = true;

        private IConfigurableNodeDialogViewModel _viewModel;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="owner">Parent window</param>
        /// <param name="visual">visual of the node being edited</param>
        /// <param name="dialogViewModel">view of node being edited</param>
        public ConfigurableNodeDialogView(Window owner, PlatformVisual visual,
            IConfigurableNodeDialogViewModel dialogViewModel)
        {
            InitializeComponent();
            Owner = owner;
            // The setter fills ClientArea and may disable CancelButton, so it has to run after
            // InitializeComponent has created them.
            ViewModel = dialogViewModel;
            DataContext = dialogViewModel;
            Title = dialogViewModel.Title;

            //Locate the dialog near the bottom right of the node
            var point =
                visual.AsUIElement.TransformToAncestor(owner).Transform(new System.Windows.Point(0.0, 0.0));
            // The node's origin is mapped first into owner coordinates and then into screen
            // coordinates.
            var screenPoint = owner.PointToScreen(point);

            WindowStartupLocation = WindowStartupLocation.Manual;
            // Example: a node at screen (300, 200) sized 80 by 40 opens the dialog at Top 242,
            // Left 382.
            Top = screenPoint.Y + visual.Height + 2;
            Left = screenPoint.X + visual.Width + 2;
        }

        /// <summary>
        /// Update the window position so that it remains within the screen boundaries
        /// after the window is loaded
        /// </summary>
        /// <param name="sizeInfo">The size information</param>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            // ActualHeight and ActualWidth are known only after layout, which is why the clamping
            // happens here rather than in the constructor.
            if (_firstOnRenderSizeChanged)
            {
                _firstOnRenderSizeChanged = false;

                // The working area of the screen holding the owner excludes space such as the
                // taskbar.
                var screenRectangle = System.Windows.Forms.Screen.FromHandle(
                    new System.Windows.Interop.WindowInteropHelper(Owner).Handle).WorkingArea;

                var windowBottom = Top + ActualHeight;
                if (windowBottom > screenRectangle.Bottom)
                {
                    // Example: Top 700 and height 200 against a bottom of 840 give windowBottom
                    // 900, so Top moves to 640.
                    Top -= (windowBottom - screenRectangle.Bottom);
                }

                var windowRight = Left + ActualWidth;
                if (windowRight > screenRectangle.Right)
                {
                    Left -= (windowRight - screenRectangle.Right);
                }
            }

            base.OnRenderSizeChanged(sizeInfo);
        }

        internal IConfigurableNodeDialogViewModel ViewModel
        {
            get { return _viewModel; }
            private set
            {
                _viewModel = value;

                FrameworkElement content;
                // A null view model, null pages or no pages all show an error text instead of a
                // page. With nothing to configure, Cancel is disabled.
                if (_viewModel == null
                    || _viewModel.Pages == null || _viewModel.Pages.Count == 0)
                {
                    content = new TextBlock {Text = LocalizedStrings.ConfigurableNodeDialogView_InternalError};
                    CancelButton.IsEnabled = false;
                }
                else if (_viewModel.Pages.Count == 1)
                {
                    content = _viewModel.Pages[0].PageView;
                }
                else
                {
                    // With several pages, each one gets a tab titled by the page.
                    var tabs = new TabControl {TabStripPlacement = Dock.Top, IsSynchronizedWithCurrentItem = true};
                    foreach (var page in _viewModel.Pages)
                    {
                        var tabItem = new TabItem();
                        var label = new TextBlock {Text = page.Title};
                        tabItem.Header = label;
                        tabItem.Content = page.PageView;
                        tabs.Items.Add(tabItem);
                    }

                    content = tabs;
                }

                ClientArea.Content = content;
            }
        }

        private void OnOk(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the modal dialog, and ShowDialog returns true.
            DialogResult = true;
        }

        private void OnMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Clicking the dialog background pulls keyboard focus off whichever control held it.
            ForFocus.Focus();
        }
    }
}
