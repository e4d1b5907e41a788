/*
 * Holds several WPF designer helpers. A loop tunnel adorner wires its two buttons to diagram
 * commands. A grouper moves selected front panel elements into a Grouper model element and back
 * out again, working only through model transactions. A converter turns RepeatBehavior values into
 * text and back, and an exported placement helper builds shape tools. Path elements cannot sit in
 * a group directly, so grouping and ungrouping rebuild them through MakeNewPath, which can rescale
 * their geometry with ScaleVertices. PanelGrouper's static constructor sets the GroupingHelpers
 * property identifiers the first time the class is touched, so CreateGroup and Ungroup always see
 * them set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows;
using System.Windows.Shapes;

using NationalInstruments.Design;
using NationalInstruments.ShellControls;
using NationalInstruments.Controls;
using NationalInstruments.Composition;

using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.LabVIEW.CoreRuntime.SourceModel;

namespace NationalInstruments.LabVIEW.VI.Design
{
    using Controls = global::NationalInstruments.Controls;
    using SourceModel = global::NationalInstruments.SourceModel;

    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public partial class LoopTunnelAdorner : UserControl
    {
        /// <summary>
        /// The tunnel control passed to the constructor; it is assigned once and never replaced.
        /// </summary>
        private LoopTunnelControl _adornedElement;

        public LoopTunnelAdorner(LoopTunnelControl adornedElement)
        {
            // InitializeComponent must run first so the named XAML parts _autoIndex and
            // _convertToShift exist; setting their commands before it would dereference null
            // fields.
            InitializeComponent();

            _adornedElement = adornedElement;

            // The two buttons raise the shared diagram node commands rather than calling tunnel
            // logic here, so the command handlers decide what happens to the tunnel.
            _autoIndex.Command = VIDiagramNodeCommands.LoopTunnelAutoIndex;
            _convertToShift.Command = VIDiagramNodeCommands.LoopTunnelReplaceWithShiftRegister;
        }       
    }

    /// <summary>
    /// A private constructor and static members mean the class is only used through CreateGroup and
    /// Ungroup.
    /// </summary>
    public sealed class PanelGrouper
    {
        private PanelGrouper() { }
        /// <summary>
        /// Runs before the first static member access, so the four Grouper attached-property
        /// identifiers (Left, Top, RelativeWidth, RelativeHeight) are set before any grouping call.
        /// </summary>
        static PanelGrouper()
        {
            GroupingHelpers.GrouperLeft = new SourceModel.Modeling.Proxy.PropertyIdentifier("Left", typeof(Grouper));
            GroupingHelpers.GrouperTop = new SourceModel.Modeling.Proxy.PropertyIdentifier("Top", typeof(Grouper));
            GroupingHelpers.GrouperRelativeWidth = new SourceModel.Modeling.Proxy.PropertyIdentifier("RelativeWidth", typeof(Grouper));
            GroupingHelpers.GrouperRelativeHeight = new SourceModel.Modeling.Proxy.PropertyIdentifier("RelativeHeight", typeof(Grouper));
        }

        /// <summary>
        /// Builds a Grouper model element under the model parent of the first selected visual and
        /// moves each selected, unowned child of parent into it. The work happens in two nested
        /// transactions inside one atomic action: the first creates and fills the group, the second
        /// resets child margins and moves the label. Apart from the zero check, size is not read;
        /// selList is searched as a whole.
        /// </summary>
        public static GrouperModelElement CreateGroup(Panel parent, FrameworkElement[] selList, int size)
        {
            // Only zero is rejected; the first selected element then decides the model parent of
            // the whole group.
            if (size == 0)
                throw new ArgumentException("Empty selection list should never happen");

            FrameworkElement firstSelected = selList[0];
            // The group is added to this element's model parent, so every grouped element is taken
            // to share that parent.
            SourceModel.Modeling.Element parentModelRoot = DesignerNodeHelpers.GetModelForVisual(firstSelected).Parent;
            // Climbs the ancestors to the enclosing SourceFile to reach its composition host;
            // First throws InvalidOperationException if no SourceFile is found.
            var host = (parentModelRoot.GetAncestors().First(e => e is SourceModel.Modeling.SourceFile) as SourceModel.Modeling.SourceFile).Host;
            var fact = host.CompositionContainer.GetExportedValue<SourceModel.Modeling.Proxy.XamlElementFactory>();
            // The group is created before any transaction opens, but it only enters the model
            // inside the first transaction.
            var group = fact.FromType(typeof(Grouper)) as GrouperModelElement;
            // The atomic action and outer transaction make both inner transactions undo as one
            // user step named "Create a group".
            using (parentModelRoot.TransactionManager.BeginAtomicAction())
            using (var groupTransaction = parentModelRoot.TransactionManager.BeginTransaction("Create a group", TransactionPurpose.User))
            {
                // create temporary entities on which to perform the group action
                using (var tempLabItemTransaction = parentModelRoot.TransactionManager.BeginTransaction("Create group parts", TransactionPurpose.User))
                {
                    // NoStretch stays true while children are added and is reset to false only in
                    // the finalize transaction.
                    group.NoStretch = true;
                    group.SetValueProperty(new SourceModel.Modeling.Proxy.PropertyIdentifier("HorizontalAlignment"), HorizontalAlignment.Left);
                    group.SetValueProperty(new SourceModel.Modeling.Proxy.PropertyIdentifier("VerticalAlignment"), VerticalAlignment.Top);
                    // If the parent itself is a qualified scope, the name is made unique within
                    // it; otherwise it uses the parent's enclosing scope.
                    var parentScope = parentModelRoot as SourceModel.Naming.IQualifiedScope
                        ?? parentModelRoot.GetParentScope();
                    group.Name = new SourceModel.Naming.QualifiedName(parentScope.GetUniqueName("Grouper"));
                    parentModelRoot.Children.Add(group);
                    // Walking the panel's children rather than the selection keeps panel order:
                    // with children [A, B, C] and selection [C, A], A is grouped before C.
                    for (int i = 0; i < parent.Children.Count; i++)
                    {
                        // A reference match against the selection; visuals not in selList are
                        // skipped.
                        FrameworkElement s = selList.FirstOrDefault(f => f == parent.Children[i]);
                        if (s != null)
                        {
                            FrontPanelModelElement groupedModel = DesignerNodeHelpers.GetModelForVisual(s) as FrontPanelModelElement;

                            if (groupedModel.GetOwnerElement() == null) // if it's owned by another object, we don't touch it.
                            {
                                // Geometry can't be grouped, so create a path wrapper if selected item is a geometry
                                if (groupedModel.ReflectedType == typeof(Path) && parent is Canvas)
                                {
                                    // The wrapper is a copy of the Path with no point scaling; the
                                    // old model's bindings are cleared and it is removed from the
                                    // parent before the wrapper takes its place in the group.
                                    FrontPanelModelElement pathWrapper = MakeNewPath(host, groupedModel, false);
                                    VirtualInstrument vi = VirtualInstrument.GetVirtualInstrument(groupedModel);
                                    if (vi != null)
                                        vi.BindingManager.ClearBindings(groupedModel);
                                    parentModelRoot.Children.Remove(groupedModel);
                                    groupedModel = pathWrapper;
                                }
                                GroupingHelpers.AddElementToGroup(group, groupedModel);
                            }
                        }
                    }
                    // Committing here lets the finalize transaction work on children that are
                    // already in the group.
                    tempLabItemTransaction.Commit();
                }
                // end temporary entities creation


                using (var finalizeTransaction = parentModelRoot.TransactionManager.BeginTransaction("Finalize group parts", TransactionPurpose.User))
                {
                    // use ForEach instead of proper loop because compiler predicts changes to value being enumerated at edit time.
                    group.Children.ForEach(e => (e as FrontPanelModelElement).SetValueProperty(new SourceModel.Modeling.Proxy.PropertyIdentifier("Margin"), new Thickness()));
                    // Stretching is turned back on only after every child's margin is zeroed.
                    group.NoStretch = false;

                    // Example: a group with Canvas.Top 100 gets its label at Canvas.Top 80, 20
                    // units above it.
                    var buddy = (SourceModel.Modeling.Proxy.XamlElement)group.GetBuddyElement("Label");
                    if (buddy != null)
                    {
                        buddy.SetValueProperty(SourceModel.Modeling.Proxy.PropertyIdentifier.CanvasTop, (((double)group.GetValueProperty(SourceModel.Modeling.Proxy.PropertyIdentifier.CanvasTop))) - 20);
                    }
                    finalizeTransaction.Commit();
                }

                // The outer transaction commits only after both inner ones, so a failure before
                // this point leaves no group in the model.
                groupTransaction.Commit();
            }
            return group;
        }

        /// <summary>
        /// Reverses CreateGroup. It reads the group's position and size, converts each child's
        /// relative Grouper values into absolute positions in the group's parent, and inserts the
        /// children where the group stood. Each restored model is appended to tempList, and the
        /// group is deleted, all in one transaction.
        /// </summary>
        public static void Ungroup(Panel parent, Panel group, List<SourceModel.Modeling.Proxy.XamlElement> tempList)
        {
            var groupModelRoot = DesignerNodeHelpers.GetModelForVisual(group) as SourceModel.Modeling.Proxy.XamlElement;
            var groupParent = groupModelRoot.Parent;
            var host = (groupParent.GetAncestors().First(e => e is SourceModel.Modeling.SourceFile) as SourceModel.Modeling.SourceFile).Host;
            // The group's parent must implement IChildPositioner; the same cast is used later to
            // place each child.
            Point groupPoint = (groupParent as SourceModel.Modeling.Proxy.IChildPositioner).GetChildPosition(groupModelRoot);
            double groupX = groupPoint.X;
            double groupY = groupPoint.Y;
            double groupW = (double)groupModelRoot.GetValueProperty(SourceModel.Modeling.Proxy.PropertyIdentifier.Width);
            double groupH = (double)groupModelRoot.GetValueProperty(SourceModel.Modeling.Proxy.PropertyIdentifier.Height);

            using (var groupTransaction = groupParent.TransactionManager.BeginTransaction("Ungroup front panel elements", TransactionPurpose.User))
            {
                // The children are copied to an array first, because the loop removes them from
                // the group as it goes.
                var children = group.Children.Cast<UIElement>().ToArray();
                // Children are inserted from the group's old index onward, keeping their order: a
                // group at index 3 with two children puts them at 3 and 4, which pushes the group
                // to 5 before it is deleted.
                int startingIdx = groupParent.Children.IndexOf(groupModelRoot);
                int insertAdjustment = 0;
                for (int i = 0; i < children.Length; i++)
                {
                    FrameworkElement fe = children[i] as FrameworkElement;
                    FrontPanelModelElement childModel = (FrontPanelModelElement)DesignerNodeHelpers.GetModelForVisual(fe);
                    // A child owned by a Path element only loses its Grouper values and is
                    // removed; it is not reinserted, repositioned or added to tempList.
                    if (childModel.GetOwnerElement() is SourceModel.Modeling.Proxy.XamlElement
                        && (childModel.GetOwnerElement() as SourceModel.Modeling.Proxy.XamlElement).ReflectedType == typeof(Path))
                    {
                        childModel.ClearValueProperty(new SourceModel.Modeling.Proxy.PropertyIdentifier("Left", typeof(Controls.Grouper)), true);
                        childModel.ClearValueProperty(new SourceModel.Modeling.Proxy.PropertyIdentifier("Top", typeof(Controls.Grouper)), true);
                        childModel.ClearValueProperty(new SourceModel.Modeling.Proxy.PropertyIdentifier("RelativeWidth", typeof(Controls.Grouper)), true);
                        childModel.ClearValueProperty(new SourceModel.Modeling.Proxy.PropertyIdentifier("RelativeHeight", typeof(Controls.Grouper)), true);
                        childModel.Remove();
                        continue;
                    }

                    // The relative values are fractions of the group size. Example: a group at
                    // (50, 40) sized 200x100 with a child at Left 0.25, Top 0.5 and RelativeWidth
                    // 0.5 gives childX 50, childY 50 and childW 100, so the child ends at (100,
                    // 90).
                    double childX = Controls.Grouper.GetLeft(fe) * groupW;
                    double childY = Controls.Grouper.GetTop(fe) * groupH;
                    double childW = Controls.Grouper.GetRelativeWidth(fe) * groupW;
                    double childH = Controls.Grouper.GetRelativeHeight(fe) * groupH;
                    // These are read before the Grouper values are cleared; NaN marks a size that
                    // is not set, and such sizes are left alone below.
                    double width = (double)childModel.GetValueProperty(SourceModel.Modeling.Proxy.PropertyIdentifier.Width);
                    double height = (double)childModel.GetValueProperty(SourceModel.Modeling.Proxy.PropertyIdentifier.Height);

                    // Clearing the attached Grouper values before reinsertion keeps stale group
                    // coordinates from travelling into the parent.
                    childModel.ClearValueProperty(new SourceModel.Modeling.Proxy.PropertyIdentifier("Left", typeof(Controls.Grouper)), true);
                    childModel.ClearValueProperty(new SourceModel.Modeling.Proxy.PropertyIdentifier("Top", typeof(Controls.Grouper)), true);
                    childModel.ClearValueProperty(new SourceModel.Modeling.Proxy.PropertyIdentifier("RelativeWidth", typeof(Controls.Grouper)), true);
                    childModel.ClearValueProperty(new SourceModel.Modeling.Proxy.PropertyIdentifier("RelativeHeight", typeof(Controls.Grouper)), true);

                    // Ungroup Path hack:
                    if (childModel.ReflectedType == typeof(Path))
                    {
                        // We can't ungroup Path elements because the Path.Data is not updated if we just read the
                        // wrapper (Width, Height, Data) values and update the child point coordinates.  The only way
                        // to update Path.Data to the new dimensions is to recreate the elements from scratch.
                        // So we make a new Path with scaled data, replace the old Path, and add the new one to the panel.
                        FrontPanelModelElement pathWrapper = MakeNewPath(host, childModel, true);
                        // As in CreateGroup, the old Path's bindings are cleared before it leaves
                        // the group and the rebuilt copy replaces it.
                        VirtualInstrument vi = VirtualInstrument.GetVirtualInstrument(childModel);
                        if (vi != null)
                            vi.BindingManager.ClearBindings(childModel);
                        (groupModelRoot.Children).Remove(childModel);
                        childModel = pathWrapper;                        
                    }

                    //Restore targets position
                    groupParent.Children.Insert(startingIdx + insertAdjustment, childModel);
                    // Absolute position is the child's offset inside the group plus the group's
                    // own origin.
                    double childModelX = childX + groupX;
                    double childModelY = childY + groupY;
                    (groupParent as SourceModel.Modeling.Proxy.IChildPositioner).SetChildLeftPosition(childModel, childModelX);
                    (groupParent as SourceModel.Modeling.Proxy.IChildPositioner).SetChildTopPosition(childModel, childModelY);
                    // Only children with an explicit width or height get the scaled size;
                    // auto-sized children keep sizing themselves.
                    if (!double.IsNaN(width))
                        (groupParent as SourceModel.Modeling.Proxy.IChildPositioner).SetChildWidth(childModel, childW);
                    if (!double.IsNaN(height))
                        (groupParent as SourceModel.Modeling.Proxy.IChildPositioner).SetChildHeight(childModel, childH);
                    // tempList is supplied by the caller and receives the restored elements in
                    // panel order.
                    tempList.Add(childModel);
                    insertAdjustment++;
                }
                // The group is deleted only after every child has been moved out of it.
                groupModelRoot.Delete();
                groupTransaction.Commit();
            }
        }

        #region Ungroup Path Hack

        /// <summary>
        /// Copies the Path model through the factory under the same reflected type. When
        /// scalePoints is true, it clears Width and Height on the copy and scales the copy's
        /// geometry so the drawn shape matches the old element's size. Any Label buddy is moved
        /// from the old model to the copy, which is returned.
        /// </summary>
        private static FrontPanelModelElement MakeNewPath(ICompositionHost host, FrontPanelModelElement old, bool scalePoints)
        {
            var factory = host.CompositionContainer.GetExportedValue<SourceModel.Modeling.Proxy.XamlElementFactory>();
            // FromXamlElement builds the wrapper from the old element, so its property values,
            // including Data, come across before any scaling.
            FrontPanelModelElement pathWrapper = (FrontPanelModelElement)factory.FromXamlElement(old, old.ReflectedType);
            if (scalePoints)
            {
                pathWrapper.ClearValueProperty(new SourceModel.Modeling.Proxy.PropertyIdentifier("Width"), true);
                pathWrapper.ClearValueProperty(new SourceModel.Modeling.Proxy.PropertyIdentifier("Height"), true);
            }
            pathWrapper.AddProxiedObject();
            if (scalePoints)
            {
                double oldWidth = (double)old.GetValueProperty(new SourceModel.Modeling.Proxy.PropertyIdentifier("Width"));
                double oldHeight = (double)old.GetValueProperty(new SourceModel.Modeling.Proxy.PropertyIdentifier("Height"));
                double strokeW = (double)old.GetValueProperty(new SourceModel.Modeling.Proxy.PropertyIdentifier("StrokeThickness"));
                // Data must be a PathGeometry or null here; any other geometry type fails the
                // cast.
                PathGeometry pg = (PathGeometry)pathWrapper.GetValueProperty(new SourceModel.Modeling.Proxy.PropertyIdentifier("Data"));
                if (pg != null)
                {
                    // The bounds are widened by the stroke thickness. Example: bounds (0,0,100x50)
                    // with stroke 2 become (-1,-1,102x52), and an old size of 204x104 then scales
                    // both axes by 2.
                    Rect pgBounds = pg.Bounds;
                    pgBounds.X -= (strokeW / 2);
                    pgBounds.Width += strokeW;
                    pgBounds.Y -= (strokeW / 2);
                    pgBounds.Height += strokeW;

                    // The argument order passes the geometry bounds as the old size and the
                    // element's size as the new size.
                    ScaleVertices(pg, pgBounds.Width, oldWidth, pgBounds.Height, oldHeight);
                }
            }
            var label = old.GetBuddyElement("Label") as FrontPanelModelElement;
            if (label != null)
            {
                old.RemoveBuddy("Label");
                pathWrapper.AddBuddyElement(label, "Label");
                label.SetOwnerElement(pathWrapper);
            }
            return pathWrapper;
        }

        /// <summary>
        /// Scales only the first figure, multiplying each point by newWidth/oldWidth and
        /// newHeight/oldHeight about the origin. A zero old size gives an infinite or NaN factor
        /// under double division. An empty figure list returns at once, and an unrecognised segment
        /// type throws.
        /// </summary>
        private static void ScaleVertices(PathGeometry pg, double oldWidth, double newWidth, double oldHeight, double newHeight)
        {
            if (pg.Figures.Count == 0)
                return;

            double wScale = newWidth / oldWidth;
            double hScale = newHeight / oldHeight;

            // Any figures after the first are left unscaled.
            var fig = pg.Figures[0];
            Point start = fig.StartPoint;
            // Scaling is about (0,0), not the bounds corner, so an offset geometry moves as well
            // as resizes.
            fig.StartPoint = new Point(start.X * wScale, fig.StartPoint.Y * hScale);

            if (fig.Segments.Count == 0)
                return;

            foreach (var s in fig.Segments)
            {
                if (s is PolyLineSegment)
                {
                    var line = s as PolyLineSegment;
                    // Scaled points are gathered in a new list and then written back into the
                    // emptied collection, rather than replaced while it is being enumerated.
                    var listOfScaledPoints = new List<Point>();
                    foreach (var pt in line.Points)
                    {
                        var newPt = pt;
                        newPt.X = pt.X * wScale;
                        newPt.Y = pt.Y * hScale;
                        listOfScaledPoints.Add(newPt);
                    }
                    line.Points.Clear();
                    foreach (var newSegmentPt in listOfScaledPoints)
                    {
                        line.Points.Add(newSegmentPt);
                    }
                }
                else if (s is QuadraticBezierSegment)
                {
                    // Point is a struct, so it is copied, changed and assigned back; changing
                    // Point1.X through the property directly would not compile.
                    Point pt1 = (s as QuadraticBezierSegment).Point1;
                    pt1.X *= wScale;
                    pt1.Y *= hScale;
                    (s as QuadraticBezierSegment).Point1 = pt1;

                    Point pt2 = (s as QuadraticBezierSegment).Point2;
                    pt2.X *= wScale;
                    pt2.Y *= hScale;
                    (s as QuadraticBezierSegment).Point2 = pt2;
                }
                else if (s is BezierSegment)
                {
                    Point pt1 = (s as BezierSegment).Point1;
                    pt1.X *= wScale;
                    pt1.Y *= hScale;
                    (s as BezierSegment).Point1 = pt1;

                    Point pt2 = (s as BezierSegment).Point2;
                    pt2.X *= wScale;
                    pt2.Y *= hScale;
                    (s as BezierSegment).Point2 = pt2;

                    Point pt3 = (s as BezierSegment).Point3;
                    pt3.X *= wScale;
                    pt3.Y *= hScale;
                    (s as BezierSegment).Point3 = pt3;
                }
                else if (s is LineSegment)
                {
                    Point pt = (s as LineSegment).Point;
                    pt.X *= wScale;
                    pt.Y *= hScale;
                    (s as LineSegment).Point = pt;
                }
                else if (s is ArcSegment)
                {
                    // Only the arc's end point is scaled; its Size radii stay as they were.
                    Point pt = (s as ArcSegment).Point;
                    pt.X *= wScale;
                    pt.Y *= hScale;
                    (s as ArcSegment).Point = pt;
                }
                else
                {
                    // Other segment types, such as PolyBezierSegment, stop the scaling part way,
                    // with earlier segments already changed.
                    throw new ArgumentException("Unknown segment type");
                }
            }
        }

        #endregion

    }

    /// <summary>
    /// Shows RepeatBehavior as text: "Forever", a count such as "3x", or the duration text.
    /// </summary>
    public class RepeatBehaviorConverter : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unboxing means value must be a RepeatBehavior; any other type throws
            // InvalidCastException.
            var x = (System.Windows.Media.Animation.RepeatBehavior)value;
            if (x == System.Windows.Media.Animation.RepeatBehavior.Forever)
                return "Forever";
            else if (!x.HasCount)
                return x.ToString(culture);
            else
                return x.Count.ToString(culture) + "x";
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Example: "3x" loses its trailing x, parses to 3 and gives a count of 3; "2.5x" fails
            // integer parsing and gives 1.
            string str = (string)value;
            if (str == "Forever")
                return System.Windows.Media.Animation.RepeatBehavior.Forever;
            // Only one trailing "x" is stripped before parsing.
            if (str.EndsWith("x", StringComparison.CurrentCulture))
                str = str.Substring(0, str.Length - 1);
            // Any text that does not parse as a non-negative integer falls back to a single
            // repetition, so bad input never raises here.
            int val = 1;
            if (!int.TryParse(str, System.Globalization.NumberStyles.Integer, culture, out val) || val < 0)
                val = 1;
            return new System.Windows.Media.Animation.RepeatBehavior(val);
        }

        #endregion
    }

    /// <summary>
    /// A framework element that provides the placement helper tool for building shapes.
    /// </summary>
    [Export(typeof(IPlacementHelperTool))]
    [ExportMetadata("Key", "ShapeBuilder")]
    public class ShapeElement : FrameworkElement, IPlacementHelperTool
    {
        /// <summary>
        /// Gets or sets the shape of the user control.
        /// </summary>
        public string ShapeType { get; set; }

        /// <summary>
        /// Gets or sets the stroke of the shape that will be drawn.
        /// </summary>
        public Brush Stroke { get; set; }

        /// <summary>
        /// Gets or sets the fill of the shape that will be drawn.
        /// </summary>
        public Brush Fill { get; set; }

        /// <summary>
        /// Gets or sets the current element to draw the shape over.
        /// </summary>
        private SourceModel.Modeling.Element AssociatedElement { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeElement"/> class.
        /// </summary>
        public ShapeElement()
        {
            // Starts with no element, so ToolHelperSetup falls back to this visual's model until
            // Initialize runs.
            AssociatedElement = null;
        }

        /// <summary>
        /// Returns a ShapeBuilderTool for the element set by Initialize, or for the model behind
        /// this visual when that is null or not a XamlElement. ui and placementTool are checked for
        /// null first.
        /// </summary>
        public IDesignerTool ToolHelperSetup(object node, UIElement ui, PlacementTool placementTool)
        {
            Verifier.VerifyArgumentIsNotNull(ui, "ui");
            Verifier.VerifyArgumentIsNotNull(placementTool, "placementtool");
            return new ShapeBuilderTool((AssociatedElement as SourceModel.Modeling.Proxy.XamlElement) ?? (DesignerNodeHelpers.GetModelForVisual(this) as SourceModel.Modeling.Proxy.XamlElement), placementTool);
        }

        /// <summary>
        /// Stores the element that a later ToolHelperSetup call uses in place of this visual's
        /// model.
        /// </summary>
        public void Initialize(SourceModel.Modeling.Element associatedElement)
        {
            AssociatedElement = associatedElement;
        }
    }
}
