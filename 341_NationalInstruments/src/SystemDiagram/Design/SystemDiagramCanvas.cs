using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Defines the <see cref="RootDiagramCanvas"/> for the System Diagram.
    /// </summary>
    internal sealed class SystemDiagramCanvas : RootDiagramCanvas
    {
        /// <summary>
        /// The Type name of the system diagram canvas.
        /// </summary>
        public const string TypeName = "NationalInstruments.SystemDiagram.Design.SystemDiagramCanvas";

        private static readonly string _showGridlinesName = "SystemDiagramShowGridlines";

        static SystemDiagramCanvas()
        {
            // Set a background that is hit testable to ensure that all right-clicks
            // are handled within the Canvas rather than routed outside.
            Panel.BackgroundProperty.OverrideMetadata(typeof(SystemDiagramCanvas), new FrameworkPropertyMetadata(Brushes.Transparent));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemDiagramCanvas"/> class.
        /// </summary>
        public SystemDiagramCanvas()
        {
            // Set it up so that snapping and alignment is enabled
            DesignerSurfaceProperties.SetCanShowGridlines(this, true);
            DesignerSurfaceProperties.SetCanSnapToGrid(this, true);
            DesignerSurfaceProperties.SetCanSnapToObjects(this, true);
            DesignerSurfaceProperties.SetSnapToGrid(this, true);
            // Grid snapping is on while object snapping starts off, although the canvas still
            // allows turning it on.
            DesignerSurfaceProperties.SetSnapToObjects(this, false);

            // Gridline visibility starts from the stored user preference, which defaults to hidden
            // when no preference has been saved.
            DesignerSurfaceProperties.SetShowGridlines(this, ShowGridlines);

            DesignerSurfaceProperties.SetShowLeftSnaplines(this, true);
            DesignerSurfaceProperties.SetShowRightSnaplines(this, true);
            DesignerSurfaceProperties.SetShowTopSnaplines(this, true);
            DesignerSurfaceProperties.SetShowBottomSnaplines(this, true);
            DesignerSurfaceProperties.SetShowVerticalCenterSnaplines(this, true);
            DesignerSurfaceProperties.SetShowHorizontalCenterSnaplines(this, true);
            DesignerSurfaceProperties.SetShowArrangementLines(this, true);

            // Snapping uses a 5 by 5 step while gridlines are drawn every 20, so four snap steps
            // fall between visible lines.
            DesignerSurfaceProperties.SetSnapToGridSize(this, new Size(5, 5));
            DesignerSurfaceProperties.SetGridlineSpacing(this, new Size(20, 20));
            // This sets a static on DiagramCanvas, so it affects every diagram canvas, not just
            // this instance.
            DiagramCanvas.DrawJunctionDots = false;

            DataContextChanged += OnDataContextChanged;
        }

        /// <summary>
        /// The edit control's document editor carries the diagram policy, so make-space and drag
        /// are re-evaluated whenever the data context changes rather than fixed at construction.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var diagramPolicy = DiagramPolicy.GetAttachedPolicy<IDiagramPolicy>((NationalInstruments.Restricted.SystemDiagram.Design.SystemDiagramEditControl)DesignerEditControl.DocumentEditor);

            // MakeSpace will make the canvas expand when dropping items from the palette on, but
            // this isn't what we want when using FitNodesToEditControl.
            DesignerSurfaceProperties.SetAllowMakeSpace(this, !diagramPolicy.FitNodesToEditControl);

            // We need to turn off drag for fit nodes columns because DragBehavior calls DesiredSurfaceArea.Set which produces
            // an unwanted side-effect.
            DesignerSurfaceProperties.SetAllowDrag(this, !diagramPolicy.FitNodesToEditControl);
        }

        /// <summary>
        /// Stored per type, so the setting is shared by every system diagram canvas rather than
        /// kept per document.
        /// </summary>
        private static bool ShowGridlines
        {
            get { return PreferencesHelper.GetPreference<bool>(typeof(SystemDiagramCanvas), _showGridlinesName, false); }
            set { PreferencesHelper.SetPreference(typeof(SystemDiagramCanvas), _showGridlinesName, value); }
        }

        /// <inheritdoc/>
        public override void UpdateGridVisibility()
        {
            base.UpdateGridVisibility();

            // The surface value is the source of truth after the base update; the preference is
            // written only when it differs, so repeated updates don't rewrite an unchanged
            // preference.
            bool gridVisible = DesignerSurfaceProperties.GetShowGridlines(this);
            if (gridVisible != ShowGridlines)
            {
                ShowGridlines = gridVisible;
            }
        }
    }
}
