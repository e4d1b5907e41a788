using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Root canvas for dataflow diagram.
    /// </summary>
    public class DataflowDiagramCanvas : RootDiagramCanvas
    {
        private static readonly PlatformDependencyProperty _showGridProperty = PlatformDependencyProperty.Register<bool>(
            "ShowGrid",
            typeof(DataflowDiagramCanvas),
            false,
            OnShowGridChanged
        );

        /// <summary>
        /// Initializes a new instance of the DataflowDiagramCanvas class.
        /// </summary>
        public DataflowDiagramCanvas()
        {
            DesignerSurfaceProperties.SetCanShowGridlines(this, true);
            DesignerSurfaceProperties.SetCanSnapToGrid(this, true);
            DesignerSurfaceProperties.SetCanSnapToObjects(this, false);

            // Initial snap and gridline settings come from the stored preferences, so a user's
            // choice survives restarts.
            DesignerSurfaceProperties.SetSnapToGrid(this, DiagramSnapToGrid);
            DesignerSurfaceProperties.SetShowGridlines(this, DiagramShowGridlines);
            DesignerSurfaceProperties.SetSnapToObjects(this, false);
            // Gridlines every 20 units fall on every fourth snap step of 5.
            DesignerSurfaceProperties.SetSnapToGridSize(this, new SMSize(5, 5));
            DesignerSurfaceProperties.SetGridlineSpacing(this, new SMSize(20, 20));
            DesignerSurfaceProperties.SetShowArrangementLines(this, false);
            // Ties the ShowGrid property to the stored DiagramShowGridlines preference, defaulting
            // to false, so preference changes reach the surface through OnShowGridChanged.
            PreferencesHelper.BindToPreference(this, _showGridProperty, typeof(DataflowDiagramCanvas), nameof(DiagramShowGridlines), false);

            PlatformInitialize();
        }

        private void PlatformInitialize()
        {
            DefaultStyleKey = typeof(DataflowDiagramCanvas);
            AllowDrop = true;
            // Only under test code do the text font family and size come from the stock diagram
            // font.
            if (GlobalTestingState.IsInTestCode)
            {
                SetValue(TextElement.FontFamilyProperty, NationalInstruments.SourceModel.StockDiagramGeometries.Font.AsWpfFontFamily);
                SetValue(TextElement.FontSizeProperty, (double)NationalInstruments.SourceModel.StockDiagramGeometries.Font.Size);
            }
        }

        /// <summary>
        /// Utility Property to support two-way binding of SnapToGrid option to a state in this class and the view of this class
        /// We need this to persist the user's setting of this option in across application restarts.
        /// </summary>
        public static bool DiagramSnapToGrid
        {
            get
            {
                // With no stored value, snapping to the grid is on by default.
                return PreferencesHelper.GetPreference(typeof(DataflowDiagramCanvas), nameof(DiagramSnapToGrid), true);
            }
            set
            {
                PreferencesHelper.SetPreference(typeof(DataflowDiagramCanvas), nameof(DiagramSnapToGrid), value);
            }
        }

        /// <summary>
        /// Utility Property to support two-way binding of ShowGrid option to a state in this class and the view of this class
        /// We need this to persist the user's setting of this option in across application restarts.
        /// </summary>
        public static bool DiagramShowGridlines
        {
            get
            {
                // With no stored value, gridlines are hidden by default.
                return PreferencesHelper.GetPreference(typeof(DataflowDiagramCanvas), nameof(DiagramShowGridlines), false);
            }
            set
            {
                PreferencesHelper.SetPreference(typeof(DataflowDiagramCanvas), nameof(DiagramShowGridlines), value);
            }
        }

        private static void OnShowGridChanged(PlatformVisual source, DependencyPropertyChangedEventArgs args)
        {
            if (args.NewValue != args.OldValue)
            {
                // Pushes the bound value onto the surface so the visible grid follows the
                // preference.
                DesignerSurfaceProperties.SetShowGridlines(source, (bool)args.NewValue);
            }
        }

        public override void UpdateGridVisibility()
        {
            // The base call runs first, so the gridline state read next is whatever the base
            // leaves.
            base.UpdateGridVisibility();

            var showGridlines = DesignerSurfaceProperties.GetShowGridlines(this);
            // Writes the preference only when the surface state differs, so an unchanged grid
            // causes no preference write.
            if (showGridlines != DiagramShowGridlines)
            {
                DiagramShowGridlines = showGridlines;
            }
        }

        /// <summary>
        /// Marks the Tab key as handled when no modifier keys, or only the Shift key, are down.
        /// </summary>
        /// <param name="e">Data relating to KeyDown events.</param>
        protected override void OnKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Only plain Tab and Shift+Tab are consumed; Tab with Ctrl, Alt or other modifiers
            // still propagates. The base handler always sees the key first.
            if (e.Key == Key.Tab && (!KeyboardHelpers.AreAnyModifierKeysDown() || KeyboardHelpers.IsJustShiftKeyDown()))
            {
                e.Handled = true;
            }
        }
    }
}
