using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Composition.Localization.Restricted;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Define the class <c>_identifier_</c>.
    /// </summary>
    public partial class OutOfBrowserPage : UserControl, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OutOfBrowserPage" /> class.
        /// </summary>
        public OutOfBrowserPage()
        {
            // All named elements in the InitializeComponent tree are available as members 
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the <c>_identifier_</c>.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Called when [imports satisfied].
        /// </summary>
        public void OnImportsSatisfied()
        {
            CompositionBatch compositionBatch = new CompositionBatch();
            compositionBatch.AddPart(_studioWindow);
            Host.CompositionContainer.Compose(compositionBatch);
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void OnResizeLeft(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Application.Current.MainWindow.DragResize(WindowResizeEdge.Left);
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void OnResizeRight(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Application.Current.MainWindow.DragResize(WindowResizeEdge.Right);
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void OnResizeBottom(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Application.Current.MainWindow.DragResize(WindowResizeEdge.Bottom);
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void OnClose(object sender, RoutedEventArgs e)
        {
            System.Windows.Application.Current.MainWindow.Close();
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void OnMaximize(object sender, RoutedEventArgs e)
        {
            if (System.Windows.Application.Current.MainWindow.WindowState == WindowState.Maximized)
            {
                System.Windows.Application.Current.MainWindow.WindowState = WindowState.Normal;
            }
            else
            {
                System.Windows.Application.Current.MainWindow.WindowState = WindowState.Maximized;
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void OnMinimize(object sender, RoutedEventArgs e)
        {
            System.Windows.Application.Current.MainWindow.WindowState = WindowState.Minimized;
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void OnResizeCorner(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Application.Current.MainWindow.DragResize(WindowResizeEdge.BottomRight);
        }
    }
}
