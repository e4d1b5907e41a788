using NationalInstruments.Core;
using NationalInstruments.Shell;
using System;
using System.Windows;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design
{
    /// <summary>
    /// Represents a factory for producing zoom controls for compare
    /// </summary>
    public class CompareZoomControlFactory : VisualFactory
    {
        /// <summary>
        /// The default width of the zoom control
        /// </summary>
        public static readonly double LargeZoomControlWidth = 148;

        /// <summary>
        /// A smaller width of the zoom control
        /// </summary>
        public static readonly double SmallZoomControlWidth = 69;

        // reference to compare document object, used in our case to fetch the display options
        private readonly CompareDocument _ownerCompareDocument;
        /// <summary>
        /// True builds the left zoom control and false builds the right one.
        /// </summary>
        private readonly bool _isLeft;

        /// <summary>
        /// Constructor
        /// </summary>
        public CompareZoomControlFactory(CompareDocument compareDocument, bool isLeft)
        {
            _ownerCompareDocument = compareDocument;
            _isLeft = isLeft;
            this.ShowToolTip = true;
        }
        /// <summary>
        /// Create visual
        /// </summary>
        /// <returns></returns>
        protected override PlatformVisual CreateVisual()
        {
            ZoomControl zoomControl = new ZoomControl(null, 1.0, true);

            if (_isLeft)
            {
                // The left control gets 10 px on both sides, the right control only on its right,
                // so the pair sits evenly across the header.
                zoomControl.Margin = new Thickness(10, 0, 10, 0);
                // Each creation replaces the document's stored zoom control for that side.
                _ownerCompareDocument.LeftZoomControl = zoomControl;
            }
            else
            {
                zoomControl.Margin = new Thickness(0, 0, 10, 0);
                _ownerCompareDocument.RightZoomControl = zoomControl;
            }

            // To achive the left and right alignment for logo in the comparison document, we should use a fix width for zoom control
            zoomControl.Width = LargeZoomControlWidth;
           
            // Visibility is applied once loaded, using _isLeft as the flag: the left control is
            // shown and the right one hidden.
            zoomControl.Loaded += (sender, args) =>
            {
                this.ShowZoomControl(zoomControl, _isLeft);
            };
            return zoomControl;
        }

        private void ShowZoomControl(ZoomControl zoomControl, bool show)
        {
            // A control that is not an ICommandSourceEx keeps its default visibility.
            var commandSourceEx = zoomControl as ICommandSourceEx;
            if (commandSourceEx != null)
            {
                ((BaseCommandParameter)commandSourceEx.CommandParameter).Visible = show;
            }
        }
    }
}
