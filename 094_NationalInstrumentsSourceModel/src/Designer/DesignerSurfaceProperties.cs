using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Provides singleton-style attached properties and members for configuring
	/// a common designer surface.<para/>
	/// This class is not intended to be instantiated. It only exists to 
	/// provide a common set of attached properties for the designer experience.
    /// </summary>
    public static class DesignerSurfaceProperties
    {
        /// <summary>
        /// Adds a handler for the <see cref="DesignerSurfaceProperties.DesignerSurfacePropertyChangedEvent"/>.
        /// </summary>
        /// <param name="target">The element to attach to.</param>
        /// <param name="handler">The handler to attach.</param>
        public static void AddDesignerSurfacePropertyChangedHandler(DependencyObject target, RoutedEventHandler handler) {
            // Targets that are not UIElements are ignored silently, and no handler is attached.
            UIElement element = target as UIElement;
            if (element != null) {
                element.AddHandler(DesignerSurfacePropertyChangedEvent, handler);
            }
        }                

        /// <summary>
        /// Removes a handler for the <see cref="DesignerSurfaceProperties.DesignerSurfacePropertyChangedEvent" />.
        /// </summary>
        /// <param name="target">The element to detach from.</param>
        /// <param name="handler">The handler to remove.</param>
        public static void RemoveDesignerSurfacePropertyChangedHandler(DependencyObject target, RoutedEventHandler handler) {
            // Like the add method, a non-UIElement target is ignored.
            UIElement element = target as UIElement;
            if (element != null) {
                element.RemoveHandler(DesignerSurfacePropertyChangedEvent, handler);
            }
        }

        #region RuntimeView Property

        /// <summary>
        /// Gets the value of the <see cref="RuntimeViewProperty" /> for the specified 
        /// element.
        /// </summary>
        /// <param name="element">The element to fetch the value for.</param>
        /// <returns>
        /// The current value of the <see cref="RuntimeViewProperty" /> for the specified
        /// element.
        /// </returns>
        public static bool GetRuntimeView(DependencyObject element)
        {
            return (bool)element.GetInheritedValue(RuntimeViewProperty);
        }

        /// <summary>
        /// Sets the value of the <see cref="DesignerSurfaceProperties.RuntimeViewProperty" /> for
        /// the specified element.
        /// </summary>
        /// <param name="element">The element to set the value on.</param>
        /// <param name="runtime">The runtime state for the element.</param>
        public static void SetRuntimeView(DependencyObject element, bool runtime)
        {
            element.SetValue(RuntimeViewProperty, runtime);
        }

        /// <summary>
        /// Dependency property for defining if the specified element is running within the
        /// runtime view. Defaults to false.<para/>
        /// This property is inherited.
        /// </summary>
        public static readonly DependencyProperty RuntimeViewProperty =
            DependencyProperty.RegisterAttached(
                "RuntimeView",
                typeof(bool),
                typeof(DesignerSurfaceProperties),
                new FrameworkPropertyMetadata(
                    false,
                    FrameworkPropertyMetadataOptions.Inherits));

        #endregion
        #region SupportsHierarchy Property
        /// <summary>
        /// Gets the value of the <see cref="SupportsHierarchyProperty" /> for the specified 
        /// element.
        /// </summary>
        /// <param name="element">The element to fetch the value for.</param>
        /// <returns>
        /// The current value of <see cref="SupportsHierarchyProperty" /> for the specified
        /// element.
        /// </returns>
        public static bool GetSupportsHierarchy(DependencyObject element)
        {
            return (bool)element.GetInheritedValue(SupportsHierarchyProperty);
        }

        /// <summary>
        /// Set the value of the <see cref="SupportsHierarchyProperty" /> for
        /// the specified element.
        /// </summary>
        /// <param name="element">The element to set the value on.</param>
        /// <param name="supportsHierarchy">The current <see cref="SupportsHierarchyProperty" /> setting.</param>
        public static void SetSupportsHierarchy(DependencyObject element, bool supportsHierarchy)
        {
            element.SetValue(SupportsHierarchyProperty, supportsHierarchy);
        }

        /// <summary>
        /// Dependency property controlling the SupportsHierarchy setting.<para/>
        /// This property is inherited and defaults to false.
        /// </summary>
        public static readonly DependencyProperty SupportsHierarchyProperty =
            DependencyProperty.RegisterAttached(
                "SupportsHierarchy",
                typeof(bool),
                typeof(DesignerSurfaceProperties),
                new FrameworkPropertyMetadata(
                    false,
                    FrameworkPropertyMetadataOptions.Inherits));

        #endregion

        #region NeededBounds Property
        /// <summary>
        /// Gets the current value of the <see cref="NeededBoundsProperty" /> for the 
        /// specified source element. If a value is not registered, the NeededBoundsProperty
        /// defaults to a value of 0,0,0,0.
        /// </summary>
        /// <param name="source">The object to fetch the NeededBoundsProperty setting for.</param>
        /// <returns>The current value of the NeededBoundsProperty for the object.</returns>
        /// <exception cref="ArgumentNullException">If source is null.</exception>
        public static Rect GetNeededBounds(DependencyObject source)
        {
            // The property is registered without metadata, so an unset value is handled here and
            // reported as an empty rect at 0,0.
            Rect? bounds = source.GetValue(NeededBoundsProperty) as Rect?;
            
            if(bounds.HasValue)
            {
                return bounds.Value;
            }
            
            return new Rect(0, 0, 0, 0);
        }

        /// <summary>
        /// Sets the NeededBoundsProperty value for the specified target element.
        /// </summary>
        /// <param name="target">The element to apply the value to.</param>
        /// <param name="neededBounds">The new value of the NeededBoundsProperty.</param>
        public static void SetNeededBounds(DependencyObject target, Rect neededBounds)
        {
            target.SetValue(NeededBoundsProperty, neededBounds);
        }
        
        /// <summary>
        /// Dependency property for defining the size of the canvas surface within the
        /// containing area (typicaly a scrollviewer).<para />
        /// This property is not inherited.
        /// </summary>
        public static readonly DependencyProperty NeededBoundsProperty =
            DependencyProperty.RegisterAttached(
                "NeededBounds",
                typeof(Rect),
                typeof(DesignerSurfaceProperties),
                null);

        #endregion

        #region CanSnapToObjects
        /// <summary>
        /// Gets the current value of the <see cref="CanSnapToObjectsProperty" /> for the 
        /// specified source element.  This cascades down the tree.
        /// <seealso cref="CanSnapToObjectsProperty"/>
        /// </summary>
        /// <param name="source">The object to fetch the <see cref="CanSnapToObjectsProperty"/> setting for.</param>
        /// <returns>The current value of the <see cref="CanSnapToObjectsProperty"/> for the object.</returns>
        /// <exception cref="ArgumentNullException">If source is null.</exception>
        public static bool GetCanSnapToObjects(DependencyObject source)
        {
            return (bool)source.GetInheritedValue(CanSnapToObjectsProperty);
        }

        /// <summary>
        /// Sets the <see cref="CanSnapToObjectsProperty"/> value for the specified source element.
        /// </summary>
        /// <param name="source">The element to apply the value to.</param>
        /// <param name="canSnap">The new value of the <see cref="CanSnapToObjectsProperty"/>.</param>
        public static void SetCanSnapToObjects(DependencyObject source, bool canSnap)
        {
            source.SetValue(CanSnapToObjectsProperty, canSnap);
        }

        /// <summary>
        /// Boolean setting for the <see cref="CanSnapToObjectsProperty"/> to determine if snapping is
        /// allowed (the setting is available).<para />
        /// Defaults to false and is inherited.
        /// </summary>
        [PropertyUsage(ModelUsage.ModelAndVisual, XamlUsage.DesignOnly)]
        public static readonly DependencyProperty CanSnapToObjectsProperty =
            DependencyProperty.RegisterAttached(
                "CanSnapToObjects",
                typeof(bool),
                typeof(DesignerSurfaceProperties),
                new FrameworkPropertyMetadata(
                    false,
                    FrameworkPropertyMetadataOptions.Inherits));
        #endregion

        #region SnapToObjects
        /// <summary>
        /// Gets the current value of the <see cref="SnapToObjectsProperty" /> for the 
        /// specified source element. This cascades down the tree.
        /// <seealso cref="CanSnapToObjectsProperty"/>
        /// </summary>
        /// <param name="source">The object to fetch the <see cref="SnapToObjectsProperty"/> setting for.</param>
        /// <returns>The current value of the <see cref="SnapToObjectsProperty"/> for the object.</returns>
        /// <exception cref="ArgumentNullException">If source is null.</exception>
        public static bool GetSnapToObjects(this DependencyObject source)
        {
            return (bool)source.GetInheritedValue(SnapToObjectsProperty);
        }

        /// <summary>
        /// Sets the <see cref="SnapToObjectsProperty"/> value for the specified source element.
        /// </summary>
        /// <param name="source">The element to apply the value to.</param>
        /// <param name="snap">The new value of the <see cref="SnapToObjectsProperty"/>.</param>
        public static void SetSnapToObjects(DependencyObject source, bool snap)
        {
            source.SetValue(SnapToObjectsProperty, snap);
        }

        /// <summary>
        /// Boolean setting for the <see cref="SnapToObjectsProperty"/> used to determine if objects should
        /// snap to surrounding objects. Defaults to false and is inherited.
        /// </summary>
        [PropertyUsage(ModelUsage.ModelAndVisual, XamlUsage.DesignOnly)]
        public static readonly DependencyProperty SnapToObjectsProperty =
            DependencyProperty.RegisterAttached(
                "SnapToObjects",
                typeof(bool),
                typeof(DesignerSurfaceProperties),
                new FrameworkPropertyMetadata(
                    false,
                    FrameworkPropertyMetadataOptions.Inherits));
        #endregion

        #region Snaplines
        /// <summary>
        /// Gets the current value of the <see cref="ShowSnaplinesProperty" /> for the 
        /// specified source element. This cascades down the tree.
        /// <seealso cref="CanSnapToObjectsProperty"/>
        /// </summary>
        /// <param name="source">The object to fetch the <see cref="ShowSnaplinesProperty"/> setting for.</param>
        /// <returns>The current value of the <see cref="ShowSnaplinesProperty"/> for the object.</returns>
        /// <exception cref="ArgumentNullException">If source is null.</exception>
        public static bool GetShowSnaplines(DependencyObject source)
        {
            return (bool)source.GetInheritedValue(ShowSnaplinesProperty);
        }

        /// <summary>
        /// Sets the <see cref="ShowSnaplinesProperty"/> value for the specificed source element.
        /// </summary>
        /// <param name="source">The element to apply the value to.</param>
        /// <param name="showSnapLines">The new value of the <see cref="ShowSnaplinesProperty"/>.</param>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "SnapLines", Justification = "TODO")]
        public static void SetShowSnaplines(DependencyObject source, bool showSnapLines)
        {
            source.SetValue(ShowSnaplinesProperty, showSnapLines);
        }

        /// <summary>
        /// Boolean setting for the <see cref="ShowSnaplinesProperty"/> used to determine if snapping lines
        /// should be drawned as objects are moved on the designer surface.
        /// Defaults to false and is inherited.
        /// </summary>
        [PropertyUsage(ModelUsage.ModelAndVisual, XamlUsage.DesignOnly)]
        public static readonly DependencyProperty ShowSnaplinesProperty =
            DependencyProperty.RegisterAttached(
                "ShowSnaplines",
                typeof(bool),
                typeof(DesignerSurfaceProperties),
                new FrameworkPropertyMetadata(
                    false,
                    FrameworkPropertyMetadataOptions.Inherits));
        #endregion

        #region CanSnapToGridProperty Property
        /// <summary>
        /// Gets the current value of the <see cref="CanSnapToGridProperty" /> for the 
        /// specified source element. This cascades down the tree.
        /// <seealso cref="CanSnapToGridProperty"/>
        /// </summary>
        /// <param name="source">The object to fetch the <see cref="CanSnapToGridProperty"/> setting for.</param>
        /// <returns>The current value of the <see cref="CanSnapToGridProperty"/> for the object.</returns>
        /// <exception cref="ArgumentNullException">If source is null.</exception>
        public static bool GetCanSnapToGrid(DependencyObject source)
        {
            return (bool)source.GetInheritedValue(CanSnapToGridProperty);
        }

        /// <summary>
        /// Sets the <see cref="CanSnapToGridProperty"/> value for the specified source element.
        /// </summary>
        /// <param name="source">The element to apply the value to.</param>
        /// <param name="canSnap">The new value of the <see cref="CanSnapToGridProperty"/>.</param>
        public static void SetCanSnapToGrid(DependencyObject source, bool canSnap)
        {
            source.SetValue(CanSnapToGridProperty, canSnap);
        }

        /// <summary>
        /// Boolean setting for the <see cref="CanSnapToGridProperty"/> to determine if snapping to the grid
        /// is allowed.<para />
        /// Defaults to false and is inherited.
        /// </summary>
        public static readonly DependencyProperty CanSnapToGridProperty =
            DependencyProperty.RegisterAttached(
                "CanSnapToGrid",
                typeof(bool),
                typeof(DesignerSurfaceProperties),
                new FrameworkPropertyMetadata(
                    false,
                    FrameworkPropertyMetadataOptions.Inherits));

        #endregion

        #region Gridlines

        /// <summary>
        /// Gets the current value of the <see cref="ShowGridlinesProperty" /> for the 
        /// specified source element. This cascades down the tree.
        /// <seealso cref="CanSnapToGridProperty"/>
        /// </summary>
        /// <param name="source">The object to fetch the <see cref="ShowGridlinesProperty"/> setting for.</param>
        /// <returns>The current value of the <see cref="ShowGridlinesProperty"/> for the object.</returns>
        /// <exception cref="ArgumentNullException">If source is null.</exception>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Gridlines", Justification = "TODO")]
        public static bool GetShowGridlines(DependencyObject source)
        {
            return (bool)source.GetInheritedValue(ShowGridlinesProperty);
        }

        /// <summary>
        /// Sets the <see cref="ShowGridlinesProperty"/> value for the specified source element.
        /// </summary>
        /// <param name="source">The element to apply the value to.</param>
        /// <param name="showGrid">The new value of the <see cref="ShowGridlinesProperty"/>.</param>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Gridlines", Justification = "TODO")]
        public static void SetShowGridlines(DependencyObject source, bool showGrid)
        {
            // The value is stored before the event is raised, so handlers read the new setting. Of
            // the setters here, only this one raises DesignerSurfacePropertyChangedEvent, and only
            // for a FrameworkElement. Any other DependencyObject gets the value but raises no
            // event.
            source.SetValue(ShowGridlinesProperty, showGrid);
            FrameworkElement element = source as FrameworkElement;
            if (element != null)
            {
                element.RaiseEvent(new DesignerSurfacePropertiesChangedEventArgs("ShowGridlines", source));
            }
        }

        /// <summary>
        /// Boolean setting for the <see cref="ShowGridlinesProperty"/> to determine if gridlines should be drawn.
        /// Defaults to false and is inherited.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Gridlines", Justification = "TODO")]
        public static readonly DependencyProperty ShowGridlinesProperty =
            DependencyProperty.RegisterAttached(
                "ShowGridlines",
                typeof(bool),
                typeof(DesignerSurfaceProperties),
                new FrameworkPropertyMetadata(
                    false,
                    FrameworkPropertyMetadataOptions.Inherits));
        #endregion

        #region SnapToGrid
        /// <summary>
        /// Gets the current value of the <see cref="SnapToGridProperty" /> for the 
        /// specified source element. This cascades down the tree.
        /// <seealso cref="CanSnapToGridProperty"/>
        /// </summary>
        /// <param name="source">The object to fetch the <see cref="SnapToGridProperty"/> setting for.</param>
        /// <returns>The current value of the <see cref="SnapToGridProperty"/> for the object.</returns>
        /// <exception cref="ArgumentNullException">If source is null.</exception>
        public static bool GetSnapToGrid(this DependencyObject source)
        {
            return (bool)source.GetInheritedValue(SnapToGridProperty);
        }

        /// <summary>
        /// Sets the <see cref="SnapToGridProperty"/> value for the specified source element.
        /// </summary>
        /// <param name="source">The element to apply the value to.</param>
        /// <param name="snapToGrid">The new value of the <see cref="SnapToGridProperty"/>.</param>
        public static void SetSnapToGrid(DependencyObject source, bool snapToGrid)
        {
            source.SetValue(SnapToGridProperty, snapToGrid);
        }

        /// <summary>
        /// Boolean setting for the <see cref="SnapToGridProperty"/> to determine if snapping to the grid is active.
        /// Defaults to false and is inherited.
        /// </summary>
        public static readonly DependencyProperty SnapToGridProperty =
            DependencyProperty.RegisterAttached(
                "SnapToGrid",
                typeof(bool),
                typeof(DesignerSurfaceProperties),
                new FrameworkPropertyMetadata(
                    false,
                    FrameworkPropertyMetadataOptions.Inherits));

        #endregion

        #region Adorners
        /// <summary>
        /// Gets the <see cref="IWiringAdornerProvider"/> associated with a given <see cref="DependencyObject"/> designer surface.
        /// </summary>
        /// <param name="source"> The designer surface with any registered IWiringAdornerProviders.</param>
        /// <returns>The <see cref="IWiringAdornerProvider"/> associated with the <see cref="DependencyObject"/>, if any.</returns>
        public static IWiringAdornerProvider GetWiringAdornerProvider(DependencyObject source)
        {
            return source.GetInheritedValue(WiringAdornerProvider) as IWiringAdornerProvider;
        }

        /// <summary>
        /// Sets a <see cref="IWiringAdornerProvider"/> in the given designer surface.
        /// </summary>
        /// <param name="source"> The designer surface.</param>
        /// <param name="provider">The <see cref="IWiringAdornerProvider"/> to add.</param>
        public static void SetWiringAdornerProvider(DependencyObject source, IWiringAdornerProvider provider)
        {
            source.SetValue(WiringAdornerProvider, provider);
        }

        /// <summary>
        /// Attached property specifying a wire adorner provider for the given designer context. Defaults to null.
        /// </summary>
        public static readonly DependencyProperty WiringAdornerProvider =
            DependencyProperty.RegisterAttached("WiringAdornerProvider",
                typeof(IWiringAdornerProvider),
                typeof(DesignerSurfaceProperties),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.Inherits));

        #endregion

        #region ShowControlAdorners

        /// <summary>
        /// Gets the current value of the <see cref="ShowControlAdornersProperty" /> for the 
        /// specified source element. This cascades down the tree.
        /// </summary>
        /// <param name="source">The object to fetch the <see cref="ShowControlAdornersProperty"/> setting for.</param>
        /// <returns>The current value of the <see cref="ShowControlAdornersProperty"/> for the object.</returns>
        public static bool GetShowControlAdorners(DependencyObject source)
        {
            // Unlike most getters in this class, this one reads with GetValue rather than
            // GetInheritedValue.
            return (bool)source.GetValue(ShowControlAdornersProperty);
        }

        /// <summary>
        /// Sets the <see cref="ShowControlAdornersProperty"/> value for the specified source element.
        /// </summary>
        /// <param name="source">The element to apply the value to.</param>
        /// <param name="show">The new value of the <see cref="ShowControlAdornersProperty"/>.</param>
        public static void SetShowControlAdorners(DependencyObject source, bool show)
        {
            source.SetValue(ShowControlAdornersProperty, show);
        }

        /// <summary>
        /// Boolean setting for the <see cref="ShowControlAdornersProperty" /> to determine 
        /// if selection handles are allowed and visible over selected elements.
        /// Defaults to true and is inherited.
        /// </summary>
        [PropertyUsage(ModelUsage.ModelAndVisual, XamlUsage.DesignOnly)]
        public static readonly DependencyProperty ShowControlAdornersProperty =
            DependencyProperty.RegisterAttached(
                "ShowControlAdorners",
                typeof(bool),
                typeof(DesignerSurfaceProperties),
                new FrameworkPropertyMetadata(
                    true,
                    FrameworkPropertyMetadataOptions.Inherits));
        #endregion

        #region MinElementSize

        /// <summary>
        /// Gets the current value of the <see cref="MinElementSizeProperty" /> for the 
        /// specified source element. This cascades down the tree.
        /// </summary>
        /// <param name="source">The object to fetch the <see cref="MinElementSizeProperty"/> setting for.</param>
        /// <returns>The current value of the <see cref="MinElementSizeProperty"/> for the object.</returns>
        public static double GetMinElementSize(DependencyObject source)
        {
            return (double)source.GetValue(MinElementSizeProperty);
        }

        /// <summary>
        /// Sets the <see cref="MinElementSizeProperty"/> value for the specified source element.
        /// </summary>
        /// <param name="source">The element to apply the value to.</param>
        /// <param name="width">The new value of the <see cref="MinElementSizeProperty"/>.</param>
        public static void SetMinElementSize(DependencyObject source, double width)
        {
            source.SetValue(MinElementSizeProperty, width);
        }

        /// <summary>
        /// Dependency property controlling the minimum sizes of child elements when they are resized.
        /// Defaults to 7 and is inherited.
        /// </summary>
        [PropertyUsage(ModelUsage.ModelAndVisual, XamlUsage.None)]
        public static readonly DependencyProperty MinElementSizeProperty =
            DependencyProperty.RegisterAttached(
                "MinElementSize",
                typeof(double),
                typeof(DesignerSurfaceProperties),
                new FrameworkPropertyMetadata(
                    7.0,
                    FrameworkPropertyMetadataOptions.Inherits));
        #endregion

        /// <summary>
        /// Routed event raised when a designer surface property changes.
        /// </summary>
        public static readonly RoutedEvent DesignerSurfacePropertyChangedEvent = EventManager.RegisterRoutedEvent(
            "DesignerSurfacePropertyChanged",
            RoutingStrategy.Bubble,
            typeof(EventHandler<DesignerSurfacePropertiesChangedEventArgs>),
            typeof(DesignerSurfaceProperties));

        /// <summary>
        /// Dependency property state controlling whether or not objects are rounded to their nearest snap value.
        /// Defaults to true and is inherited.
        /// </summary>
        [PropertyUsage(ModelUsage.ModelAndVisual, XamlUsage.None)]
        public static readonly DependencyProperty RoundDuringMovementProperty =
            DependencyProperty.RegisterAttached(
                "RoundDuringMovement",
                typeof(bool),
                typeof(DesignerSurfaceProperties),
                new FrameworkPropertyMetadata(
                    true,
                    FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Gets the current value of the <see cref="RoundDuringMovementProperty" /> for the 
        /// specified source element. This cascades down the tree.
        /// </summary>
        /// <param name="source">The object to fetch the <see cref="RoundDuringMovementProperty"/> setting for.</param>
        /// <returns>The current value of the <see cref="RoundDuringMovementProperty"/> for the object.</returns>
        public static bool GetRoundDuringMovement(DependencyObject source)
        {
            return (bool)source.GetValue(RoundDuringMovementProperty);
        }

        /// <summary>
        /// Sets the <see cref="RoundDuringMovementProperty"/> value for the specified source element.
        /// </summary>
        /// <param name="source">The element to apply the value to.</param>
        /// <param name="round">The new value of the <see cref="RoundDuringMovementProperty"/>.</param>
        public static void SetRoundDuringMovement(DependencyObject source, bool round)
        {
            source.SetValue(RoundDuringMovementProperty, round);
        }

        /// <summary>
        /// Dependency property controlling whether or not elements are frozen during movement. 
        /// Defaults to true and is inherited.
        /// </summary>
        public static readonly DependencyProperty FreezeDuringMovementProperty =
            DependencyProperty.RegisterAttached(
                "FreezeDuringMovement",
                typeof(bool),
                typeof(DesignerSurfaceProperties),
                new FrameworkPropertyMetadata(
                    true,
                    FrameworkPropertyMetadataOptions.Inherits));


        /// <summary>
        /// Gets the current value of the <see cref="FreezeDuringMovementProperty" /> for the 
        /// specified source element. This cascades down the tree.
        /// </summary>
        /// <param name="source">The object to fetch the <see cref="FreezeDuringMovementProperty"/> setting for.</param>
        /// <returns>The current value of the <see cref="FreezeDuringMovementProperty"/> for the object.</returns>
        public static bool GetFreezeDuringMovement(DependencyObject source)
        {
            return (bool)source.GetValue(FreezeDuringMovementProperty);
        }

        /// <summary>
        /// Sets the <see cref="FreezeDuringMovementProperty"/> value for the specified source element.
        /// </summary>
        /// <param name="source">The element to apply the value to.</param>
        /// <param name="freeze">The new value of the <see cref="FreezeDuringMovementProperty"/>.</param>
        public static void SetFreezeDuringMovement(DependencyObject source, bool freeze)
        {
            source.SetValue(FreezeDuringMovementProperty, freeze);
        }

        /// <summary>
        /// Dependency property controlling the AllowRotation state indicating whether or not
        /// rotation is allowed for the provided item. Defaults to true and is otherwise not inherited.
        /// </summary>
        public static readonly DependencyProperty AllowRotationProperty =
            DependencyProperty.RegisterAttached(
                "AllowRotation",
                typeof(bool),
                typeof(DesignerSurfaceProperties),
                new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Gets the state of the allow rotation value for the specified object.
        /// </summary>
        /// <param name="source">The element to fetch the setting for.</param>
        /// <returns>The current <see cref="AllowRotationProperty"/> value.</returns>
        public static bool GetAllowRotation(DependencyObject source)
        {
            return (bool)source.GetValue(AllowRotationProperty);
        }

        /// <summary>
        /// Sets the value of the <see cref="AllowRotationProperty"/>.
        /// </summary>
        /// <param name="source">The element to apply the value to.</param>
        /// <param name="allowRotation">The new value of the <see cref="AllowRotationProperty"/>.</param>
        public static void SetAllowRotation(DependencyObject source, bool allowRotation)
        {
            source.SetValue(AllowRotationProperty, allowRotation);
        }

        /// <summary>
        /// Dependency property for defining if an element should highlight designer parents when draggin designer
        /// items over it.
        /// </summary>
        public static readonly DependencyProperty HighlightDesignerParentsProperty =
             DependencyProperty.RegisterAttached(
                 "HighlightDesignerParents",
                 typeof(bool),
                 typeof(DesignerSurfaceProperties),
                 new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Gets a boolean value indicating whether or not designer parents should be highlighted.
        /// Default value is true.
        /// </summary>
        /// <param name="source">The element to highlight (or alternatively, containing elements to highlight).</param>
        /// <returns>Whether or not designer parents should be highlighted.</returns>
        public static bool GetHighlightDesignerParents(DependencyObject source)
        {
             return (bool)source.GetInheritedValue(HighlightDesignerParentsProperty);
        }

         /// <summary>
         /// Sets a boolean value that determines whether or not designer parents should be highlighted.
         /// </summary>
         /// <param name="source">The element to highlight (or alternatively, containing elements to highlight).</param>
         /// <param name="val">Whether or not to enable designer parent highlighting.</param>
         [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "val", Justification = "TODO")]
         public static void SetHighlightDesignerParents(DependencyObject source, bool val)
         {
             source.SetValue(HighlightDesignerParentsProperty, val);
         }

        /// <summary>
        /// Translates the specified position on the provided panel to be in
        /// the root coordinate space.
        /// </summary>
        /// <param name="panel">The panel to translate from.</param>
        /// <param name="position">The position to translate.</param>
        /// <returns>The translated position.</returns>
        public static Point TranslateToModelPosition(Panel panel, Point position)            
        {
            OffsetCanvas canvas = panel as OffsetCanvas;
            if (canvas != null)
            {
                //Translate from the OffsetCanvas space to the Root space
                position.X -= canvas.Offset.X;
                position.Y -= canvas.Offset.Y;                
            }

            return position;            
        }
        
        /// <summary>
        /// Translates the specified position on the provided panel 
        /// to a <see cref="NationalInstruments.Core.UIPosition"/>.
        /// </summary>
        /// <param name="panel">The panel to translate from.</param>
        /// <param name="position">The position to translate.</param>
        /// <returns>The translated <see cref="NationalInstruments.Core.UIPosition"/>.</returns>        
        public static UIPosition TranslateToUIPosition(Panel panel, Point position)
        {
            OffsetCanvas canvas = panel as OffsetCanvas;
            if (canvas != null)
            {
                //Translate to the OffsetCanvas space from the Root space
                position.X += canvas.Offset.X;
                position.Y += canvas.Offset.Y;                
            }

            return new UIPosition(panel, position);           
        }

         /// <summary>
        /// Rounds the point to a point on the snapped grid provided.
        /// </summary>
        /// <param name="reference">The object used to determine what size grid to use.</param>
        /// <param name="point">The location to round.</param>
         /// <param name="gridMultiple">The multiple of grid distance desired. A value of 1 will snap to the grid, a
         /// value of 2 will snap to even grid lines, etc</param>
         /// <returns>The rounded point.</returns>
        public static Point RoundToGrid(this DependencyObject reference, Point point, int gridMultiple = 1)
        {
            double x = point.X;
            double y = point.Y;
            RoundToGridCore(reference, gridMultiple, ref x, ref y, false);
            return new Point(x, y);
        }

          /// <summary>
          /// Rounds the size to a size on the snapped grid provided.
          /// </summary>
          /// <param name="reference">The object used to determine what size grid to use.</param>
          /// <param name="size">The size to round.</param>
          /// <param name="gridMultiple">The multiple of grid distance desired. A value of 1 will snap to the grid, a
          /// value of 2 will snap to even grid lines, etc</param>
          /// <returns>The rounded point.</returns>
        public static Size RoundToGrid(this DependencyObject reference, Size size, int gridMultiple = 1)
        {
            double x = size.Width;
            double y = size.Height;
            RoundToGridCore(reference, gridMultiple, ref x, ref y, true);
            return new Size(x, y);
        }
        
        /// <summary>
        /// Sizes are passed with doPointFourNine true and points with false. Sizes get a 0.49 bias
        /// away from zero, so a size rounds up to the next grid multiple unless it is within 0.01
        /// of the lower one. With a grid of 10 and a multiple of 1, a width of 23 gives 2.3 + 0.49
        /// = 2.79, which rounds to 3, so 30. A width of 20.05 gives 2.495, which rounds to 2, so
        /// 20. A point at 23 gives 2.3, which rounds to 2, so 20.
        /// </summary>
        private static void RoundToGridCore(DependencyObject reference, int gridMultiple, ref double x, ref double y, bool doPointFourNine)
        {
            // When snapping to grid is off for the reference, x and y are returned unchanged
            // whatever gridMultiple is.
            if (GetSnapToGrid(reference))
            {
                double doublePointFourNine = doPointFourNine ? 0.49 : 0.0;   // Resolve roundoff issue.
                // The grid size is inherited from the tree above the reference. It falls back to
                // 1,1 when unset, so rounding then goes to whole units.
                Size gridSize = GetSnapToGridSize(reference);
                // Zero is left as is. gridMultiple and the grid size must be nonzero. A zero grid
                // width makes x / gridX infinite, and gridX times the rounded result becomes NaN.
                if (x != 0)
                {
                    double gridX = gridSize.Width * gridMultiple;
                    if (x < 0)
                    {
                        // The bias is subtracted for negative values so rounding is symmetric
                        // about zero. A width of -23 on a grid of 10 becomes -30, the mirror of 23
                        // becoming 30.
                        x = gridX * Math.Round((x / gridX) - doublePointFourNine);
                    }
                    else
                    {
                        // Math.Round uses the default midpoint rounding to even. So point values
                        // exactly halfway go to the even multiple: 25 on a grid of 10 becomes 20,
                        // and 35 becomes 40.
                        x = gridX * Math.Round((x / gridX) + doublePointFourNine);
                    }
                }

                if (y != 0)
                {
                    double gridY = gridSize.Height * gridMultiple;
                    if (y < 0)
                    {
                        y = gridY * Math.Round((y / gridY) - doublePointFourNine);
                    }
                    else
                    {
                        y = gridY * Math.Round((y / gridY) + doublePointFourNine);
                    }
                }
            }
        }                

        #region CanOperateWithEditTool
        /// <summary>
        /// Gets the current value of the <see cref="CanOperateWithEditToolProperty" /> for the 
        /// specified element. This cascades down the tree.
        /// </summary>
        /// <param name="reference">The object to fetch the <see cref="CanOperateWithEditToolProperty"/> setting for.</param>
        /// <returns>The current value of the <see cref="CanOperateWithEditToolProperty"/> for the object.</returns>
        public static bool GetCanOperateWithEditTool(DependencyObject reference)
        {
            return (bool)reference.GetInheritedValue(CanOperateWithEditToolProperty);
        }

        /// <summary>
        /// Sets the <see cref="CanOperateWithEditToolProperty"/> value for the specified element.
        /// </summary>
        /// <param name="reference">The element to apply the value to.</param>
        /// <param name="canOperate">The new value of the <see cref="CanOperateWithEditToolProperty"/>.</param>
        public static void SetCanOperateWithEditTool(DependencyObject reference, bool canOperate)
        {
            reference.SetValue(CanOperateWithEditToolProperty, canOperate);
        }

        /// <summary>
        /// Boolean setting for the <see cref="CanOperateWithEditToolProperty"/> to determine if an element
        /// can be operated with the edit tool. Defaults to true and is inherited.
        /// </summary>
        public static readonly DependencyProperty CanOperateWithEditToolProperty =
            DependencyProperty.RegisterAttached(
                "CanOperateWithEditTool",
                typeof(bool),
                typeof(DesignerSurfaceProperties),
                new FrameworkPropertyMetadata(
                    true,
                    FrameworkPropertyMetadataOptions.Inherits));
        #endregion

        #region SnapToGridSize
        /// <summary>
        /// Gets the current value of the <see cref="SnapToGridSizeProperty" /> for the 
        /// specified source element. This cascades down the tree. The default value
        /// is the size 1,1.
        /// </summary>
        /// <param name="source">The object to fetch the <see cref="SnapToGridSizeProperty"/> setting for.</param>
        /// <returns>The current value of the <see cref="SnapToGridSizeProperty"/> for the object.</returns>
        /// <exception cref="ArgumentNullException">If source is null.</exception>
        public static Size GetSnapToGridSize(DependencyObject source)
        {
            // The fallback of 1,1 matches the registered default. Callers therefore never get a
            // zero-sized grid unless one is set explicitly.
            Size? size = source.GetInheritedValue(SnapToGridSizeProperty) as Size?;
            if (size.HasValue)
            {
                return size.Value;
            }

            return new Size(1, 1);
        }

        /// <summary>
        /// Sets the <see cref="SnapToGridSizeProperty"/> value for the specified source element.
        /// </summary>
        /// <param name="source">The element to apply the value to.</param>
        /// <param name="snapToGridSize">The new value of the <see cref="SnapToGridSizeProperty"/>.</param>
        public static void SetSnapToGridSize(DependencyObject source, Size snapToGridSize)
        {
            source.SetValue(SnapToGridSizeProperty, snapToGridSize);
        }

        /// <summary>
        /// Size setting for the <see cref="SnapToGridSizeProperty"/>, used to set the size (width and height) 
        /// of the snapping grid. For example - if SnapToGrid == 10, the objects will snap to a grid every 10x10 pixels.
        /// The default value is 1.
        /// </summary>
        [PropertyUsage(ModelUsage.ModelAndVisual, XamlUsage.None)]
        public static readonly DependencyProperty SnapToGridSizeProperty =
            DependencyProperty.RegisterAttached(
                "SnapToGridSize",
                typeof(Size),
                typeof(DesignerSurfaceProperties),
                new FrameworkPropertyMetadata(
                    new Size(1, 1),
                    FrameworkPropertyMetadataOptions.Inherits));

        #endregion

        #region GridlineSpacing
        /// <summary>
        /// Sets the <see cref="GridlineSpacingProperty"/> value for the specified source element.
        /// </summary>
        /// <param name="source">The element to apply the value to.</param>
        /// <param name="spacing">The new value of the <see cref="GridlineSpacingProperty"/>.</param>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Gridline", Justification = "TODO")]
        public static void SetGridlineSpacing(DependencyObject source, Size spacing)
        {
            source.SetValue(GridlineSpacingProperty, spacing);
        }

        /// <summary>
        /// Gets the current value of the <see cref="GridlineSpacingProperty" /> for the 
        /// specified source element. This cascades down the tree.
        /// </summary>
        /// <param name="source">The object to fetch the <see cref="GridlineSpacingProperty"/> setting for.</param>
        /// <returns>The current value of the <see cref="GridlineSpacingProperty"/> for the object.</returns>
        /// <exception cref="ArgumentNullException">If source is null.</exception>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Gridline", Justification = "TODO")]
        public static Size GetGridlineSpacing(DependencyObject source)
        {
            return (Size)source.GetValue(GridlineSpacingProperty);
        }

        /// <summary>
        /// Size setting for the <see cref="GridlineSpacingProperty"/>.
        /// Note, values less than 1 will mean gridlines are not drawn.  Values greater than 1 will insert a gridline
        /// every N times the SnapToGridSize. Defaults to 0,0 and is inherited.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Gridline", Justification = "TODO")]
        public static readonly DependencyProperty GridlineSpacingProperty =
            DependencyProperty.RegisterAttached(
                "GridlineSpacing",
                typeof(Size),
                typeof(DesignerSurfaceProperties),
                new FrameworkPropertyMetadata(
                    new Size(0, 0),
                    FrameworkPropertyMetadataOptions.Inherits));

        #endregion

        #region AllowContentControlReplacement
        /// <summary>
        /// Gets the current value of the <see cref="AllowContentControlReplacementProperty" /> for the 
        /// specified source element. This cascades down the tree.
        /// </summary>
        /// <param name="source">The object to fetch the <see cref="AllowContentControlReplacementProperty"/> setting for.</param>
        /// <returns>The current value of the <see cref="AllowContentControlReplacementProperty"/> for the object.</returns>
        /// <exception cref="ArgumentNullException">If source is null.</exception>
        public static bool GetAllowContentControlReplacement(DependencyObject source)
        {
            // An unset or non-bool value reads as false.
            bool? allowReplacement = source.GetInheritedValue(AllowContentControlReplacementProperty) as bool?;
            return allowReplacement.HasValue && allowReplacement.Value;
        }

        /// <summary>
        /// Sets the <see cref="AllowContentControlReplacementProperty"/> value for the specified source element.
        /// </summary>
        /// <param name="source">The element to apply the value to.</param>
        /// <param name="allowContentControlReplacement">The new value of the <see cref="AllowContentControlReplacementProperty"/>.</param>
        public static void SetAllowContentControlReplacementProperty(DependencyObject source, bool allowContentControlReplacement)
        {
            source.SetValue(AllowContentControlReplacementProperty, allowContentControlReplacement);
        }

        /// <summary>
        /// Dependency property for defining whether or not the designer surface supports replacement
        /// of content controls. This only applies to content controls that do not currently contain any
        /// children. Defaults to false and is inherited.
        /// </summary>
        public static readonly DependencyProperty AllowContentControlReplacementProperty =
             DependencyProperty.RegisterAttached(
                 "AllowContentControlReplacement",
                typeof(bool),
                typeof(DesignerSurfaceProperties),
                new FrameworkPropertyMetadata(
                     false,
                     FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Returns a new point representing a position on the reference element in the UI Coordinate space.
        /// <para/> 
        /// PLEASE NOTE: At this time this extension method does not support translating points on a control with RenderTransforms applied 
        /// directly to the control. For example: A transform that has been applied to a control in style would work,
        /// however given the control in XAML like this: 
        /// <Border> <Border.RenderTransform> <RotateTransform Angle="45"/></Border.RenderTransform></Border>
        /// The transform will not be applied in determining results.
        /// Partial Trust scenarios may not correctly project the point if the reference is not inside the same XBAP. If the reference is
        /// outside the XBAP the position returned will be relative to the XBAP origin.
        /// </summary>
        /// <param name="position">The root point representing the position in question.</param>
        /// <param name="reference">The FrameworkElement this point will be translated to.</param>
        /// <returns>A new point representing a position on the reference element in the UI Coordinate space.</returns>
        public static Point GetAsModelPosition(this UIPosition position, FrameworkElement reference)
        {
            // When the reference is not a Panel, the cast yields null and the position is returned
            // without any offset applied.
            return TranslateToModelPosition(reference as Panel, position.GetPosition(reference));
        }
        #endregion

        #region Designer Information On Move

        /// <summary>
        /// Based on the data provided, the current designer parent is notified that the items in the move (that are currently on top of it)
        /// are leaving. New designer parents are then added to their new locations and notified of the addition.
        /// </summary>
        /// <param name="infos">The collection of drop locations for the elements being moved.</param>
        /// <param name="panel">The element that receives the moved elements.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "infos", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Infos", Justification = "TODO")]
        public static void ParentInfosToElement(IEnumerable<ReparentingInformation> infos, Element panel)
        {
            IViewElement viewPanel = panel as IViewElement;

            foreach (ReparentingInformation info in infos)
            {
                IViewElement ve = info.Element as IViewElement;

                Point p = new Point();
                
                // The position relative to the new panel is taken before the element is added.
                // After the Add, the element's transform would already be relative to its new
                // parent.
                if(ve != null && viewPanel != null)
                    p = IViewElementHelper.TransformPoint(ve, new Point(), viewPanel);

                // The Contains check keeps an element that is already a child of the panel from
                // being added a second time.
                if (!panel.Children.Contains(info.Element))
                {
                    panel.Children.Add(info.Element);
                }
                
                // Writing the transformed Top/Left keeps the element at the same visual spot after
                // it changes parent. Without a view element on both sides, the element keeps its
                // old Top/Left.
                if(ve != null && viewPanel != null)
                {
                    ve.Top = p.Y;
                    ve.Left = p.X;
                }
            }
        }

        /// <summary>
        /// Performs the movement on the designer. If reparenting has occurred, changes panel properties for the elements.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "reparent", Justification = "TODO")]
        public static void MoveElementsOnPanel(IEnumerable<ReparentingInformation> reparentInfo)
        {
            // An empty collection is a no-op.
            ReparentingInformation firstInfo = reparentInfo.FirstOrDefault();
            if (firstInfo == null)
            {
                return;
            }

            // Only the first entry's new point, edit control, designer parent and movement context
            // are used. The whole set of elements is moved with them, so all entries are expected
            // to share these.
            UIPosition newMovePosition = firstInfo.NewPoint;
            DesignerEditControl editControl = firstInfo.EditControl;
            Collection<FrameworkElement> elements = new Collection<FrameworkElement>();
            foreach (ReparentingInformation info in reparentInfo)
            {
                FrameworkElement visualObject = info.VisualObject;
                elements.Add(visualObject);
            }

            DesignerParentInfo panel = new DesignerParentInfo(firstInfo.CurrentDesignerParent, editControl);
            Panel panelPanel = panel.Visual as Panel;

            // Nothing is moved when the designer parent's visual is not a Panel or no new position
            // was given.
            if (panelPanel != null && newMovePosition != null)
            {
                firstInfo.MovementContext.SnapHelper.SnapMoveElements(
                    newMovePosition,
                    panelPanel,
                    elements,
                    firstInfo.MovementContext.Options.MovementDirection);
            }
        }

        #endregion
    }
}
