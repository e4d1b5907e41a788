using NationalInstruments.Core;
using System.Windows;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.ComponentModel;
using NationalInstruments.SourceModel.Persistence;
using Element = NationalInstruments.SourceModel.Modeling.Element;
using System.Linq;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Class containing NodeProperties for the Designer
    /// </summary>
    public static class DesignerNodeProperties
    {
        #region Dependency Properties

        /// <summary>
        /// Defines the NodeProperty for ShowTerminals.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static readonly DependencyProperty ShowTerminalsProperty = DependencyProperty.RegisterAttached(
            "ShowTerminals",
            typeof(bool),
            typeof(DesignerNodeProperties),
            new FrameworkPropertyMetadata(true));
        
        /// <summary>
        /// Defines the NodeProperty for UseAdornerThumbsProperty.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [PropertyUsage(
            ModelUsage.ModelOnly,
            XamlUsage.DesignOnly)]
        public static readonly DependencyProperty UseAdornerThumbsProperty = DependencyProperty.RegisterAttached(
            "UseAdornerThumbs",
            typeof(bool),
            typeof(DesignerNodeProperties),
            new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Defines the NodeProperty for Moveable.
        /// </summary>
        [PropertyUsage(ModelUsage.ModelOnly, XamlUsage.None)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static readonly DependencyProperty MoveableProperty = DependencyProperty.RegisterAttached(
            "Moveable",
            typeof(bool),
            typeof(DesignerNodeProperties),
            new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Defines the NodeProperty for Scaleable.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [PropertyUsage(
            ModelUsage.ModelOnly,
            XamlUsage.DesignOnly)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Scaleable", Justification = "TODO")]
        public static readonly DependencyProperty ScaleableProperty = DependencyProperty.RegisterAttached(
            "Scaleable",
            typeof(bool),
            typeof(DesignerNodeProperties),
            new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Defines the RotationAngle of an element
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static readonly DependencyProperty RotationAngleProperty =
            DependencyProperty.RegisterAttached(
            "RotationAngle",
            typeof(double),
            typeof(DesignerNodeProperties),
            null);

        /// <summary>
        /// Defines the Scale of an element.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static readonly DependencyProperty ScaleProperty =
            DependencyProperty.RegisterAttached(
            "Scale",
            typeof(double),
            typeof(DesignerNodeProperties),
            new FrameworkPropertyMetadata(1.0));

        /// <summary>
        /// Defines the NodeProperty for SnapTo.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [PropertyUsage(
            ModelUsage.ModelAndVisual,
            XamlUsage.DesignOnly)]
        public static readonly DependencyProperty SnapToProperty =
            DependencyProperty.RegisterAttached(
            "SnapTo",
            typeof(bool),
            typeof(DesignerNodeProperties),
            new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Defines the NodeProperty for SnapToOffset.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static readonly DependencyProperty SnapToGridOffsetProperty =
            DependencyProperty.RegisterAttached(
            "SnapToGridOffset",
            typeof(Point),
            typeof(DesignerNodeProperties),
            new FrameworkPropertyMetadata(new Point(0, 0)));

        /// <summary>
        /// Defines the NodeProperty for the back-reference to the ModelElement
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static readonly DependencyProperty ModelElementProperty =
            DependencyProperty.RegisterAttached(
            "ModelElement",
            typeof(Element),
            typeof(DesignerNodeProperties),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Defines the NodeProperty for the back-reference to the ModelElement. This property
        /// should only be used when the visual tree doesn't have a designer item as a parent.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static readonly DependencyProperty LocalModelElementProperty =
            DependencyProperty.RegisterAttached(
            "LocalModelElement",
            typeof(Element),
            typeof(DesignerNodeProperties),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Defines the NodeProperty for the back-reference to the ModelElement which should 
        /// be selected when a the associated element is clicked.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static readonly DependencyProperty SelectionTargetProperty =
            DependencyProperty.RegisterAttached(
            "SelectionTarget",
            typeof(FrameworkElement),
            typeof(DesignerNodeProperties),
            null);

        /// <summary>
        /// Defines the NodeProperty for the node's parameter direction.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [PropertyUsage(
            ModelUsage.ModelAndVisual,
            XamlUsage.DesignOnly)]
        public static readonly DependencyProperty ParameterDirectionProperty =
            DependencyProperty.RegisterAttached(
            "ParameterDirection",
            typeof(string),
            typeof(DesignerNodeProperties),
            null);

        /// <summary>
        /// Defines the NodeProperty for the Base Name. This is used for auto-naming.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [PropertyUsage(ModelUsage.ModelAndVisual, XamlUsage.None)]
        public static readonly DependencyProperty BaseNameProperty =
            DependencyProperty.RegisterAttached(
            "BaseName",
            typeof(string),
            typeof(DesignerNodeProperties),
            null);

        /// <summary>
        /// Defines the NodeProperty for NoSave. This is used to determine whether to Save.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [PropertyUsage(ModelUsage.ModelOnly, XamlUsage.None)]
        public static readonly DependencyProperty NoSaveProperty =
            DependencyProperty.RegisterAttached(
            "NoSave",
            typeof(bool),
            typeof(DesignerNodeProperties),
            null);

        /// <summary>
        /// Defines the NodeProperty for the PlacementHelper.
        /// This specifies a DesignerCommand to be used for placement.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [PropertyUsage(
            ModelUsage.ModelAndVisual,
            XamlUsage.None)]
        public static readonly DependencyProperty PlacementHelperProperty =
            DependencyProperty.RegisterAttached(
            "PlacementHelper",
            typeof(string),
            typeof(DesignerNodeProperties),
            null);

        /// <summary>
        /// Defines the NodeProperty for DesignWidth.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static readonly DependencyProperty DesignWidthProperty =
            DependencyProperty.RegisterAttached(
            "DesignWidth",
            typeof(double),
            typeof(DesignerNodeProperties),
            null);

        /// <summary>
        /// Defines the NodeProperty for DesignHeight.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static readonly DependencyProperty DesignHeightProperty =
            DependencyProperty.RegisterAttached(
            "DesignHeight",
            typeof(double),
            typeof(DesignerNodeProperties),
            null);

        /// <summary>
        /// Defines the NodeProperty for LeftPlacementOffset.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static readonly DependencyProperty LeftPlacementOffsetProperty =
            DependencyProperty.RegisterAttached(
            "LeftPlacementOffset",
            typeof(double),
            typeof(DesignerNodeProperties),
            null);

        /// <summary>
        /// Defines the NodeProperty for TopPlacementOffsetProperty.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static readonly DependencyProperty TopPlacementOffsetProperty =
            DependencyProperty.RegisterAttached(
            "TopPlacementOffset",
            typeof(double),
            typeof(DesignerNodeProperties),
            null);

        /// <summary>
        /// Defines the NodeProperty for FacadeProperty.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static readonly DependencyProperty FacadeProperty =
            DependencyProperty.RegisterAttached(
            "Facade",
            typeof(string),
            typeof(DesignerNodeProperties),
            null);

        #endregion

        #region Getters/Setters

        /// <summary>
        /// Gets the value of UseAdornerThumbsProperty.
        /// </summary>
        /// <param name="element">Element to check</param>
        /// <returns>Whether the element uses adorner thumbs</returns>
        public static bool GetUseAdornerThumbs(DependencyObject element)
        {
            // The cast to bool is safe because the property is registered with a default of true,
            // so an element that never had it set reports true rather than null; a null element
            // throws before any lookup.
            return (bool)element.GetValue(UseAdornerThumbsProperty);
        }

        /// <summary>
        /// Sets the value of UseAdornerThumbsProperty.
        /// </summary>
        /// <param name="element">Element to set</param>
        /// <param name="useThumbs">Whether to use thumbs</param>
        public static void SetUseAdornerThumbs(DependencyObject element, bool useThumbs)
        {
            // The value is stored locally on this element only; it does not reach children, so
            // each element that should opt out of thumbs needs its own call.
            element.SetValue(UseAdornerThumbsProperty, useThumbs);
        }

        /// <summary>
        /// Gets the value of the ScaleableProperty.
        /// </summary>
        /// <param name="element">The element to retrieve from.</param>
        /// <returns>True if element is scaleable.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Scaleable", Justification = "TODO")]
        public static bool GetScaleable(DependencyObject element)
        {
            // Scaleable is the one flag here registered with a default of false, so an element is
            // not scaleable unless this has been set to true on it.
            return (bool)element.GetValue(ScaleableProperty);
        }

        /// <summary>
        /// Sets the value of the ScaleableProperty.
        /// </summary>
        /// <param name="element">The element to be modified.</param>
        /// <param name="scaleable">True if element is scaleable.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Scaleable", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "scaleable", Justification = "TODO")]
        public static void SetScaleable(DependencyObject element, bool scaleable)
        {
            // Setting false explicitly gives the same result as never setting it, because false is
            // the registered default.
            element.SetValue(ScaleableProperty, scaleable);
        }

        /// <summary>
        /// Gets the value of the ShowTerminalsProperty.
        /// </summary>
        /// <param name="element">The element to retrieve from.</param>
        /// <returns>True if element node is displayed.</returns>
        public static bool GetShowTerminals(DependencyObject element)
        {
            // Defaults to true, so connection points are shown unless an element turns them off;
            // the unboxing cast relies on that non-null default.
            return (bool)element.GetValue(ShowTerminalsProperty);
        }

        /// <summary>
        /// Sets the value of the ShowTerminalsProperty.
        /// </summary>
        /// <param name="element">The element to be modified.</param>
        /// <param name="show">True if element node is to be displayed.</param>
        public static void SetShowTerminals(DependencyObject element, bool show)
        {
            // Stored as a local value on the given element; other elements keep the default of
            // true.
            element.SetValue(ShowTerminalsProperty, show);
        }

        /// <summary>
        /// Gets the offset for calculating SnapToGridValues.
        /// </summary>
        /// <param name="element">The element to retrieve from.</param>
        /// <returns>Snap to Grid Offset point.</returns>
        public static Point GetSnapToGridOffset(this DependencyObject element)
        {
            // The registered default is the point (0, 0), so an element with no offset snaps
            // against the unshifted grid origin, and the cast to Point never sees null.
            return (Point)element.GetValue(SnapToGridOffsetProperty);
        }

        /// <summary>
        /// Sets the offset for calculating SnapToGridValues.
        /// </summary>
        /// <param name="element">The element to be modified.</param>
        /// <param name="offset">The coordiant that is the origin of Snap to grid calculations</param>
        public static void SetSnapToGridOffset(DependencyObject element, Point offset)
        {
            // Point is a value type, so the stored offset is a copy; changing the caller's Point
            // afterwards does not move the snap origin.
            element.SetValue(SnapToGridOffsetProperty, offset);
        }

        /// <summary>
        /// Gets the back-reference to the ModelElement.
        /// </summary>
        /// <param name="d">Dependency object on which to get the property.</param>
        /// <returns>Models the element given.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static Element GetModelElement(DependencyObject d)
        {
            // Unlike the other getters, this one goes through UIElementHelpers.GetInheritedValue,
            // so a child visual without its own value can resolve the element set on an ancestor;
            // the "as" cast yields null when nothing is found or the stored value is not an
            // Element.
            return UIElementHelpers.GetInheritedValue(d, ModelElementProperty) as Element;
        }

        /// <summary>
        /// Sets the back-reference to the ModelElement.
        /// </summary>
        /// <param name="d">Dependency object on which to set the property.</param>
        /// <param name="modelElement">Element that is being modeled.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static void SetModelElement(DependencyObject d, Element modelElement)
        {
            // Setting this on a container is enough for its descendants read through
            // GetModelElement, since that getter looks up the inherited value.
            d.SetValue(ModelElementProperty, modelElement);
        }

        /// <summary>
        /// Gets the back-reference to the ModelElement which should be selectable in the designer when
        /// the associated element is clicked.
        /// </summary>
        /// <param name="d">DependencyObject on which to get the property.</param>
        /// <returns>Target element of the selection.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static Element GetLocalModelElement(DependencyObject d)
        {
            // Reads only the value stored on this object, with no inherited lookup, so it is null
            // unless set here directly; the "as" cast turns any non-Element value into null.
            return d.GetValue(LocalModelElementProperty) as Element;
        }

        /// <summary>
        /// Sets the back-reference to the ModelElement which should be selectable in the designer when
        /// the associated element is clicked.
        /// </summary>
        /// <param name="d">DependencyObject on which to set the property.</param>
        /// <param name="modelElement">The target element of the selection.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static void SetLocalModelElement(DependencyObject d, Element modelElement)
        {
            // Because the getter never searches ancestors, this must be set on the exact object
            // later passed to GetLocalModelElement.
            d.SetValue(LocalModelElementProperty, modelElement);
        }

        /// <summary>
        /// Gets the target framework element which should be selectable in the designer when
        /// the associated element is clicked.
        /// </summary>
        /// <param name="d">DependencyObject on which to get the property.</param>
        /// <returns>Target framework element of the selection</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static FrameworkElement GetSelectionTarget(this DependencyObject d)
        {
            // Registered with no metadata, so the default is null and callers must handle a
            // missing target; the "as" cast also gives null for a non-FrameworkElement value.
            return d.GetValue(SelectionTargetProperty) as FrameworkElement;
        }

        /// <summary>
        /// Sets the target framework element which should be selectable in the designer
        /// when the associated element is clicked.
        /// </summary>
        /// <param name="d">DependencyObject on which to set the property.</param>
        /// <param name="target">The target framework element of the selection.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static void SetSelectionTarget(DependencyObject d, FrameworkElement target)
        {
            // Only the object passed here carries the target; nested visuals that should redirect
            // selection each need their own value.
            d.SetValue(SelectionTargetProperty, target);
        }

        /// <summary>
        /// Gets the direction of the ParameterControl.
        /// </summary>
        /// <param name="d">Element to get the direction from</param>
        /// <returns>The parameter's direction</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static string GetParameterDirection(DependencyObject d)
        {
            // Default is null when unset; the "as" cast means a non-string value also reads back
            // as null instead of throwing.
            return d.GetValue(ParameterDirectionProperty) as string;
        }

        /// <summary>
        /// Sets the direction of the ParameterControl.
        /// </summary>
        /// <param name="d">Dependency object on which to set the property.</param>
        /// <param name="target">The parameter's direction.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static void SetParameterDirection(DependencyObject d, string target)
        {
            // Any string is accepted as is; no check limits it to particular direction values.
            d.SetValue(ParameterDirectionProperty, target);
        }

        /// <summary>
        /// Gets whether the node is moveable.
        /// </summary>
        /// <param name="d">Element to check</param>
        /// <returns>Whether the element is moveable</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static bool GetMoveable(this DependencyObject d)
        {
            // Registered default is true, so nodes can be moved unless explicitly set to false;
            // the cast never meets null.
            return (bool)d.GetValue(MoveableProperty);
        }

        /// <summary>
        /// Sets whether the node  is moveable.
        /// </summary>
        /// <param name="d">Element to be set</param>
        /// <param name="moveable">Whether the element is to be moveable</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static void SetMoveable(DependencyObject d, bool moveable)
        {
            // Set false here to pin a node; clearing the value restores the default of true.
            d.SetValue(MoveableProperty, moveable);
        }
 
        /// <summary>
        /// Gets if the node snaps to the the nearest snapping coordinate.
        /// </summary>
        /// <param name="d">Element to check</param>
        /// <returns>Whether the element snaps to grid</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static bool GetSnapTo(this DependencyObject d)
        {
            // Defaults to true, so snapping is on for any element that has not turned it off.
            return (bool)d.GetValue(SnapToProperty);
        }

        /// <summary>
        /// Sets if the node snaps to the the nearest snapping coordinate.
        /// </summary>
        /// <param name="d">Element to be set</param>
        /// <param name="snapTo">Whether the element is to snap to grid</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static void SetSnapTo(DependencyObject d, bool snapTo)
        {
            // Turning snapping off here leaves SnapToGridOffset stored; the two values are
            // independent.
            d.SetValue(SnapToProperty, snapTo);
        }

        /// <summary>
        /// Get whether this element should be saved.
        /// </summary>
        /// <param name="d">element to check</param>
        /// <returns>bool indicating whether this should be saved</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static bool GetNoSave(DependencyObject d)
        {
            // Registered with null metadata, so an unset value falls back to the type default for
            // bool, which is false: elements are saved unless this is set true.
            return (bool)d.GetValue(NoSaveProperty);
        }

        /// <summary>
        /// Set whether this element should be saved.
        /// </summary>
        /// <param name="d">element to set</param>
        /// <param name="noSave">bool indicating whether this should be saved</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static void SetNoSave(DependencyObject d, bool noSave)
        {
            // True means the element is excluded from saving; the name is inverted relative to the
            // summary, so pass true to skip saving.
            d.SetValue(NoSaveProperty, noSave);
        }

        /// <summary>
        /// Gets the name of the DesignerCommand to use as a placement helper.
        /// </summary>
        /// <param name="d">element to check</param>
        /// <returns>name of the DesignerCommand</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static string GetPlacementHelper(DependencyObject d)
        {
            // Null when no placement helper has been set; the direct cast to string passes null
            // through without throwing.
            return (string)d.GetValue(PlacementHelperProperty);
        }

        /// <summary>
        /// Sets the name of the DesignerCommand to use as a placement helper.
        /// </summary>
        /// <param name="d">element to set</param>
        /// <param name="placementHelper">name of the DesignerCommand to use as a placement helper</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static void SetPlacementHelper(DependencyObject d, string placementHelper)
        {
            // Stores the command name as plain text; nothing here checks that a DesignerCommand
            // with that name exists.
            d.SetValue(PlacementHelperProperty, placementHelper);
        }

        /// <summary>
        /// Gets the base name for auto-naming.
        /// </summary>
        /// <param name="d">element to check</param>
        /// <returns>base name</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static string GetBaseName(DependencyObject d)
        {
            // Null when unset, so callers doing auto-naming must supply their own fallback name.
            return (string)d.GetValue(BaseNameProperty);
        }

        /// <summary>
        /// Sets the base name for auto-naming.
        /// </summary>
        /// <param name="d">element to set</param>
        /// <param name="baseName">base name</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static void SetBaseName(DependencyObject d, string baseName)
        {
            // Stored verbatim; no trimming or validation is applied to the base name.
            d.SetValue(BaseNameProperty, baseName);
        }

        /// <summary>
        /// Gets the design width.
        /// </summary>
        /// <param name="d">element to check</param>
        /// <returns>design width</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static double GetDesignWidth(DependencyObject d)
        {
            // With null metadata the unset value is the double default 0.0, so 0 means no design
            // width has been given.
            return (double)d.GetValue(DesignWidthProperty);
        }

        /// <summary>
        /// Sets the design width.
        /// </summary>
        /// <param name="d">element to set</param>
        /// <param name="designWidth">design width</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static void SetDesignWidth(DependencyObject d, double designWidth)
        {
            // Any double is stored, including negative values and NaN; nothing here rejects them.
            d.SetValue(DesignWidthProperty, designWidth);
        }

        /// <summary>
        /// Gets the design height.
        /// </summary>
        /// <param name="d">element to check</param>
        /// <returns>design height</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static double GetDesignHeight(DependencyObject d)
        {
            // Unset reads as 0.0, the double default, since no metadata default is registered.
            return (double)d.GetValue(DesignHeightProperty);
        }

        /// <summary>
        /// Sets the design height.
        /// </summary>
        /// <param name="d">element to set</param>
        /// <param name="designHeight">design height</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static void SetDesignHeight(DependencyObject d, double designHeight)
        {
            // Any double is stored unchecked, the same as the design width.
            d.SetValue(DesignHeightProperty, designHeight);
        }

        /// <summary>
        /// Gets the Facade.
        /// </summary>
        /// <param name="d">element to check</param>
        /// <returns>facade name</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static string GetFacade(DependencyObject d)
        {
            // Null when no facade has been set; the cast to string passes null through.
            return (string)d.GetValue(FacadeProperty);
        }

        /// <summary>
        /// Sets the Facade.
        /// </summary>
        /// <param name="d">element to set</param>
        /// <param name="facade">facade name</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static void SetFacade(DependencyObject d, string facade)
        {
            // Stores the facade name text only; nothing here resolves or checks it.
            d.SetValue(FacadeProperty, facade);
        }

        /// <summary>
        /// Gets Offset from the mouse position in the x direction to put the command origin.
        /// </summary>
        /// <param name="d">element to set</param>
        /// <returns>offset</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static double GetLeftPlacementOffset(DependencyObject d)
        {
            // Unset reads as 0.0, so the command origin sits exactly at the mouse x position; for
            // example an offset of -10 places it 10 units to the left.
            return (double)d.GetValue(LeftPlacementOffsetProperty);
        }

        /// <summary>
        /// Sets Offset from the mouse position in the x direction to put the command origin.
        /// </summary>
        /// <param name="d">element to set</param>
        /// <param name="offset">offset</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static void SetLeftPlacementOffset(DependencyObject d, double offset)
        {
            // The value is stored as given; a positive offset moves the origin right of the mouse
            // position.
            d.SetValue(LeftPlacementOffsetProperty, offset);
        }

        /// <summary>
        /// Gets Offset from the mouse position in the y direction to put the command origin.
        /// </summary>
        /// <param name="d">element to set</param>
        /// <returns>offset</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static double GetTopPlacementOffset(DependencyObject d)
        {
            // Unset reads as 0.0, so the origin matches the mouse y position; an offset of 5
            // places it 5 units below.
            return (double)d.GetValue(TopPlacementOffsetProperty);
        }

        /// <summary>
        /// Sets Offset from the mouse position in the y direction to put the command origin.
        /// </summary>
        /// <param name="d">element to set</param>
        /// <param name="offset">offset</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static void SetTopPlacementOffset(DependencyObject d, double offset)
        {
            // Stored as given without range checks; negative values move the origin upward.
            d.SetValue(TopPlacementOffsetProperty, offset);
        }
        #endregion
    }
}
