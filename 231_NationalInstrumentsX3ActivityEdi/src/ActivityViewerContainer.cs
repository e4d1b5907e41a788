/*
 * Wraps a slide viewer and exposes the inner ActivityViewerSlideView, named _slideView, through a
 * read-only property.
 */
using System.Windows.Controls;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// Slide Viewer UserControl
    /// </summary>
    public partial class ActivityViewerContainer : UserControl
    {
        public ActivityViewerSlideView ActivityViewerSlideView
        {
            get { return _slideView; }
        }

        public ActivityViewerContainer()
        {
            InitializeComponent();
        }
    }
}
