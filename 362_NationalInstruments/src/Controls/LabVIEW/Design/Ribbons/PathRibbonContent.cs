/*
 * Builds the ribbon group for combining and boolean-combining path shapes. PathRibbonContent wraps
 * the selected items' views in one PathRibbonGroup, which keeps its own copy of that selection.
 * The group binds four shared static commands (combine, intersection, union, subtraction). Their
 * CanExecute handlers inspect the copied selection's geometry, and their Executed handlers pass
 * the group itself to PathHelpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.Controls.LabVIEW.Design.ShapeBuilders;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;
using System.Windows.Controls.Primitives;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Shape Ribbon that exposes manipulation of Shape Properties
    /// </summary>
    [ExportProvideRibbonContent(typeof(PathModelElement), typeof(Path))]
    public class PathRibbonContent : IProvideRibbonContent
    {
        /// <summary>
        /// One group is created per call from the selection's View elements; the Select is lazy and
        /// is only enumerated inside the group's constructor.
        /// </summary>
        public IEnumerable<Control> CreateRibbonContent(IEnumerable<IDesignerItem> elements)
        {
            return new Control[]{new PathRibbonGroup(elements.Select(item => item.View))};
        }

        public IEnumerable<string> GetEditingContexts(IEnumerable<IDesignerItem> elements)
        {
            // No editing contexts are named, unlike the password box ribbon's
            // "ControlSelectionContext".
            return null;
        }
    }

    public partial class PathRibbonGroup : RibbonGroup
    {
        /// <summary>
        /// A fixed copy of the selection taken at construction; both CanExecute checks read only
        /// this list, so it does not follow later selection changes.
        /// </summary>
        private List<FrameworkElement> _selectedElements;

        public PathRibbonGroup(IEnumerable<FrameworkElement> selection)
        {
            // AddRange enumerates the lazy Select exactly once, so the View of each item is read a
            // single time rather than on every CanExecute query.
            _selectedElements = new List<FrameworkElement>();
            _selectedElements.AddRange(selection);
            // Must run before the Command assignments below, because the named buttons such as
            // _makePath are created from the group's markup and are null until then.
            this.InitializeComponent();

            // Each button gets its command, and a matching binding on this group routes that
            // command's CanExecute and Executed to the handlers here. Intersection, union and
            // subtraction all share one CanExecute handler.
            _makePath.Command = MakePathCommand;
            this.GetCommandBindings().Add(new CommandBinding(MakePathCommand, OnMakePath, OnUpdateMakePath));

            _intersectArea.Command = IntersectionCommand;
            this.GetCommandBindings().Add(new CommandBinding(IntersectionCommand, OnIntersectArea, OnUpdateAreaOperation));

            _unionArea.Command = UnionCommand;
            this.GetCommandBindings().Add(new CommandBinding(UnionCommand, OnUnionArea, OnUpdateAreaOperation));

            _subtractArea.Command = SubtractionCommand;
            this.GetCommandBindings().Add(new CommandBinding(SubtractionCommand, OnSubtractArea, OnUpdateAreaOperation));
        }

        /// <summary>
        /// The commands are static, so all groups share them and each group adds its own bindings.
        /// Both image arguments use the same resource.
        /// </summary>
        public static readonly RibbonCommand MakePathCommand = NationalInstruments.SourceModel.Shell.DocumentCommands.CreateRibbonCommand(
            "Combine",
            typeof(PathRibbonGroup),
            "Resources/makePath.png",
            "Resources/makePath.png");

        public static readonly RibbonCommand IntersectionCommand = NationalInstruments.SourceModel.Shell.DocumentCommands.CreateRibbonCommand(
            "Intersection",
            typeof(PathRibbonGroup),
            "Resources/intersectArea.png",
            "Resources/intersectArea.png");

        public static readonly RibbonCommand UnionCommand = NationalInstruments.SourceModel.Shell.DocumentCommands.CreateRibbonCommand(
            "Union",
            typeof(PathRibbonGroup),
            "Resources/unionArea.png",
            "Resources/unionArea.png");

        public static readonly RibbonCommand SubtractionCommand = NationalInstruments.SourceModel.Shell.DocumentCommands.CreateRibbonCommand(
            "Subtraction",
            typeof(PathRibbonGroup),
            "Resources/subtractArea.png",
            "Resources/subtractArea.png");

        /// <summary>
        /// Enabled state is recomputed from the stored selection each time the command system asks.
        /// </summary>
        public void OnUpdateMakePath(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = ShouldMakePathBeEnabled();
        }

        /// <summary>
        /// Passes the whole group, not the sender, so PathHelpers works from this group.
        /// </summary>
        public void OnMakePath(object sender, ExecutedRoutedEventArgs e)
        {
            PathHelpers.MakePath(this);
        }

        public void OnUpdateAreaOperation(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = ShouldAreaOperationsBeEnabled();
        }

        public void OnIntersectArea(object sender, ExecutedRoutedEventArgs e)
        {
            PathHelpers.IntersectArea(this);
        }

        public void OnUnionArea(object sender, ExecutedRoutedEventArgs e)
        {
            PathHelpers.UnionArea(this);
        }

        public void OnSubtractArea(object sender, ExecutedRoutedEventArgs e)
        {
            PathHelpers.SubtractArea(this);
        }

        /// <summary>
        /// Whether the make path command should be available for the current situation.
        /// </summary>
        private bool ShouldMakePathBeEnabled()
        {
            // Counts figures across the whole selection that are a single straight line. Combining
            // is enabled in three cases: some open figure's start point differs from the end of
            // its last segment, an LVArc is selected directly or as a direct child of a selected
            // Panel, or at least two single-line figures exist. For example, two Paths each
            // holding one LineSegment give numLines 2 and return true; a lone closed rectangle
            // path returns false.
            int numLines = 0;
            foreach (FrameworkElement element in _selectedElements)
            {
                // Only PathGeometry data is inspected; any other geometry type is skipped.
                if (element is Path && (element as Path).Data is PathGeometry)
                {
                    PathGeometry pathGeometry = (element as Path).Data as PathGeometry;
                    foreach (PathFigure kid in pathGeometry.Figures)
                    {
                        // Short-circuit evaluation means Segments[0] is read only when exactly one
                        // segment exists. A single non-line segment, such as one arc, falls to the
                        // else branch instead.
                        if (kid.Segments.Count == 1 && kid.Segments[0] is LineSegment)
                            numLines++;
                        else
                        {
                            // Empty figures are skipped, so Last() never runs on an empty
                            // collection. Closed figures, and open ones whose end lands back on
                            // the start point, are not reasons to enable combining. A two-segment
                            // polyline from (0,0) to (5,5) returns true at once.
                            if (!kid.IsClosed && kid.Segments.Count > 0)
                                if (!kid.StartPoint.Equals(PathHelpers.GetEndOfSegment(kid.Segments.Last())))
                                    return true;
                        }
                    }
                }
                else if (element is LVArc)
                    return true;
                else if (element is Panel)
                {
                    // Only direct children are inspected; an LVArc nested in an inner panel is not
                    // found.
                    foreach (UIElement kid in (element as Panel).Children)
                        if (kid is LVArc)
                            return true;
                }
            }
            // Reached only when no early return fired, so just the straight-line count decides. A
            // single line alone gives false.
            if (numLines > 1)
                return true;

            return false;
        }

        private bool ShouldAreaOperationsBeEnabled()
        {
            // Any boolean area operation needs at least two shapes, so zero or one selected
            // element disables all three commands.
            if (_selectedElements.Count < 2)
                return false;
            foreach (FrameworkElement element in _selectedElements)
            {
                if (element is Path && (element as Path).Data is PathGeometry)
                {
                    PathGeometry pathGeometry = (element as Path).Data as PathGeometry;
                    foreach (PathFigure kid in pathGeometry.Figures)
                    {
                        // Returns true for any figure that is not exactly one LineSegment,
                        // including an empty figure with zero segments. So an ellipse, rectangle,
                        // arc or multi-segment path alongside anything else enables the
                        // operations, while two straight-line paths alone leave them disabled.
                        if (kid.Segments.Count != 1 || !(kid.Segments[0] is LineSegment))
                            return true;
                    }
                }
                else if (element is LVArc)
                    return true;
                else if (element is Ellipse)
                    return true;
                else if (element is Panel)
                {
                    // As in the combine check, only the panel's direct children are searched for
                    // an LVArc.
                    foreach (UIElement kid in (element as Panel).Children)
                    {
                        if (kid is LVArc)
                            return true;
                    }
                }
                else if (element is Rectangle)
                    return true;
            }

            return false;
        }
    }
}
