using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Primitives.Tables.Annotations;
using NationalInstruments.Core;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// Adorner for ComboBox cells in Shell
    /// </summary>
    public class ShellComboBoxCellAdorner : ComboBoxAdorner
    {
        /// <summary>
        /// The icon is created lazily on the first InitializeIconIfNecessary call and then reused
        /// for every later draw.
        /// </summary>
        private NineGridData _iconNineGrid;

        /// <summary>
        /// Creates an Adorner for the cell containing the ComboBox.
        /// </summary>
        /// <param name="table">Table</param>
        /// <param name="adornedElement">Adorned Element</param>
        public ShellComboBoxCellAdorner(ITable table, UIElement adornedElement) : base(table, adornedElement)
        {   
        }

        /// <summary>
        /// Load a new vector image.
        /// </summary>
        protected override void InitializeIconIfNecessary()
        {
            // This guard makes repeated initialization cheap, so the vector image is parsed only
            // once for each adorner.
            if (_iconNineGrid != null)
            {
                return;
            }
            _iconNineGrid =  new NineGridData
            {
                VectorSource = NineGridParsing.LoadVectorImage(typeof(PlatformFrameworkResourceKey), "Resources/ShellComboBoxCellAdorner_25.xml")
            };
        }

        /// <summary>
        /// Create the icon.
        /// </summary>
        /// <param name="drawingContext">Drawing Context.</param>
        /// <param name="rect">Renctangle to draw into.</param>
        protected override void DrawIconCore(DrawingContext drawingContext, Rect rect)
        {
            // This assumes InitializeIconIfNecessary has already run; otherwise _iconNineGrid is
            // null and this throws.
            _iconNineGrid.Render(this, drawingContext, rect);
        }

        /// <summary>
        /// The height of the icon.
        /// </summary>
        protected override double IconHeight => 25d;

        /// <summary>
        /// The width of the icon.
        /// </summary>
        protected override double IconWidth => 25d;
    }
}
