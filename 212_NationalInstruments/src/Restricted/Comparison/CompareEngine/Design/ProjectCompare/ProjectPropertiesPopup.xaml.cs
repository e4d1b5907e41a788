/*
 * Code-behind for the project properties popup, which keeps the composition host it is given.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Controls;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design.ProjectCompare
{
    public partial class ProjectPropertiesPopup : UserControl
    {
        private readonly ICompositionHost _host;
        public ProjectPropertiesPopup(ICompositionHost host)
        {
            InitializeComponent();
            _host = host;
        }

        /// <summary>
        /// Turns on the ScrollViewerCorrector fix-scrolling setting for each cell scroll viewer as
        /// it initializes; a sender that is not a ScrollViewer is passed as null.
        /// </summary>
        private void DataGridCellScrollViewer_OnInitialized(object sender, EventArgs e)
        {
            ScrollViewerCorrector.SetFixScrolling(sender as ScrollViewer, true);
        }
    }
}
