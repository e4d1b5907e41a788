using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Wraps an abstract visual class. This is needed because we want a common implementation for checkpoints and we can't
    /// use inheritance because checkpoints may be any number of different types of visuals.  Although possible the same
    /// implementation could be used for each of the supported abstract visual types (FrameworkElement, UIElement, DependencyObject,
    /// and Visual), rather than the multiple implementations we currently have, but we plan on supporting native UI visuals in
    /// the future to allow custom UI development.
    /// </summary>
    /// <remarks>
    /// Because each of the methods within this interface simply serve as a facade to corresponding DotNet methods, only a
    /// single type of documentation is used for all methods (a link to the corresponding method) because the xml documentation
    /// does not support forwarding documentation.
    /// </remarks>
    public struct PlatformVisual
    {
        /// <summary>
        /// Wraps an abstract visual object with the common set of PlatformVisual methods/properties/operators.
        /// </summary>
        /// <param name="visual">The abstract visual to wrap, must be either FrameworkElement, UIElement, DependencyObject, or Visual instances.</param>
        public PlatformVisual(DependencyObject visual)
            : this(visual, SelectImplementation(visual))
        {
        }

        /// <summary>
        /// Lets CastToVisual supply an implementation it has already chosen.
        /// </summary>
        private PlatformVisual(DependencyObject visual, IImplementation implementation)
        {
            _visual = visual;

            _implementation = implementation;
        }

        /// <summary>
        /// NullVisual is the default platform visual.
        /// </summary>
        public static readonly PlatformVisual NullVisual = new PlatformVisual(null);

        private readonly DependencyObject _visual;
        private readonly IImplementation _implementation;

        /// <summary>
        /// These dictionaries are shared by every PlatformVisual and have no locking. Registration
        /// and ToString calls are expected to run on one thread.
        /// </summary>
        private static Dictionary<Type, Func<PlatformVisual, string>> _customToStringBaseNameForType = new Dictionary<Type, Func<PlatformVisual, string>>();
        private static Dictionary<Type, Func<PlatformVisual, string>> _customToStringAppendixForType = new Dictionary<Type, Func<PlatformVisual, string>>();

        // By default the platform visual ToString method will print out just the visual's HashCode; more expensive functions to read
        // properties of the visual (such as size and location) can be used by setting additional flags here.
        private static PlatformVisualToStringFlags _toStringDetailFlags = PlatformVisualToStringFlags.Visual;

        // When printing a hierarchy of visuals the details printed by default are a little different than just printing the name,
        // as the default PlatformVisual name doesn't include the indentation or type name.
        private static PlatformVisualToStringFlags _printHierarchyFlags =
            PlatformVisualToStringFlags.Visual | PlatformVisualToStringFlags.Frame | PlatformVisualToStringFlags.Visibility;

        // Hierarchy paths always default to displaying only the visual unique names, because more details would cause the path string
        // to be cluttered and more difficult to quickly locate specific visuals.
        private static PlatformVisualToStringFlags _printHierarchyPathFlags = PlatformVisualToStringFlags.Visual;

        // By default, when printing a visual hierarchy each level of depth will be indented by this number of spaces.
        private static int _printHierarchyIndentation = 2;

        /// <summary>
        /// Gets or sets which details to include in the platform visual ToString method. By default only the visual
        /// unique HashCode is printed; this can be changed to additionally print other details such as visual size or
        /// whether the visual is visible, but at the performance cost of needing to read those properties.
        /// </summary>
        /// <remarks>
        /// The ToStringDetails can also be specified when printing a full hierarchy through the PrintHierarchy method.
        /// </remarks>
        /// <example>
        /// This example changes ToString details around printing the current PlatformVisual.
        /// <code>
        /// Before change: PlatformVisual.ToStringDetails = PlatformVisualToStringFlags.Visual;
        /// In watch window: myFrontPanel
        /// Output value: "{GraphFrontPanel [0x0f394959]}"
        /// After change: PlatformVisual.ToStringDetails = PlatformVisualToStringFlags.Visual | PlatformVisualToStringFlags.Size | PlatformVisualToStringFlags.SubvisualCount;
        /// Output value: "{GraphFrontPanel [0x0f394959]}, [W:952.43656 H:386], Children:9"
        /// </code>
        /// </example>
        public static PlatformVisualToStringFlags ToStringDetails { get { return _toStringDetailFlags; } set { _toStringDetailFlags = value; } }

        /// <summary>
        /// Gets or sets which details to include in the hierarchy ToString methods.  
        /// By default the visual unique name is printed, as well as the visual visibility and frame.  This option
        /// additionally allows including the size, location, and a more verbose visibility in the details
        /// for each visual.  Fewer performance costs are associated with these details since they use PlatformVisual
        /// events rather than reading properties, so may a wider set of performance details can be enabled by default
        /// when printing a hierarchy.
        /// </summary>
        /// <example>
        /// This example changes the hierarchy details printing the visual hierarchy.
        /// <code>
        /// Before change: PlatformVisual.HierarchyToStringDetails = PlatformVisualToStringFlags.Visual | PlatformVisualToStringFlags.Visibility | PlatformVisualToStringFlags.Frame;
        /// Pass: theVisualHierarchy = myHierarchyPanel.ToHierarchyString()
        /// Output value: "
        ///                |<---- FrontPanel Hierarchy for: {GraphFrontPanel [0x0f394959]} ---->|
        ///                {GraphFrontPanel [0x0f394959]}, Visibility=Visible, Frame=[X:38.96693 Y:0 W:952.43656 H:386.0156]
        ///                {BorderView [0x042f83e7]}, Visibility=Visible, Frame=[X:7.703094 Y:7.703094 W:936.894 H:370.4695]
        ///                {ToolsScrollView [0x02088c9d]}, Visibility=Hidden, Frame=[X:5.968006 Y:5 W:930.9272 H:364.3433]
        ///                {ToolChestControl [0x0band3eef]}, Visibility=Visible, Frame=[X:0 Y:0 W:0 H:0]
        ///                {BorderView [0x0084f983]}, Visibility=Visible, Frame=[X:144.424 Y:0 W:668.7907 H:412.5]
        ///                {ScrollView [0x0zab39bf]}, Visibility=Visible, Frame=[X:144.924 Y:5 W:660.5858 H:406.5]
        ///                {BorderView [0x008g8ca7]}, Visibility=Visible, Frame=[X:144.2991 Y:0 W:151.9566 H:260.4961]
        ///                {ComponentPane [0x0xc50e67]}, Visibility=Visible, Frame=[X:149.2994 Y:0 W:147.9146 H:140.5156]
        ///                {Image [0x02d59364]}, Visibility=Visible, Frame=[X:0 Y:0 W:24 H:24]
        ///                {Image [0x0427a078]}, Visibility=Visible, Frame=[X:36.34603 Y:0 W:48 H:24]
        /// After change: PlatformVisual.HierarchyToStringDetails = PlatformVisualToStringFlags.Visual | PlatformVisualToStringFlags.Visibility | PlatformVisualToStringFlags.Frame | PlatformVisualToStringFlags.Size | PlatformVisualToStringFlags.Location | PlatformVisualToStringFlags.VisibilityEvents;
        /// Pass: theVisualHierarchy = myHierarchyPanel.ToHierarchyString()
        /// Output value: "
        ///                |<---- FrontPanel Hierarchy for: {GraphFrontPanel [0x0f394959]} ---->|
        ///                {GraphFrontPanel [0x0f394959]}, Visibility=Visible, Frame=[X:38.96693 Y:0 W:952.43656 H:386.0156], Size=952.43656,386.0156, Location=38.96693,0, RenderedVisible=True, LayoutVisible=True
        ///                {BorderView [0x042f83e7]}, Visibility=Visible, Frame=[X:7.703094 Y:7.703094 W:936.894 H:370.4695], Size=936.894,370.4695, Location=7.703125,7.703125, RenderedVisible=True, LayoutVisible=True
        ///                {ToolsScrollView [0x02088c9d]}, Visibility=Hidden, Frame=[X:5.968006 Y:5 W:930.9272 H:364.3433], Size=930.9272,364.3433, Location=5.968006,5, RenderedVisible=False, LayoutVisible=True
        ///                {ToolChestControl [0x0band3eef]}, Visibility=Visible, Frame=[X:0 Y:0 W:0 H:0], Size=0,0, Location=0,0, RenderedVisible=True, LayoutVisible=True
        ///                {BorderView [0x0084f983]}, Visibility=Visible, Frame=[X:144.424 Y:0 W:668.7907 H:412.5], Size=668.7907,412.5, Location=144.424,0, RenderedVisible=True, LayoutVisible=True
        ///                {ScrollView [0x0zab39bf]}, Visibility=Visible, Frame=[X:144.924 Y:5 W:660.5858 H:406.5], Size=660.5858,406.5, Location=144.9236,5, RenderedVisible=True, LayoutVisible=True
        ///                {BorderView [0x008g8ca7]}, Visibility=Visible, Frame=[X:144.2991 Y:0 W:151.9566 H:260.4961], Size=151.9566,260.4961, Location=144.2991,0, RenderedVisible=True, LayoutVisible=True
        ///                {ComponentPane [0x0xc50e67]}, Visibility=Visible, Frame=[X:149.2994 Y:0 W:147.9146 H:140.5156], Size=147.9146,140.5156, Location=149.2994,0, RenderedVisible=True, LayoutVisible=True
        ///                {Image [0x02d59364]}, Visibility=Visible, Frame=[X:0 Y:0 W:24 H:24], Size=24,24, Location=0,0, RenderedVisible=False, LayoutVisible=True
        ///                {Image [0x0427a078]}, Visibility=Visible, Frame=[X:36.34603 Y:0 W:48 H:24], Size=48,24, Location=36.34603,0, RenderedVisible=True, LayoutVisible=True"
        /// </code>
        /// </example>
        public static PlatformVisualToStringFlags HierarchyToStringDetails { get { return _printHierarchyFlags; } set { _printHierarchyFlags = value; } }

        /// <summary>
        /// Gets or sets which details to include when printing the visual tree path to this visual via the VisualPath method.
        /// </summary>
        public static PlatformVisualToStringFlags HierarchyPathToStringDetails { get { return _printHierarchyPathFlags; } set { _printHierarchyPathFlags = value; } }

        /// <summary>
        /// Gets or sets how many blank spaces to include when printing each level in a visual hierarchy.
        /// </summary>
        /// <example>
        /// This example changes the hierarchy indentation printed in the same hierarchy.
        /// <code>
        /// Before change:
        /// PlatformVisual.HierarchyToStringDetails = PlatformVisualToStringFlags.Visual | PlatformVisualToStringFlags.Visibility;
        /// PlatformVisual.HierarchyIndentation = 2;
        /// Pass: theText = myHierarchy.ToHierarchyString()
        /// Output value: "
        ///  |<---- Root Hierarchy for: {GraphFrontPanel [0x0f394959]} ---->|
        ///  {GraphFrontPanel [0x0f394959]}, Visibility=Visible
        ///  {BorderView [0x042f83e7]}, Visibility=Visible, Frame=[X:7.703094 Y:7.703094 W:936.894 H:370.4695]
        ///  {ToolsScrollView [0x02088c9d]}, Visibility=Hidden, Frame=[X:5.968006 Y:5 W:930.9272 H:364.3433]
        ///  {ToolChestControl [0x0band3eef]}, Visibility=Visible, Frame=[X:0 Y:0 W:0 H:0]
        ///  {BorderView [0x0084f983]}, Visibility=Visible, Frame=[X:144.424 Y:0 W:668.7907 H:412.5]
        ///  {ScrollView [0x0zab39bf]}, Visibility=Visible, Frame=[X:144.924 Y:5 W:660.5858 H:406.5]
        ///  {BorderView [0x008g8ca7]}, Visibility=Visible, Frame=[X:144.2991 Y:0 W:151.9566 H:260.4961]
        ///  {ComponentPane [0x0xc50e67]}, Visibility=Visible, Frame=[X:149.2994 Y:0 W:147.9146 H:140.5156]
        ///  {Image [0x02d59364]}, Visibility=Visible, Frame=[X:0 Y:0 W:24 H:24]
        ///  {Image [0x0427a078]}, Visibility=Visible, Frame=[X:36.34603 Y:0 W:48 H:24]
        /// After change:
        /// PlatformVisual.HierarchyToStringDetails = PlatformVisualToStringFlags.Visual | PlatformVisualToStringFlags.Visibility;
        /// PlatformVisual.HierarchyIndentation = 5;
        /// Pass: theText = myHierarchy.ToHierarchyString()
        /// Output value: "
        ///      |<---- Root Hierarchy for: {GraphFrontPanel [0x0f394959]} ---->|
        ///      {GraphFrontPanel [0x0f394959]}, Visibility=Visible
        ///      {BorderView [0x042f83e7]}, Visibility=Visible, Frame=[X:7.703094 Y:7.703094 W:936.894 H:370.4695]
        ///      {ToolsScrollView [0x02088c9d]}, Visibility=Hidden, Frame=[X:5.968006 Y:5 W:930.9272 H:364.3433]
        ///      {ToolChestControl [0x0band3eef]}, Visibility=Visible, Frame=[X:0 Y:0 W:0 H:0]
        ///      {BorderView [0x0084f983]}, Visibility=Visible, Frame=[X:144.424 Y:0 W:668.7907 H:412.5]
        ///      {ScrollView [0x0zab39bf]}, Visibility=Visible, Frame=[X:144.924 Y:5 W:660.5858 H:406.5]
        ///      {BorderView [0x008g8ca7]}, Visibility=Visible, Frame=[X:144.2991 Y:0 W:151.9566 H:260.4961]
        ///      {ComponentPane [0x0xc50e67]}, Visibility=Visible, Frame=[X:149.2994 Y:0 W:147.9146 H:140.5156]
        ///      {Image [0x02d59364]}, Visibility=Visible, Frame=[X:0 Y:0 W:24 H:24]
        ///      {Image [0x0427a078]}, Visibility=Visible, Frame=[X:36.34603 Y:0 W:48 H:24]
        /// "
        /// </code>
        /// </example>
        public static int HierarchyIndentation { get { return _printHierarchyIndentation; } set { _printHierarchyIndentation = value; } }

        /// <summary>
        /// Identifies the platform Visibility, which determines whether a visual
        /// is visible in the graphical user interface (GUI).
        /// </summary>
        public static readonly PlatformDependencyProperty VisibilityProperty =
            (PlatformDependencyProperty)UIElement.VisibilityProperty;

        /// <summary>
        /// _implementation is null for NullVisual and for default(PlatformVisual). Falling back to
        /// the null implementation keeps every member callable on an empty wrapper, returning
        /// neutral values instead of failing.
        /// </summary>
        private IImplementation Implementation { get { return _implementation ?? NullImplementation.Instance; } }

        /// <summary>
        /// Returns true if the visual wraps an internal null value.
        /// </summary>
        public bool IsEmpty { get { return Visual == null; } }

        /// <summary>
        /// Returns the dispatcher associated with this visual.
        /// </summary>
        /// <returns></returns>
        public PlatformDispatcher Dispatcher { get { return Implementation.GetDispatcher(this); } }

        /// <summary>
        /// Returns the underlying visual (i.e. FrameworkElement, UIElement, DependencyObject, or Visual instance) used to
        /// contruct the current PlatformVisual.
        /// </summary>
        public DependencyObject Visual { get { return _visual; } }

        /// <summary>
        /// Casts the wrapped visual to a platform specific visual without casting to a particular type.  
        /// Use this when casting to a type other than WPF control.
        /// </summary>
        public DependencyObject AsPlatformSpecificView { get { return AsType<DependencyObject>(); } }

        /// <summary>
        /// Returns the visual as a WPF control.
        /// </summary>
        public FrameworkElement AsUserInput { get { return AsType<FrameworkElement>(); } }

        /// <summary>
        /// Returns the current visual's Window.
        /// </summary>
        public Window Window { get { return Implementation.GetWindow(this).AsType<Window>(); } }

        /// <summary>
        /// Returns the current visual's super visual (parent visual).
        /// </summary>
        public PlatformVisual Parent { get { return Implementation.GetSupervisual(this); } }

        /// <summary>
        /// Enumerates the child visuals for this visual.
        /// </summary>
        public IEnumerable<PlatformVisual> Children { get { return Implementation.GetSubvisuals(this); } }

        /// <summary>
        /// Returns the child visual count for this visual.
        /// </summary>
        public int ChildrenCount { get { return Implementation.GetSubvisualCount(this); } }

        /// <summary>
        /// Returns all child windows owned by this visual.
        /// </summary>
        public IEnumerable<PlatformVisual> ChildWindows { get { return Implementation.GetChildWindows(this); } }

        /// <summary>
        /// Gets a value indicating whether the current visual is shown.
        /// </summary>
        /// <remarks>
        /// Refers to UIElement.IsVisible.
        /// </remarks>
        public bool IsVisible { get { return Implementation.GetIsVisible(this); } }

        /// <summary>
        /// Gets or sets a value that indicates whether the current visual is visible to the user.
        /// </summary>
        /// <remarks>
        /// https://msdn.microsoft.com/library/system.windows.uielement.visibility(v=vs.110).aspx
        /// </remarks>
        public PlatformVisibility Visibility
        {
            get { return Implementation.GetVisibility(this); }
            set { Implementation.SetVisibility(this, value); }
        }

        /// <summary>
        /// Gets or sets the alpha of this visual.
        /// </summary>
        public float Alpha
        {
            get { return Implementation.GetAlpha(this); }
            set { Implementation.SetAlpha(this, value); }
        }

        /// <summary>
        /// Gets the size of this visual.
        /// </summary>
        public SMSize DesiredSize { get { return Implementation.GetDesiredSize(this); } }

        /// <summary>
        /// Gets or sets the location of this visual.
        /// </summary>
        public SMPoint Location
        {
            get { return Implementation.GetLocation(this); }
            set { Implementation.SetLocation(this, value); }
        }

        /// <summary>
        /// Gets or sets the size of this visual.
        /// </summary>
        public SMSize Size
        {
            // Built from ActualWidth and ActualHeight through Width and Height, not from the value
            // last given to the setter.
            get { return new SMSize(Width, Height); }
            set { Implementation.SetSuggestedSize(this, value); }
        }

        /// <summary>
        /// Gets or sets the width of this visual.
        /// </summary>
        public float Width
        {
            get { return Implementation.GetWidth(this); }
            set { Implementation.SetSuggestedWidth(this, value); }
        }

        /// <summary>
        /// Gets or sets the height of this visual.
        /// </summary>
        public float Height
        {
            get { return Implementation.GetHeight(this); }
            set { Implementation.SetSuggestedHeight(this, value); }
        }

        /// <summary>
        /// Gets or sets whether the current visual can return a value that specifies where the visual is in LayoutVisual hit tests.
        /// </summary>
        /// <remarks>
        /// Accessing visual.IsHitTestVisible, https://msdn.microsoft.com/library/system.windows.uielement.ishittestvisible(v=vs.110).aspx
        /// </remarks>
        public bool IsHitTestVisible
        {
            get { return Implementation.GetIsHitTestVisible(this); }
            set { Implementation.SetIsHitTestVisible(this, value); }
        }
        
        /// <summary>
        /// Gets or sets an arbitrary object value that can be used to store custom information about this object.
        /// </summary>
        public object Tag
        {
            get { return Implementation.GetTag(this); }
            set { Implementation.SetTag(this, value); }
        }

        /// <summary>
        /// Gets or sets the data context for a visual when it participates in data binding.
        /// </summary>
        public object DataContext
        {
            get { return Implementation.GetDataContext(this); }
            set { Implementation.SetDataContext(this, value); }
        }

        /// <summary>
        /// Gets the collection of command bindings for the visual.
        /// </summary>
        /// <remarks>
        /// Accessing visual.CommandBindings, https://msdn.microsoft.com/library/system.windows.uielement.commandbindings(v=vs.110).aspx
        /// </remarks>
        public CommandBindingCollection CommandBindings { get { return Implementation.GetCommandBindings(this); } }

        /// <summary>
        /// Gets the collection of input bindings associated with this visual.
        /// </summary>
        /// <remarks>
        /// Accessing visual.InputBindings, https://msdn.microsoft.com/library/system.windows.uielement.inputbindings(v=vs.110).aspx
        /// </remarks>
        public InputBindingCollection InputBindings { get { return Implementation.GetInputBindings(this); } }

        /// <summary>
        /// Gets or sets whether the current visual can return a value that specifies where the visual is in LayoutVisual hit tests.
        /// </summary>
        /// <remarks>
        /// Accessing visual.IsHitTestVisible, https://msdn.microsoft.com/library/system.windows.uielement.ishittestvisible(v=vs.110).aspx
        /// </remarks>
        public void SetIsHitTestVisible(bool isHitTestVisible)
        {
            IsHitTestVisible = isHitTestVisible;
        }

        /// <summary>
        /// Gets the collection of command bindings associated with this visual.
        /// </summary>
        /// <remarks>
        /// Accessing visual.CommandBindings, https://msdn.microsoft.com/library/system.windows.uielement.commandbindings(v=vs.110).aspx
        /// </remarks>
        public CommandBindingCollection GetCommandBindings()
        {
            return CommandBindings;
        }

        /// <summary>
        /// Gets the collection of input bindings associated with this visual.
        /// </summary>
        /// <remarks>
        /// Accessing visual.InputBindings, https://msdn.microsoft.com/library/system.windows.uielement.inputbindings(v=vs.110).aspx
        /// </remarks>
        public InputBindingCollection GetInputBindings()
        {
            return InputBindings;
        }

        /// <summary>
        /// Gets the current visual ToString name, printing details depending on the nameOptions flag.  If 0 is used, this returns the
        /// same value as the regular ToString, which doesn't do any interop calls so is fast and may be used liberally.  Other visual amount
        /// options may do interop calls as well.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static string GetDebugName(DependencyObject visual)
        {
            return null;
        }

        /// <summary>
        /// Sets the debug name for the provided visual (any WPF .NET visual type: Visual, FrameworkElement, CompositeTextBlock, etc.).
        /// The debug name is printed by PlatformVisual when calling "ToString" methods; the visual unique hashcode still
        /// identifies the specific visual painted, be this debug name clearly lists what kind of visual it was.
        /// </summary>
        /// <param name="visual"></param>
        /// <param name="name"></param>
        [ExcludeFromCodeCoverage]
        public static void SetDebugName(DependencyObject visual, string name)
        {
        }

        /// <summary>
        /// Removes the debug name for the provided visual.  It will revert back to the default PlatformVisual ToString method, which only
        /// prints out the visual's unique hashcode and optionally complexities such as the old visibility, size, or description.
        /// </summary>
        /// <param name="visual"></param>
        [ExcludeFromCodeCoverage]
        public static void ClearDebugName(DependencyObject visual)
        {
        }

        /// <summary>
        /// Returns true if the current visual is an ancestor of the other visual.
        /// </summary>
        public bool IsAncestorOf(PlatformVisual other)
        {
            return Implementation.IsAncestorOf(this, other);
        }

        /// <summary>
        /// Returns true if the current visual is a descendant of the other visual.
        /// </summary>
        public bool IsDescendantOf(PlatformVisual other)
        {
            return Implementation.IsDescendantOf(this, other);
        }

        /// <summary>
        /// Gets the child at the specified index for this visual. A null value means the specified index is invalid.
        /// </summary>
        public PlatformVisual GetChild(int index)
        {
            return Implementation.GetSubvisual(this, index);
        }

        /// <summary>
        /// Gets the value of the dependency property.  If the value has not been set then the default specified in the dependency property is returned.
        /// If the platform dependency property doesn't have a corresponding dependency property, a simple dotnet reflection property query is done on
        /// the property name, or if this visual is a framework element then TryFindResource is first used on the property name.
        /// </summary>
        public object GetValue(PlatformDependencyProperty property)
        {
            return Implementation.GetValue(this, property);
        }

        /// <summary>
        /// Gets the value of the dependency property with inheritance behavior implemented.  If the value was not
        /// explicitly set then the value is inherited from the nearest FrameworkElement or FrameworkContentElement
        /// ancestor that explicitly sets the value.
        /// </summary>
        public object GetInheritedValue(PlatformDependencyProperty property)
        {
            return Implementation.GetInheritedValue(this, property);
        }

        /// <summary>
        /// If a dependency property value is not found from the visual hierarchy of this PlatformVisual, then 
        /// until a non platform unset dependency property value is found, visual GetInheritedValue will be called
        /// against the GetParent of this visual (itself, or its WPF Owner window).
        /// </summary>
        /// <param name="property"></param>
        /// <returns></returns>
        public object GetPseudoInheritedValue(PlatformDependencyProperty property)
        {
            PlatformVisual correspondingVisual;
            return GetPseudoInheritedValue(property, out correspondingVisual);
        }

        /// <summary>
        /// If a dependency property value is not found from the visual hierarchy of this PlatformVisual, then 
        /// until a non platform unset dependency property value is found, visual GetInheritedValue will be called
        /// against the GetParent of this visual (itself, or its WPF Owner window).
        /// </summary>
        /// <param name="property"></param>
        /// <param name="correspondingVisual"></param>
        public object GetPseudoInheritedValue(PlatformDependencyProperty property, out PlatformVisual correspondingVisual)
        {
            // Searches upward for the first visual with a local value for the property, and
            // reports that visual through correspondingVisual. If none is found, this visual and
            // its normal GetValue result are returned. An empty visual returns null, with
            // correspondingVisual set to itself.
            PlatformVisual results = this;
            if (Visual != null)
            {
                PlatformVisual target = results;
                while (target != NullVisual)
                {
                    // A binding shows up as a local BindingExpression rather than a value, so it
                    // is resolved through GetValue. Without this the expression object itself
                    // would be returned.
                    object value = target.ReadLocalValue(property);
                    if (value is BindingExpression)
                        value = target.GetValue(property);
                    if (value != PlatformDependencyProperty.UnsetValue)
                    {
                        correspondingVisual = target;
                        return value;
                    }

                    // If there's no visual parent try to find a logical parent, and if not that.. please, give up and use the owner parent window for a visual.
                    var parent = (PlatformVisual)VisualTreeWalker.GetParent(target);
                    // A window has no visual parent, so for a BaseWindow the search moves on to
                    // the owner window. This lets owned windows pick up values from their owner.
                    if (parent == NullVisual && target.AsPlatformSpecificView is BaseWindow)
                        parent = (PlatformVisual)((BaseWindow)target.AsPlatformSpecificView).Owner;

                    // Casting a null parent gives a wrapper around null, which compares equal to
                    // NullVisual because == compares only the wrapped objects. The logical parent
                    // is tried only when both the visual parent and the owner lookups gave
                    // nothing. The loop ends when that also gives nothing.
                    target = parent == NullVisual ? (PlatformVisual)LogicalTreeHelper.GetParent(target) : parent;
                }
            }
            correspondingVisual = results;
            // When no ancestor has a local value, GetValue on this visual supplies the inherited
            // or default value.
            return Visual == null ? null : results.GetValue(property);
        }

        /// <summary>
        /// Gets the value of the dependency property, or a null value if that value was not set.  The 'result' out parameter is always set,
        /// so the return value can also be ignored and instead the return value can be used to see if the dependency property was not set
        /// versus a null value.
        /// 
        /// If the platform dependency property doesn't have a corresponding dependency property, a simple dotnet reflection property query is done on
        /// the property name, or if this visual is a framework element then TryFindResource is first used on the property name.
        /// </summary>
        public bool TryGetValue(PlatformDependencyProperty property, out object result)
        {
            return Implementation.TryGetValue(this, property, out result);
        }

        /// <summary>
        /// Reads the local or uninherited value of the dependency property.  If the value is not set the a PlatformDependencyProperty.UnsetValue is returned.
        /// If the platform dependency property doesn't have a corresponding dependency property, a simple dotnet reflection property query is done on
        /// the property name, or if this visual is a framework element then TryFindResource is first used on the property name.
        /// </summary>
        public object ReadLocalValue(PlatformDependencyProperty property)
        {
            return Implementation.ReadLocalValue(this, property);
        }

        /// <summary>
        /// Reads the local or uninherited value of the dependency property.  If the returned value was a WPF specific data binding, the property value is extracted
        /// using the GetValue method.  If the local value was unset, the default dependency property value is extracted.
        /// </summary>
        public TValue ReadLocalValueOrDefault<TValue>(PlatformDependencyProperty property)
        {
            var value = Implementation.ReadLocalValue(this, property);
            // A binding is resolved to its current value, and an unset value becomes the metadata
            // default. The casts throw InvalidCastException if the value is not a TValue, and
            // NullReferenceException if it is null and TValue is a non-nullable value type.
            if (value is BindingExpression)
                return (TValue)GetValue(property);
            else if (value != PlatformDependencyProperty.UnsetValue)
                return (TValue)value;
            else
                return (TValue)property.Property.DefaultMetadata.DefaultValue;
        }

        /// <summary>
        /// Sets the value of the dependency property. This value can be set even if the platform dependency property maps to a dotnet reflection
        /// property rather than a WPF dependency property.  It can also be used to set WPF's readonly dependency property keys if the platform
        /// dependency property was mapped to a key.
        /// </summary>
        public void SetValue(PlatformDependencyProperty property, object propertyValue)
        {
            Implementation.SetValue(this, property, propertyValue);
        }

        /// <summary>
        /// Sets the value of a read-only dependency property. This is only allowed if the underlying platform type is a UIElement, and
        /// if the platform dependency property is mapped to the specified PlatformDependencyPropertyKey.
        /// </summary>
        public void SetValue(PlatformDependencyPropertyKey propertyKey, object propertyKeyValue)
        {
            Implementation.SetValue(this, propertyKey, propertyKeyValue);
        }

        /// <summary>
        /// If this visual has a non-null valid value for the platform dependency property, this method does nothing.  Otherwise this method does the
        /// same thing as a normal SetValue call.
        /// </summary>
        public void TrySetValue(PlatformDependencyProperty property, object propertyValue)
        {
            Implementation.TrySetValue(this, property, propertyValue);
        }

        /// <summary>
        /// Coerces the value of the property based on the coercion callback that is associated with the WPF property metadata.  If there is a PropertyChanged callback,
        /// it is invoked after the coercion is evaluated.  If this visual was not associated with a platform dependency property, a PlatformDotNetPropertyChanged custom
        /// report event will be invoked instead.
        /// </summary>
        public void CoerceValue(PlatformDependencyProperty property)
        {
            Implementation.CoerceValue(this, property);
        }

        /// <summary>
        /// Clears the local dependency property value, allowing the property value to be inherited and used from the next parent that sets it.
        /// </summary>
        public void ClearValue(PlatformDependencyProperty property)
        {
            Implementation.ClearValue(this, property);
        }

        /// <summary>
        /// Associates the specified platform binding operation with the provided platform dependency property in this visual.  This could fail if the dependency property
        /// is readonly, if this visual does not support binding (such as a UIElement 3d visual), or if the visual is empty.
        /// </summary>
        public void SetBinding(PlatformDependencyProperty property, PlatformBinding binding)
        {
            Implementation.SetBinding(this, property, binding);
        }

        /// <summary>
        /// Attaches a routed event handler to this visual.  This will fail if this visual doesn't have a RoutedEvent API, such as to subscribe to FrameworkElement
        /// routed events, this visual type has to coerce to atleast a UIElement.
        /// </summary>
        public void AddHandler(RoutedEvent routedEvent, Delegate handler)
        {
            Implementation.AddHandler(this, routedEvent, handler);
        }

        /// <summary>
        /// Detaches a routed event handler from this visual.  This will fail if this visual doesn't have a RoutedEvent API, such as to unsubscribe from FrameworkElement
        /// routed events, this visual type has to coerce to atleast a UIElement.
        /// </summary>
        public void RemoveHandler(RoutedEvent routedEvent, Delegate handler)
        {
            Implementation.RemoveHandler(this, routedEvent, handler);
        }

        /// <summary>
        /// Raises a routed event in this visual.  This will fail if this visual doesn't have a RoutedEvent API, such as to raise FrameworkElement
        /// routed events, this visual type has to coerce to atleast a UIElement.
        /// </summary>
        public void RaiseEvent(RoutedEventArgs e)
        {
            Implementation.RaiseEvent(this, e);
        }

        /// <summary>
        /// Gets the most visible visual under a position, searched from this visual (see <see cref="VisualTreeWalker.GetVisualAtPosition(PlatformVisual, UIPosition, HitTestFilterCallback)"/>).
        /// </summary>
        public PlatformVisual GetVisualAtPosition(UIPosition position)
        {
            return VisualTreeWalker.GetVisualAtPosition(this, position);
        }

        /// <summary>
        /// Captures the mouse for this visual.  This could fail if this visual type doesn't support a CaptureMouse operation (such as Visual or DependencyObject).
        /// </summary>
        public bool CaptureMouse()
        {
            return Implementation.CaptureMouse(this);
        }

        /// <summary>
        /// Releases any previously captured mouse settings.  This could fail if the visual type doesn't support the releasing a mouse capture operation (such as Visual or DependencyObject).
        /// </summary>
        public void ReleaseMouseCapture()
        {
            Implementation.ReleaseMouseCapture(this);
        }

        /// <summary>
        /// Sets the keyboard input focus on the visual.  This could fail if the visual type doesn't support the focus operation (such as Visual or DependencyObject).
        /// </summary>
        public bool Focus()
        {
            return Implementation.Focus(this);
        }

        /// <summary>
        /// Invalidates the arrangement of this visual, and queues an arrangement update.  This could fail if the visual type doesn't support the tiling/layout operation
        /// (such as Visual or DependencyObject).
        /// </summary>
        public void InvalidateArrange()
        {
            Implementation.InvalidateArrange(this);
        }

        /// <summary>
        /// Invalidates the measurement state of this visual, and queues an arrangement update.  This could fail if the visual type doesn't support the sizing operation
        /// (such as Visual or DependencyObject).
        /// </summary>
        public void InvalidateMeasure()
        {
            Implementation.InvalidateMeasure(this);
        }

        /// <summary>
        /// Updates the DesiredSize of this visual, and if needed triggers a layout update of this visual and its descendants.  This could fail if the visual type doesn't support
        /// resource lookups (such as Visual or DependencyObject).
        /// </summary>
        public void UpdateLayout()
        {
            Implementation.UpdateLayout(this);
        }

        /// <summary>
        /// This searches the resource collections of a framework element and its parents to find a resource with the requested key.  This could fail if the visual
        /// type doesn't support resource lookups (such as Visual or DependencyObject).
        /// </summary>
        public object TryFindResource(object key)
        {
            return Implementation.TryFindResource(this, key);
        }

        /// <summary>
        /// Gets this visual as a specified cooperative type without casting, or returns null if the underlying visual cannot be assigned to the cooperative type.
        /// </summary>
        public T AsType<T>() where T : class
        {
            // Returns null both for an empty wrapper and for a visual of another type.
            return Visual as T;
        }

        /// <summary>
        /// Gets the value of the dependency property cast to the specified cooperative type.  If the value has not been set, or cast fails, default(T) is returned.
        /// </summary>
        public T GetValue<T>(PlatformDependencyProperty property)
        {
            // This is a direct cast, so a value of another type raises InvalidCastException. A
            // null value for a non-nullable value type raises NullReferenceException.
            return (T)GetValue(property);
        }

        /// <summary>
        /// Gets the current visual ToString name, printing details depending on the ToStringDetails flag.  If ToStringDetails is 0 or no details flags
        /// are set, this returns the same value as the regular ToString, which doesn't do any interop calls so is fast and may be used liberally.  Other 
        /// visual amount options may do interop calls as well.
        /// </summary>
        public override string ToString()
        {
            return Implementation.GetToStringName(this, ToStringDetails);
        }

        /// <summary>
        /// Gets a hash code for this PlatformVisual implementation, used when comparison platform visuals.
        /// </summary>
        public override int GetHashCode()
        {
            // Hashes the wrapped object so that it agrees with Equals and ==. Empty wrappers fall
            // back to struct hashing.
            return Visual?.GetHashCode() ?? base.GetHashCode();
        }

        /// <summary>
        /// Returns true if both PlatformVisuals represent the same underlying visual instance, either directly (as in one is a PlatformVisual and one is a visual type),
        /// or if both are PlatformVisuals.
        /// </summary>
        public override bool Equals(object obj)
        {
            // A boxed PlatformVisual compares by wrapped object. Any other object is compared
            // directly with the wrapped visual, so wrapper.Equals(element) is true for the same
            // element.
            PlatformVisual? otherVisual = obj as PlatformVisual?;
            if (otherVisual != null)
                return Visual == otherVisual.Value.Visual;
            if (Visual != null)
                return Visual.Equals(obj);
            return base.Equals(obj);
        }

        /// <summary>
        /// Returns true if both PlatformVisuals represent the same underlying visual instance.
        /// </summary>
        public static bool operator ==(PlatformVisual lhs, PlatformVisual rhs)
        {
            // Only the wrapped objects are compared by reference; the chosen implementation plays
            // no part. Any two empty wrappers are equal.
            return lhs.Visual == rhs.Visual;
        }

        /// <summary>
        /// Returns true if both PlatformVisuals DO NOT represent the same underlying visual instance.
        /// </summary>
        public static bool operator !=(PlatformVisual lhs, PlatformVisual rhs)
        {
            return lhs.Visual != rhs.Visual;
        }

        /// <summary>
        /// Implicit cast of a platform visual to a native WPF/Silverlight visual type.
        /// </summary>
        public static implicit operator DependencyObject(PlatformVisual visual)
        {
            return visual.AsPlatformSpecificView;
        }

        /// <summary>
        /// Implicit cast of a WPF visual to a platform visual.
        /// </summary>
        public static implicit operator PlatformVisual(DependencyObject visual)
        {
            return new PlatformVisual(visual);
        }

        /// <summary>
        /// Registers a function that can provide a custom base name for a visual type, to be printed when a PlatformVisual ToString method is called. 
        /// This provides a way to allow framework types to produce a useful platform visual string representation.
        /// </summary>
        /// <example>
        /// This example registers a function to print a defined debug name for a block diagram.
        /// <code>
        /// PlatformVisual.RegisterCustomToStringBaseNameForTypeFunction(typeof(BlockDiagram), ((v) => v.AsType&lt;BlockDiagram&gt;().Name));
        /// </code>
        /// </example>
        public static void RegisterCustomToStringBaseNameForTypeFunction(Type type, Func<PlatformVisual, string> baseNameFunction)
        {
            // The indexer replaces any function already registered for the same type. Lookups use
            // the exact type, so a function must be registered for each subclass that should use
            // it.
            _customToStringBaseNameForType[type] = baseNameFunction;
        }

        /// <summary>
        /// Unregisters a function that provides custom platform visual ToString base name output for a visual type.
        /// </summary>
        public static void UnregisterCustomToStringBaseNameForTypeFunction(Type type)
        {
            // Removing a type that was never registered does nothing.
            _customToStringBaseNameForType.Remove(type);
        }

        /// <summary>
        /// Registers a funcion that can provide a custom string appendix for a visual type, to be printed when a PlatformVisual ToString method is called. 
        /// This provides a way to allow framework types to produce a useful platform visual string representation.
        /// </summary>
        public static void RegisterCustomToStringAppendixForTypeFunction(Type type, Func<PlatformVisual, string> customAppendixFunction)
        {
            _customToStringAppendixForType[type] = customAppendixFunction;
        }

        /// <summary>
        /// Unregisters a function that provides custom platform visual ToString appendix output for a visual type.
        /// </summary>
        public static void UnregisterCustomToStringAppendixForTypeFunction(Type type)
        {
            _customToStringAppendixForType.Remove(type);
        }

        /// <summary>
        /// Gets the current platform visual name, printing details depending on the ToStringDetails flag.
        /// </summary>
        public string Name() { return Implementation.GetToStringName(this, ToStringDetails); }

        /// <summary>
        /// Gets the current platform visual name, printing details depending on the nameOptions flag.  If 0 is used, this returns the
        /// same value as the regular Platform.ToString, which doesn't do any interop calls so is fast and may be used liberally.  Other 
        /// visual amount options may do interop calls as well.
        /// </summary>
        /// <param name="nameOptions"></param>
        public string Name(PlatformVisualToStringFlags nameOptions) { return Implementation.GetToStringName(this, nameOptions); }

        /// <summary>
        /// Gets the visual path from the input visual to this visual, using ":" to separate names of root to current visuals.  The visual path only prints out a Visual
        /// details name option for each visual.  If pathNameOptions is used, the returned string will print out the visual path of visuals along with the specified details,
        /// for instance, to print out the offset and size for each visual along the path.  If the visual path is empty, "(Empty)" is returned.
        /// </summary>
        public string ToIndentedPath() { return ToIndentedPath(ToStringDetails); }

        /// <summary>
        /// Gets the visual path from the input visual to this visual, using ":" to separate names of root to current visuals.  The visual path only prints out a Visual
        /// details name option for each visual.  If pathNameOptions is used, the returned string will print out the visual path of visuals along with the specified details,
        /// for instance, to print out the offset and size for each visual along the path.  If the visual path is empty, "(Empty)" is returned.
        /// </summary>
        /// <param name="depth">Controls the "depth" to search back, as in the maximum number of visual parents this visual can have for the other visual to be parent of this one.
        /// -1 means unlimited parent levels.</param>
        public string ToIndentedPath(int depth) { return ToIndentedPath(ToStringDetails, depth); }

        /// <summary>
        /// Gets the visual path from the input visual to this visual, using ":" to separate names of root to current visuals.  The visual path only prints out a Visual
        /// details name option for each visual.  If pathNameOptions is used, the returned string will print out the visual path of visuals along with the specified details,
        /// for instance, to print out the offset and size for each visual along the path.  If the visual path is empty, "(Empty)" is returned.
        /// </summary>
        /// <param name="nameOptions"></param>
        public string ToIndentedPath(PlatformVisualToStringFlags nameOptions) { return ToIndentedPath(nameOptions, -1); }

        /// <summary>
        /// Gets a string of the entire path of this visual, by recursively adding supervisuals including the window that owns the visuals.
        /// </summary>
        /// <param name="nameOptions"></param>
        /// <param name="depth">Controls the "depth" to search back, as in the maximum number of visual parents this visual can have for the other visual to be parent of this one.
        /// -1 means unlimited parent levels.</param>
        public string ToIndentedPath(PlatformVisualToStringFlags nameOptions, int depth)
        {
            return Implementation.ToIndentedPath(this, nameOptions, depth);
        }

        /// <summary>
        /// Gets the visual path from the input visual to this visual, using ":" to separate names of root to current visuals.  The visual path only prints out a Visual
        /// details name option for each visual.  If pathNameOptions is used, the returned string will print out the visual path of visuals along with the specified details,
        /// for instance, to print out the offset and size for each visual along the path.  If the visual path is empty, "(Empty)" is returned.
        /// </summary>
        public string ToVisualPath() { return ToVisualPath(ToStringDetails); }

        /// <summary>
        /// Gets the visual path from the input visual to this visual, using ":" to separate names of root to current visuals.  The visual path only prints out a Visual
        /// details name option for each visual.  If pathNameOptions is used, the returned string will print out the visual path of visuals along with the specified details,
        /// for instance, to print out the offset and size for each visual along the path.  If the visual path is empty, "(Empty)" is returned.
        /// </summary>
        public string ToVisualPath(PlatformVisualToStringFlags nameOptions) { return ToVisualPath(nameOptions, HierarchyPathToStringDetails); }

        /// <summary>
        /// Gets the visual path from the input visual to this visual, using ":" to separate names of root to current visuals.  The visual path only prints out a Visual
        /// details name option for each visual.  If pathNameOptions is used, the returned string will print out the visual path of visuals along with the specified details,
        /// for instance, to print out the offset and size for each visual along the path.  If the visual path is empty, "(Empty)" is returned.
        /// </summary>
        public string ToVisualPath(PlatformVisualToStringFlags nameOptions, PlatformVisualToStringFlags pathNameOptions)
        {
            return Implementation.ToVisualPath(this, nameOptions, pathNameOptions);
        }

        /// <summary>
        /// Gets a string of the entire hierarchy of this visual, by recursively adding subvisuals.
        /// </summary>
        /// <returns></returns>
        public string ToHierarchyString()
        {
            return ToHierarchyString(HierarchyToStringDetails);
        }

        /// <summary>
        /// Gets a string of the entire hierarchy of this visual, by recursively adding subvisuals.
        /// </summary>
        /// <returns></returns>
        public string ToHierarchyString(PlatformVisualToStringFlags nameOptions)
        {
            return ToHierarchyString(nameOptions, false);
        }

        /// <summary>
        /// Gets a string of the entire hierarchy of this visual, by recursively adding subvisuals.
        /// </summary>
        /// <param name="nameOptions"></param>
        /// <param name="printFullPaths"></param>
        /// <returns></returns>
        public string ToHierarchyString(PlatformVisualToStringFlags nameOptions, bool printFullPaths)
        {
            return ToHierarchyString(nameOptions, null, printFullPaths);
        }

        /// <summary>
        /// Gets a string of the entire hierarchy of this visual, by recursively adding subvisuals, headed by the given hierarchy kind.
        /// </summary>
        /// <param name="nameOptions"></param>
        /// <param name="visualHierarchyKindHeader"></param>
        /// <returns></returns>
        public string ToHierarchyString(PlatformVisualToStringFlags nameOptions, string visualHierarchyKindHeader)
        {
            return ToHierarchyString(nameOptions, visualHierarchyKindHeader, false);
        }

        /// <summary>
        /// Gets a string of the entire hierarchy of this visual, by recursively adding subvisuals, using
        /// PlatformVisual.HierarchyPathToStringDetails for any printed visual paths.
        /// </summary>
        /// <param name="nameOptions"></param>
        /// <param name="visualHierarchyKindHeader"></param>
        /// <param name="printFullPaths"></param>
        /// <returns></returns>
        public string ToHierarchyString(PlatformVisualToStringFlags nameOptions, string visualHierarchyKindHeader, bool printFullPaths)
        {
            return ToHierarchyString(nameOptions, visualHierarchyKindHeader, printFullPaths, HierarchyPathToStringDetails);
        }

        /// <summary>
        /// Gets a string of the entire hierarchy of this visual, by recursively adding subvisuals.  The hierarchy string prints out 
        /// each visual descendant in a visual tree along with the visual details and its name, with printed children indented
        /// from the root visual by the static HierarchyIndentation.
        /// </summary>
        /// <example>
        /// For example, if you pass {[WindowView [0x003f52dd]}, 8, 7, 0xde80885f6a395ae, '/38d6c98...' as a root visual,
        /// and don't give any flags or indentation, the result would be something like the following:
        /// <code>
        /// |<---- Window Hierarchy for: {[WindowView [0x003f52dd]} ---->|
        /// {[WindowView [0x003f52dd]}, 9, 11, 0xf330c3996f340ef0, '/DataValue0/DataValue1'
        /// {View [0x00d6a24b]}, 15, 15, 0xf330c3996f341ef1, '/DataValue0/DataValue1/No name'
        /// {[ContentView [0x0041fd65]}, 16, 17, 0xf330c3996f342ef2, '/DataValue0/DataValue1/Label'
        /// {[TextBox [0x00f44fd0]}, 18, 20, 0xf330c3996f343ef3, '/DataValue0/DataValue1/Label/No name'
        /// </code>
        /// </example>
        /// <param name="nameOptions">If null is passed, PlatformVisual.HierarchyToStringDetails is used.</param>
        /// <param name="visualHierarchyKindHeader">An optional header name to display.  If this is not provided, the base
        /// visual type is default (such as Window).  You may also set this to an empty string ('') to have no header at all.</param>
        /// <param name="pathNameOptions">Options to print on visual paths for printed visuals in a hierarchy; this may be set
        /// separately from the PlatformVisual.HierarchyPathToStringDetails.  If null is passed, then PlatformVisual.HierarchyPathToStringDetails is used.</param>
        /// <returns></returns>
        public string ToHierarchyString(PlatformVisualToStringFlags nameOptions, string visualHierarchyKindHeader, bool printFullPaths, PlatformVisualToStringFlags pathNameOptions)
        {
            return Implementation.ToHierarchyString(this, nameOptions, visualHierarchyKindHeader, printFullPaths, pathNameOptions);
        }

        /// <summary>
        /// Prints the full hierarchy of this PlatformVisual, using PlatformVisual.HierarchyToStringDetails to print the hierarchy,
        /// PlatformVisual.HierarchyPathToStringDetails to print any visual paths along with each parent in the hierarchy,
        /// and PlatformVisual.HierarchyIndentation to indent the tree.
        /// </summary>
        public void PrintHierarchy()
        {
            PrintHierarchy(ToStringDetails);
        }

        /// <summary>
        /// Prints the full hierarchy of this PlatformVisual, using PlatformVisual.HierarchyPathToStringDetails to print any
        /// visual paths along with each parent in the hierarchy, and PlatformVisual.HierarchyIndentation to indent the tree.
        /// </summary>
        public void PrintHierarchy(PlatformVisualToStringFlags nameOptions)
        {
            PrintHierarchy(nameOptions, false);
        }

        /// <summary>
        /// Prints the full hierarchy of this PlatformVisual, using PlatformVisual.HierarchyPathToStringDetails to print any
        /// visual paths along with each parent in the hierarchy, and PlatformVisual.HierarchyIndentation to indent the tree.
        /// </summary>
        public void PrintHierarchy(PlatformVisualToStringFlags nameOptions, bool printFullPaths)
        {
            PrintHierarchy(nameOptions, null, printFullPaths);
        }

        /// <summary>
        /// Prints the full hierarchy of this PlatformVisual, using PlatformVisual.HierarchyToStringDetails to print the hierarchy,
        /// PlatformVisual.HierarchyPathToStringDetails to print any visual paths along with each parent in the hierarchy,
        /// and PlatformVisual.HierarchyIndentation to indent the tree.
        /// </summary>
        public void PrintHierarchy(PlatformVisualToStringFlags nameOptions, string visualHierarchyKindHeader)
        {
            PrintHierarchy(nameOptions, visualHierarchyKindHeader, false);
        }

        /// <summary>
        /// Prints the full hierarchy of this PlatformVisual, using PlatformVisual.HierarchyPathToStringDetails to print any
        /// visual paths along with each parent in the hierarchy, and PlatformVisual.HierarchyIndentation to indent the tree.
        /// </summary>
        public void PrintHierarchy(PlatformVisualToStringFlags nameOptions, string visualHierarchyKindHeader, bool printFullPaths)
        {
            PrintHierarchy(nameOptions, visualHierarchyKindHeader, printFullPaths, HierarchyPathToStringDetails);
        }

        /// <summary>
        /// Prints the full hierarchy of this PlatformVisual, using PlatformVisual.HierarchyToStringDetails to print the hierarchy,
        /// using an optional pathNameOptions to print additional details with each printed visual path, and
        /// PlatformVisual.HierarchyIndentation to indent the tree.
        /// </summary>
        public void PrintHierarchy(PlatformVisualToStringFlags nameOptions, string visualHierarchyKindHeader, bool printFullPaths, PlatformVisualToStringFlags pathNameOptions)
        {
            Implementation.PrintSubvisualHierarchy(this, nameOptions, visualHierarchyKindHeader, printFullPaths, pathNameOptions);
        }

        #region Platform Specific Methods
        public UIElement AsUIElement => AsType<UIElement>();
        public FrameworkElement AsFrameworkElement => AsType<FrameworkElement>();

        /// <summary>
        /// Implicit cast of a platform visual to a WPF framework element
        /// </summary>
        public static implicit operator FrameworkElement(PlatformVisual view)
        {
            return view.AsFrameworkElement;
        }
        #endregion

        #region Platform View Helpers
        /// <summary>
        /// Casts a visual to a PlatformVisual, which could be assigning by casting a supported type of visual: UIElement, FrameworkElement, DependencyObject,
        /// or Visual.
        /// </summary>
        /// <returns></returns>
        public static PlatformVisual CastToVisual(object visual)
        {
            PlatformVisual? platformVisual;
            if ((platformVisual = visual as PlatformVisual?) != null)
                return platformVisual.Value;
            var dependencyObject = visual as DependencyObject;
            // A boxed PlatformVisual is unwrapped, and any DependencyObject is wrapped. Null and
            // every other object become NullVisual.
            return dependencyObject != null ? new PlatformVisual(dependencyObject, SelectImplementation(dependencyObject)) : NullVisual;
        }

        /// <summary>
        /// Checks run from the most derived type to the least, because FrameworkElement is a
        /// UIElement and a UIElement is a Visual. Testing Visual first would give framework
        /// elements the narrower implementation. A Visual3D is not a Visual, so it gets the
        /// DependencyObject implementation. A non-DependencyObject gives null, which Implementation
        /// turns into NullImplementation.
        /// </summary>
        private static IImplementation SelectImplementation(object visual)
        {
            if (visual is FrameworkElement)
                return FrameworkElementImplementation.Instance;

            if (visual is UIElement)
                return UIElementImplementation.Instance;

            if (visual is Visual)
                return VisualImplementation.Instance;

            if (visual is DependencyObject)
                return DependencyObjectImplementation.Instance;

            return null;
        }
        #endregion

        #region Inner Classes
        private interface IImplementation
        {
            PlatformDispatcher GetDispatcher(PlatformVisual visual);

            PlatformVisual GetWindow(PlatformVisual visual);

            PlatformVisual GetRootVisual(PlatformVisual visual);

            PlatformVisual GetSupervisual(PlatformVisual visual);

            IEnumerable<PlatformVisual> GetSubvisuals(PlatformVisual visual);

            int GetSubvisualCount(PlatformVisual visual);

            IEnumerable<PlatformVisual> GetChildWindows(PlatformVisual visual);

            bool GetIsVisible(PlatformVisual visual);

            PlatformVisibility GetVisibility(PlatformVisual visual);

            void SetVisibility(PlatformVisual visual, PlatformVisibility visibility);

            float GetAlpha(PlatformVisual visual);

            void SetAlpha(PlatformVisual visual, float alpha);

            SMSize GetDesiredSize(PlatformVisual visual);

            SMPoint GetLocation(PlatformVisual visual);

            void SetLocation(PlatformVisual visual, SMPoint location);

            float GetWidth(PlatformVisual visual);

            float GetHeight(PlatformVisual visual);

            SMSize GetSuggestedSize(PlatformVisual visual);

            void SetSuggestedSize(PlatformVisual visual, SMSize size);

            float GetSuggestedWidth(PlatformVisual visual);

            void SetSuggestedWidth(PlatformVisual visual, float width);

            float GetSuggestedHeight(PlatformVisual visual);

            void SetSuggestedHeight(PlatformVisual visual, float height);

            bool GetIsHitTestVisible(PlatformVisual visual);

            void SetIsHitTestVisible(PlatformVisual visual, bool isHitTestVisible);

            object GetTag(PlatformVisual visual);

            void SetTag(PlatformVisual visual, object tag);

            object GetDataContext(PlatformVisual visual);

            void SetDataContext(PlatformVisual visual, object dataContext);

            CommandBindingCollection GetCommandBindings(PlatformVisual visual);

            InputBindingCollection GetInputBindings(PlatformVisual visual);

            bool IsAncestorOf(PlatformVisual visual, PlatformVisual other);

            bool IsDescendantOf(PlatformVisual visual, PlatformVisual other);

            PlatformVisual GetSubvisual(PlatformVisual visual, int index);

            object GetValue(PlatformVisual visual, PlatformDependencyProperty property);

            object GetInheritedValue(PlatformVisual visual, PlatformDependencyProperty property);

            bool TryGetValue(PlatformVisual visual, PlatformDependencyProperty property, out object result);

            object ReadLocalValue(PlatformVisual visual, PlatformDependencyProperty property);

            void SetValue(PlatformVisual visual, PlatformDependencyProperty property, object propertyValue);

            void SetValue(PlatformVisual visual, PlatformDependencyPropertyKey propertyKey, object propertyKeyValue);

            void TrySetValue(PlatformVisual visual, PlatformDependencyProperty property, object propertyValue);

            void CoerceValue(PlatformVisual visual, PlatformDependencyProperty property);

            void ClearValue(PlatformVisual visual, PlatformDependencyProperty property);

            void SetBinding(PlatformVisual visual, PlatformDependencyProperty property, PlatformBinding binding);

            void AddHandler(PlatformVisual visual, RoutedEvent routedEvent, Delegate handler);

            void RemoveHandler(PlatformVisual visual, RoutedEvent routedEvent, Delegate handler);

            void RaiseEvent(PlatformVisual visual, RoutedEventArgs e);

            bool CaptureMouse(PlatformVisual visual);

            void ReleaseMouseCapture(PlatformVisual visual);

            bool Focus(PlatformVisual visual);

            void InvalidateArrange(PlatformVisual visual);

            void InvalidateMeasure(PlatformVisual visual);

            void UpdateLayout(PlatformVisual visual);

            object TryFindResource(PlatformVisual visual, object key);

            string GetToStringName(PlatformVisual visual, PlatformVisualToStringFlags nameOptions);

            string ToVisualPath(PlatformVisual visual, PlatformVisualToStringFlags nameOptions, PlatformVisualToStringFlags pathNameOptions);

            string ToIndentedPath(PlatformVisual visual, PlatformVisualToStringFlags nameOptions, int depth);

            string ToHierarchyString(PlatformVisual visual, PlatformVisualToStringFlags nameOptions, string visualHierarchyKindHeader, bool printFullPaths, PlatformVisualToStringFlags pathNameOptions);

            void PrintSubvisualHierarchy(PlatformVisual visual, PlatformVisualToStringFlags nameOptions, string visualHierarchyKindHeader, bool printFullPaths, PlatformVisualToStringFlags pathNameOptions);
        }

        /// <summary>
        /// NullImplementation is a concrete subclass of NullVisualImplementation that provides
        /// an implementation for the NullVisual.
        /// </summary>
        private class NullImplementation : NullVisualImplementation
        {
            private NullImplementation()
            {
            }

            internal static NullImplementation Instance { get { return _instance; } }

            /// <summary>
            /// Each implementation is a stateless singleton, shared by every wrapper of its type.
            /// </summary>
            private static readonly NullImplementation _instance = new NullImplementation();
        }

        private abstract class NullVisualImplementation : IImplementation
        {
            #region IPlatformVisualImplementation Members

            public PlatformDispatcher GetDispatcher(PlatformVisual visual) { return PlatformDispatcher.EmptyDispatcher; }

            public PlatformVisual GetWindow(PlatformVisual visual) { return NullVisual; }

            public PlatformVisual GetRootVisual(PlatformVisual visual) { return NullVisual; }

            public PlatformVisual GetSupervisual(PlatformVisual visual) { return NullVisual; }

            public IEnumerable<PlatformVisual> GetSubvisuals(PlatformVisual visual) { return Enumerable.Empty<PlatformVisual>(); }

            public int GetSubvisualCount(PlatformVisual visual) { return 0; }

            public IEnumerable<PlatformVisual> GetChildWindows(PlatformVisual visual) { return Enumerable.Empty<PlatformVisual>(); }

            public bool GetIsVisible(PlatformVisual visual) { return false; }

            public PlatformVisibility GetVisibility(PlatformVisual visual) { return PlatformVisibility.Collapsed; }

            public void SetVisibility(PlatformVisual visual, PlatformVisibility visibility) { }

            public float GetAlpha(PlatformVisual visual) { return float.NaN; }

            public void SetAlpha(PlatformVisual visual, float visibility) { }

            public SMSize GetDesiredSize(PlatformVisual visual) { return SMSize.InvalidSMSize; }

            public SMPoint GetLocation(PlatformVisual visual) { return SMPoint.InvalidSMPoint; }

            public void SetLocation(PlatformVisual visual, SMPoint location) { }

            public float GetWidth(PlatformVisual visual) { return float.NaN; }

            public float GetHeight(PlatformVisual visual) { return float.NaN; }

            public SMSize GetSuggestedSize(PlatformVisual visual) { return SMSize.InvalidSMSize; }

            public void SetSuggestedSize(PlatformVisual visual, SMSize size) { }

            public float GetSuggestedWidth(PlatformVisual visual) { return float.NaN; }

            public void SetSuggestedWidth(PlatformVisual visual, float width) { }

            public float GetSuggestedHeight(PlatformVisual visual) { return float.NaN; }

            public void SetSuggestedHeight(PlatformVisual visual, float height) { }

            public bool GetIsHitTestVisible(PlatformVisual visual) { return false; }

            public void SetIsHitTestVisible(PlatformVisual visual, bool isHitTestVisible) { }

            public object GetTag(PlatformVisual visual) { return null; }

            public void SetTag(PlatformVisual visual, object tag) { }

            public object GetDataContext(PlatformVisual visual) { return null; }

            public void SetDataContext(PlatformVisual visual, object dataContext) { }

            public CommandBindingCollection GetCommandBindings(PlatformVisual visual) { return null; }

            public InputBindingCollection GetInputBindings(PlatformVisual visual) { return null; }

            public bool IsAncestorOf(PlatformVisual visual, PlatformVisual other) { return false; }

            public bool IsDescendantOf(PlatformVisual visual, PlatformVisual other) { return false; }

            public PlatformVisual GetSubvisual(PlatformVisual visual, int index) { return NullVisual; }

            public object GetValue(PlatformVisual visual, PlatformDependencyProperty property) { return null; }

            public object GetInheritedValue(PlatformVisual visual, PlatformDependencyProperty property) { return null; }

            public bool TryGetValue(PlatformVisual visual, PlatformDependencyProperty property, out object result)
            {
                result = null;
                return false;
            }

            public object ReadLocalValue(PlatformVisual visual, PlatformDependencyProperty property) { return null; }

            public void SetValue(PlatformVisual visual, PlatformDependencyProperty property, object propertyValue) { }

            public void SetValue(PlatformVisual visual, PlatformDependencyPropertyKey propertyKey, object propertyKeyValue) { }

            public void TrySetValue(PlatformVisual visual, PlatformDependencyProperty property, object propertyValue) { }

            public void CoerceValue(PlatformVisual visual, PlatformDependencyProperty property) { }

            public void ClearValue(PlatformVisual visual, PlatformDependencyProperty property) { }

            public void SetBinding(PlatformVisual visual, PlatformDependencyProperty property, PlatformBinding binding)
            {
                // Unlike the other empty-visual setters, which do nothing, a binding on an empty
                // visual throws InvalidOperationException.
                throw new InvalidOperationException("Attempted to set binding on invalid visual.");
            }

            public void AddHandler(PlatformVisual visual, RoutedEvent routedEvent, Delegate handler) { }

            public void RemoveHandler(PlatformVisual visual, RoutedEvent routedEvent, Delegate handler) { }

            public void RaiseEvent(PlatformVisual visual, RoutedEventArgs e) { }

            public bool CaptureMouse(PlatformVisual visual) { return false; }

            public void ReleaseMouseCapture(PlatformVisual visual) { }

            public bool Focus(PlatformVisual visual) { return false; }

            public void InvalidateArrange(PlatformVisual visual) { }

            public void InvalidateMeasure(PlatformVisual visual) { }

            public void UpdateLayout(PlatformVisual visual) { }

            public object TryFindResource(PlatformVisual visual, object key) { return null; }

            public string GetToStringName(PlatformVisual visual, PlatformVisualToStringFlags nameOptions)
            {
                return "<NullVisual>".NotLocalized();
            }

            public string ToVisualPath(PlatformVisual visual, PlatformVisualToStringFlags nameOptions, PlatformVisualToStringFlags pathNameOptions)
            {
                return GetToStringName(visual, nameOptions);
            }

            public string ToIndentedPath(PlatformVisual visual, PlatformVisualToStringFlags nameOptions, int depth)
            {
                return GetToStringName(visual, nameOptions);
            }

            public string ToHierarchyString(PlatformVisual visual, PlatformVisualToStringFlags nameOptions, string visualHierarchyKindHeader, bool printFullPaths, PlatformVisualToStringFlags pathNameOptions)
            {
                return GetToStringName(visual, nameOptions);
            }

            public void PrintSubvisualHierarchy(PlatformVisual visual, PlatformVisualToStringFlags nameOptions, string visualHierarchyKindHeader, bool printFullPaths, PlatformVisualToStringFlags pathNameOptions)
            {
            }
            #endregion
        }

        /// <summary>Implements a generic live visual wrapper.</summary>
        private abstract class IImplementation<TVisual, TWindow> : IImplementation
            where TVisual : DependencyObject
            where TWindow : Window
        {
            protected IImplementation()
            {
            }

            protected abstract Dictionary<PlatformVisualToStringFlags, Func<TVisual, string>> DetailsFlagToStringFunctions { get; }

            #region IPlatformVisualImplementation Members

            public abstract PlatformVisual GetWindow(PlatformVisual visual);

            public abstract PlatformVisual GetRootVisual(PlatformVisual visual);

            public abstract PlatformVisual GetSupervisual(PlatformVisual visual);

            public abstract IEnumerable<PlatformVisual> GetSubvisuals(PlatformVisual visual);

            public abstract int GetSubvisualCount(PlatformVisual visual);

            public abstract PlatformDispatcher GetDispatcher(PlatformVisual visual);

            public abstract bool GetIsVisible(PlatformVisual visual);

            public abstract PlatformVisibility GetVisibility(PlatformVisual visual);

            public abstract void SetVisibility(PlatformVisual visual, PlatformVisibility visibility);

            public abstract float GetAlpha(PlatformVisual visual);

            public abstract void SetAlpha(PlatformVisual visual, float alpha);

            public abstract SMSize GetDesiredSize(PlatformVisual visual);

            public abstract SMPoint GetLocation(PlatformVisual visual);

            public abstract void SetLocation(PlatformVisual visual, SMPoint location);

            public abstract float GetWidth(PlatformVisual visual);

            public abstract float GetHeight(PlatformVisual visual);

            public abstract SMSize GetSuggestedSize(PlatformVisual visual);

            public abstract void SetSuggestedSize(PlatformVisual visual, SMSize size);

            public abstract float GetSuggestedWidth(PlatformVisual visual);

            public abstract void SetSuggestedWidth(PlatformVisual visual, float width);

            public abstract float GetSuggestedHeight(PlatformVisual visual);

            public abstract void SetSuggestedHeight(PlatformVisual visual, float height);

            public abstract bool GetIsHitTestVisible(PlatformVisual visual);

            public abstract void SetIsHitTestVisible(PlatformVisual visual, bool isHitTestVisible);

            public abstract object GetTag(PlatformVisual visual);

            public abstract void SetTag(PlatformVisual visual, object tag);

            public abstract object GetDataContext(PlatformVisual visual);

            public abstract void SetDataContext(PlatformVisual visual, object dataContext);

            public abstract CommandBindingCollection GetCommandBindings(PlatformVisual visual);

            public abstract InputBindingCollection GetInputBindings(PlatformVisual visual);

            public abstract bool IsAncestorOf(PlatformVisual visual, PlatformVisual other);

            public abstract bool IsDescendantOf(PlatformVisual visual, PlatformVisual other);

            public abstract PlatformVisual GetSubvisual(PlatformVisual visual, int index);

            public abstract object GetValue(PlatformVisual visual, PlatformDependencyProperty property);

            public abstract object GetInheritedValue(PlatformVisual visual, PlatformDependencyProperty property);

            public abstract object ReadLocalValue(PlatformVisual visual, PlatformDependencyProperty property);

            public abstract void SetValue(PlatformVisual visual, PlatformDependencyProperty property, object propertyValue);

            public abstract void SetValue(PlatformVisual visual, PlatformDependencyPropertyKey propertyKey, object propertyKeyValue);

            public abstract void CoerceValue(PlatformVisual visual, PlatformDependencyProperty property);

            public abstract void ClearValue(PlatformVisual visual, PlatformDependencyProperty property);

            public abstract void SetBinding(PlatformVisual visual, PlatformDependencyProperty property, PlatformBinding binding);

            public abstract void AddHandler(PlatformVisual visual, RoutedEvent routedEvent, Delegate handler);

            public abstract void RemoveHandler(PlatformVisual visual, RoutedEvent routedEvent, Delegate handler);

            public abstract void RaiseEvent(PlatformVisual visual, RoutedEventArgs e);

            public abstract bool CaptureMouse(PlatformVisual visual);

            public abstract void ReleaseMouseCapture(PlatformVisual visual);

            public abstract bool Focus(PlatformVisual visual);

            public abstract void InvalidateMeasure(PlatformVisual visual);

            public abstract void InvalidateArrange(PlatformVisual visual);

            public abstract void UpdateLayout(PlatformVisual visual);

            public abstract object TryFindResource(PlatformVisual visual, object key);

            public virtual IEnumerable<PlatformVisual> GetChildWindows(PlatformVisual visual) { return Enumerable.Empty<PlatformVisual>(); }

            public virtual string GetToStringName(PlatformVisual visual, PlatformVisualToStringFlags nameOptions)
            {
                // AsType yields null when the wrapped object is not a TVisual. The builder then
                // prints the "<Null ...>" form.
                var visualT = visual.AsType<TVisual>();
                // nameOptions is passed by ref because the builder strips the TypeName flag once
                // it has printed the full type name. The detail loop below then sees only the
                // flags still left.
                var sb = GetToStringNameStringBuilder(visualT, ref nameOptions);

                // Details and appendices are added only for a non-empty visual with at least one
                // flag left. The DependencyObject table is empty, so for that implementation only
                // the TypeName suffix and any custom appendix can appear.
                if (nameOptions != 0 && !visual.IsEmpty && DetailsFlagToStringFunctions != null)
                {
                    // Bits 0 to 14 are tested one at a time, so each flag is printed in bit order,
                    // whatever order it was set in. For example, options with bits 5 and 2 set
                    // print the bit 2 detail first and then the bit 5 detail. Flags above bit 14
                    // are never looked up here.
                    for (int flagIdx = 0; flagIdx < 15; flagIdx++)
                    {
                        var flagToProcess = (PlatformVisualToStringFlags)(1 << flagIdx) & nameOptions;
                        if (flagToProcess == 0)
                            continue;

                        Func<TVisual, string> func = null;
                        if (!DetailsFlagToStringFunctions.TryGetValue(flagToProcess, out func))
                            continue;

                        // A bit is removed from nameOptions only when a detail function exists for
                        // it. Bits with no registered function stay set and add nothing to the
                        // output.
                        nameOptions &= ~flagToProcess;
                        sb.AppendFormat(CultureInfo.InvariantCulture, ", {0}", func(visualT));
                    }

                    Func<PlatformVisual, string> appendixFunc = null;
                    // The appendix lookup uses the exact runtime type. A function registered for a
                    // base type is not used for its subclasses.
                    if (_customToStringAppendixForType.TryGetValue(visualT.GetType(), out appendixFunc))
                        sb.AppendFormat(CultureInfo.InvariantCulture, ", {0}", appendixFunc(visual));
                }

                return sb.ToString();
            }

            #endregion

            public bool TryGetValue(PlatformVisual visual, PlatformDependencyProperty property, out object result)
            {
                // The result is true for any non-empty visual, even when the value read is null.
                // False means only that the visual is empty.
                result = null;
                var isValid = !visual.IsEmpty;
                if (isValid)
                    result = visual.GetValue(property);
                return isValid;
            }

            public void TrySetValue(PlatformVisual visual, PlatformDependencyProperty property, object propertyValue)
            {
                // Empty visuals are skipped, as are visuals that already hold a non-null value.
                if (!visual.IsEmpty && visual.GetValue(property) == null)
                    visual.SetValue(property, propertyValue);
            }

            /// <summary>
            /// Subclasses can override this to reverse subvisual order. The base value is forward.
            /// </summary>
            protected virtual bool EnumerateSubvisualsForward { get { return true; } }

            #region IPlatformVisualImplementation Members

            /// <summary>
            /// The stack turns the leaf-to-root walk into a root-first string. Only the starting
            /// visual uses nameOptions; every ancestor uses pathNameOptions.
            /// </summary>
            public string ToVisualPath(PlatformVisual visual, PlatformVisualToStringFlags nameOptions, PlatformVisualToStringFlags pathNameOptions)
            {
                var path = new Stack<string>();

                var details = nameOptions;
                // The window is looked up before the walk, because the loop overwrites visual. The
                // window is pushed last, so it always heads the path. For a Button in a Grid in a
                // Window, the result is "Window:Window:Grid:Button": the window appears twice,
                // first as the owner prefix and then as the top of the supervisual chain.
                var rootOwnerWindow = GetWindow(visual);

                while (!visual.IsEmpty) {
                    path.Push(visual.Name(details));
                    visual = GetSupervisual(visual);
                    details = pathNameOptions;
                }

                // Also include the window for the vi; this will tell us both typename of the visual and the hashcode of the window, so
                // we can see if a visual in global space is tied to some overall window instance.
                path.Push(rootOwnerWindow.Name(PlatformVisualToStringFlags.Visual));

                return string.Join(":", path);
            }

            /// <summary>
            /// A negative depth means the depth is counted from the tree. A depth of zero or more
            /// is used as given.
            /// </summary>
            public string ToIndentedPath(PlatformVisual visual, PlatformVisualToStringFlags nameOptions, int depth)
            {
                int indentation = HierarchyIndentation;

                string visualName = GetToStringName(visual, nameOptions);
                int depthResults = 0;

                if (depth < 0) {
                    PlatformVisual window = GetWindow(visual);
                    PlatformVisual rootVisual = GetRootVisual(visual);

                    // One level is counted for being inside a window, unless the visual is the
                    // window itself.
                    if (!visual.IsEmpty && !window.IsEmpty && visual != window)
                        depthResults++;

                    // Every non-empty ancestor up to the root visual adds one level. For a Button
                    // in a Grid in a Window with HierarchyIndentation 2: the window adds 1, the
                    // Grid 1 and the Window 1, so depth is 3 and the indent is 6 spaces. With no
                    // window the root is empty, and the walk counts every ancestor up to the top.
                    while (!visual.IsEmpty && visual != rootVisual) {
                        visual = GetSupervisual(visual);
                        if (!visual.IsEmpty)
                            depthResults++;
                    }
                } else
                    depthResults = depth;

                // A zero or negative product gives no indent. A negative product comes only from a
                // negative HierarchyIndentation, because a negative depth is never used directly.
                return new string(' ', indentation * depthResults) + visualName;
            }

            public virtual string ToHierarchyString(PlatformVisual visual, PlatformVisualToStringFlags nameOptions, string visualHierarchyKindHeader, bool printFullPaths, PlatformVisualToStringFlags pathNameOptions)
            {
                return ToHierarchyString<TVisual>(visual, nameOptions, visualHierarchyKindHeader, printFullPaths, pathNameOptions);
            }

            /// <summary>
            /// Prints the full hierarchy of this PlatformVisual, using PlatformVisual.HierarchyToStringDetails to print the hierarchy,
            /// using an optional pathNameOptions to print additional details with each printed visual path, and PlatformVisual.HierarchyIndentation
            /// to indent the tree.
            /// </summary>
            public void PrintSubvisualHierarchy(PlatformVisual visual, PlatformVisualToStringFlags nameOptions, string visualHierarchyKindHeader, bool printFullPaths, PlatformVisualToStringFlags pathNameOptions)
            {
            }
            #endregion

            internal string GetMinimalName(DependencyObject visual)
            {
                return GetToStringName(PlatformVisual.CastToVisual(visual), PlatformVisualToStringFlags.Visual);
            }

            protected virtual string GetToStringBaseName(TVisual visual)
            {
                // Look for any attached names or custom visual naming/type functions setup.
                string baseName = null;
                Func<PlatformVisual, string> func = null;
                // Base name functions are matched on the exact runtime type, like the appendix
                // functions.
                if (_customToStringBaseNameForType.TryGetValue(visual.GetType(), out func))
                    baseName = func(PlatformVisual.CastToVisual(visual));

                return baseName;
            }

            protected virtual string GetToStringNameUniqueId(TVisual visual)
            {
                // The hash is printed as uppercase hex with no padding. For example, a hash code
                // of 42 prints "[0x2A]".
                return "[0x" + visual.GetHashCode().ToString("X", CultureInfo.InvariantCulture) + "]";
            }

            /// <summary>
            /// An empty visual's header falls back to TVisual's name, while a non-empty one falls
            /// back to TSubvisual's name. A whitespace-only header counts as missing here.
            /// </summary>
            protected static string ToHierarchyString<TSubvisual>(PlatformVisual visual, PlatformVisualToStringFlags nameOptions, string visualHierarchyKindHeader, bool printFullPaths, PlatformVisualToStringFlags pathNameOptions)
                where TSubvisual : DependencyObject
            {
                var result = new StringBuilder();

                if (visual.IsEmpty)
                {
                    var kindHeader = String.IsNullOrWhiteSpace(visualHierarchyKindHeader) ? typeof(TVisual).Name : visualHierarchyKindHeader;
                    result
                        .AppendLine()
                        .AppendFormat(CultureInfo.InvariantCulture, "|<---- No hierarchy for null {0} visual ---->|", kindHeader)
                        .AppendLine();
                }
                else
                {
                    result.AppendLine();

                    var kindHeader = String.IsNullOrWhiteSpace(visualHierarchyKindHeader) ? typeof(TSubvisual).Name : visualHierarchyKindHeader;
                    result.AppendFormat(CultureInfo.InvariantCulture, "|<---- {0} Hierarchy for: {1} ---->|",
                                          kindHeader, visual.Name(PlatformVisualToStringFlags.Visual));
                    result.AppendLine();

                    foreach (var subvisual in VisualTreeWalker.FindVisualChildren<TSubvisual>(visual, null, true))
                    {
                        // With printFullPaths each line is a root-first ":" path. Otherwise each
                        // line is indented by its depth in the tree.
                        if (printFullPaths) {
                            result.AppendLine(PlatformVisual.CastToVisual(subvisual).ToVisualPath(nameOptions, pathNameOptions));
                            continue;
                        }
                        result.AppendLine(PlatformVisual.CastToVisual(subvisual).ToIndentedPath(nameOptions));
                    }

                    result.AppendLine();
                }
                return result.ToString();
            }

            #region IPlatformVisualImplementation Members

            /// <summary>
            /// Produces "{...}". A null visual gives "&lt;Null Type&gt;". Options of 0 give the
            /// visual's own ToString with no hash id. Otherwise the name is picked in order: debug
            /// name, then custom or element base name, then runtime type name, followed by the hash
            /// id. An example is "{Grid [0x2A]}".
            /// </summary>
            protected StringBuilder GetToStringNameStringBuilder(TVisual visual, ref PlatformVisualToStringFlags nameOptions)
            {
                var sb = new StringBuilder("{");
                Type type = visual == null ? typeof(TVisual) : visual.GetType();

                if (visual == null)
                {
                    sb.AppendFormat(CultureInfo.InvariantCulture, "<Null {0}>", type.Name);
                }
                else if (nameOptions == 0)
                {
                    // Options of 0 use the element's own ToString, so no debug name, custom name
                    // or hash id is added.
                    sb.Append(visual.ToString());
                }
                else
                {
                    string name = PlatformVisual.GetDebugName(visual);
                    if (String.IsNullOrWhiteSpace(name))
                    {
                        name = GetToStringBaseName(visual);

                        if (String.IsNullOrWhiteSpace(name))
                            name = visual.GetType().Name;
                    }

                    sb.AppendFormat(CultureInfo.InvariantCulture, "{0} {1}", name, GetToStringNameUniqueId(visual));
                }

                sb.Append("}");

                // The fullname can always been printed as well, because this is only done as a request string to write out platform visuals,
                // rather than during layout or when debugging non-visuals the fullname can always calculated and printed out.
                if ((nameOptions & PlatformVisualToStringFlags.TypeName) == PlatformVisualToStringFlags.TypeName)
                {
                    nameOptions = nameOptions & ~PlatformVisualToStringFlags.TypeName;
                    sb.AppendFormat(CultureInfo.InvariantCulture, ", Type: [{0}]", type.FullName);
                }
                return sb;
            }
            #endregion
        }

        /// <summary>Implements a dependency object visual wrapper.</summary>
        private class DependencyObjectImplementation : IImplementation<DependencyObject, Window>
        {
            protected DependencyObjectImplementation()
            {
            }

            #region Data
            /// <summary>
            /// This table is empty, so DependencyObject-only visuals never print detail flags other
            /// than TypeName.
            /// </summary>
            private static readonly Dictionary<PlatformVisualToStringFlags, Func<DependencyObject, string>> _flagsToStringsFunctions = new Dictionary<PlatformVisualToStringFlags, Func<DependencyObject, string>>();
            #endregion

            internal static DependencyObjectImplementation Instance { get { return _instance; } }

            #region IPlatformVisualImplementation Members

            protected override Dictionary<PlatformVisualToStringFlags, Func<DependencyObject, string>> DetailsFlagToStringFunctions
            {
                get { return _flagsToStringsFunctions; }
            }

            public override PlatformDispatcher GetDispatcher(PlatformVisual visual)
            {
                return (PlatformDispatcher)((DependencyObject)visual).Dispatcher;
            }

            public override PlatformVisual GetWindow(PlatformVisual visual)
            {
                return (PlatformVisual)(DependencyObject)VisualTreeWalker.FindSelfOrAncestorOfType<Window>(visual);
            }

            public override PlatformVisual GetRootVisual(PlatformVisual visual) { return GetWindow(visual); }

            public override PlatformVisual GetSupervisual(PlatformVisual visual)
            {
                // A FrameworkContentElement is not part of the visual tree, so its logical Parent
                // is used instead of VisualTreeHelper.GetParent.
                var contentElement = (DependencyObject)visual as FrameworkContentElement;
                return contentElement != null ? (PlatformVisual)contentElement.Parent : (PlatformVisual)VisualTreeHelper.GetParent(visual);
            }

            public override IEnumerable<PlatformVisual> GetSubvisuals(PlatformVisual visual)
            {
                if (visual.Visual is Visual3D) {
                    for (int i = 0; i < GetSubvisualCount(visual); i++) {
                        yield return (PlatformVisual)VisualTreeHelper.GetChild(visual, i);
                    }
                }
            }

            public override int GetSubvisualCount(PlatformVisual visual)
            {
                return CheckSourceAndApplyTemplate(visual.Visual);
            }

            public override IEnumerable<PlatformVisual> GetChildWindows(PlatformVisual visual)
            {
                // Owned windows exist only on Window. For any other type SafelyCallFunction
                // returns null, and the sequence is empty.
                var collection = SafelyCallFunction<Window, WindowCollection>(visual, v => v.OwnedWindows);
                if (collection != null)
                    foreach (var child in collection)
                        yield return PlatformVisual.CastToVisual(child);
            }

            public override bool GetIsVisible(PlatformVisual visual)
            {
                throw new InvalidOperationException("DependencyObject does not support IsVisible.");
            }

            public override PlatformVisibility GetVisibility(PlatformVisual visual)
            {
                throw new InvalidOperationException("DependencyObject does not support Visibility.");
            }

            public override void SetVisibility(PlatformVisual visual, PlatformVisibility visibility)
            {
                throw new InvalidOperationException("DependencyObject does not support setting Visibility.");
            }

            public override float GetAlpha(PlatformVisual visual)
            {
                throw new InvalidOperationException("DependencyObject does not support Alpha.");
            }

            public override void SetAlpha(PlatformVisual visual, float alpha)
            {
                throw new InvalidOperationException("DependencyObject does not support setting Alpha.");
            }

            public override SMSize GetDesiredSize(PlatformVisual visual)
            {
                throw new InvalidOperationException("DependencyObject does not support DesiredSize.");
            }

            public override SMPoint GetLocation(PlatformVisual visual)
            {
                throw new InvalidOperationException("DependencyObject does not support Location." + visual.Visual.GetType().Name);
            }

            public override void SetLocation(PlatformVisual visual, SMPoint location)
            {
                throw new InvalidOperationException("DependencyObject does not support setting Location.");
            }

            public override float GetWidth(PlatformVisual visual)
            {
                throw new InvalidOperationException("DependencyObject does not support Width.");
            }

            public override float GetHeight(PlatformVisual visual)
            {
                throw new InvalidOperationException("DependencyObject does not support Height.");
            }

            public override SMSize GetSuggestedSize(PlatformVisual visual)
            {
                throw new InvalidOperationException("DependencyObject does not support SuggestedSize.");
            }

            public override void SetSuggestedSize(PlatformVisual visual, SMSize width)
            {
                throw new InvalidOperationException("DependencyObject does not support setting SuggestedSize.");
            }

            public override float GetSuggestedWidth(PlatformVisual visual)
            {
                throw new InvalidOperationException("DependencyObject does not support SuggestedWidth.");
            }

            public override void SetSuggestedWidth(PlatformVisual visual, float width)
            {
                throw new InvalidOperationException("DependencyObject does not support setting SuggestedWidth.");
            }

            public override float GetSuggestedHeight(PlatformVisual visual)
            {
                throw new InvalidOperationException("DependencyObject does not support SuggestedHeight.");
            }

            public override void SetSuggestedHeight(PlatformVisual visual, float height)
            {
                throw new InvalidOperationException("DependencyObject does not support setting SuggestedHeight.");
            }

            public override bool GetIsHitTestVisible(PlatformVisual visual)
            {
                throw new InvalidOperationException("DependencyObject does not support IsHitTestVisible.");
            }

            public override void SetIsHitTestVisible(PlatformVisual visual, bool isHitTestVisible)
            {
                throw new InvalidOperationException("DependencyObject does not support setting IsHitTestVisible.");
            }

            public override object GetTag(PlatformVisual visual)
            {
                throw new InvalidOperationException("DependencyObject does not support Tag.");
            }

            public override void SetTag(PlatformVisual visual, object tag)
            {
                throw new InvalidOperationException("DependencyObject does not support setting Tag.");
            }

            public override object GetDataContext(PlatformVisual visual)
            {
                throw new InvalidOperationException("DependencyObject does not support DataContext.");
            }

            public override void SetDataContext(PlatformVisual visual, object dataContext)
            {
                throw new InvalidOperationException("DependencyObject does not support setting DataContext.");
            }

            public override CommandBindingCollection GetCommandBindings(PlatformVisual visual)
            {
                throw new InvalidOperationException("DependencyObject does not support CommandBindings.");
            }

            public override InputBindingCollection GetInputBindings(PlatformVisual visual)
            {
                throw new InvalidOperationException("DependencyObject does not support InputBindings.");
            }

            public override bool IsAncestorOf(PlatformVisual visual, PlatformVisual other)
            {
                throw new InvalidOperationException("DependencyObject does not support IsAncestorOf for type: " + visual.Visual.GetType().Name);
            }

            public override bool IsDescendantOf(PlatformVisual visual, PlatformVisual other)
            {
                throw new InvalidOperationException("DependencyObject does not support IsDescendantOf.");
            }

            /// <summary>
            /// An out-of-range index, including a negative one, yields NullVisual rather than an
            /// exception.
            /// </summary>
            public override PlatformVisual GetSubvisual(PlatformVisual visual, int index)
            {
                var results = NullVisual;
                if (index >= 0 && index < VisualTreeHelper.GetChildrenCount(visual))
                    results = (PlatformVisual)VisualTreeHelper.GetChild(visual, index);
                return results;
            }

            // Gets the value by calling WPF DependencyObject.GetValue
            public override object GetValue(PlatformVisual visual, PlatformDependencyProperty property)
            {
                return ((DependencyObject)visual).GetValue(property.Property);
            }

            public override object GetInheritedValue(PlatformVisual visual, PlatformDependencyProperty property)
            {
                return visual.GetValue(property);
            }

            // Gets the local unset value of the dependency property
            public override object ReadLocalValue(PlatformVisual visual, PlatformDependencyProperty property)
            {
                return ((DependencyObject)visual).ReadLocalValue(property.Property);
            }

            // Sets the local value of the visual if the visual is a DependencyObject
            public override void SetValue(PlatformVisual visual, PlatformDependencyProperty property, object propertyValue)
            {
                ((DependencyObject)visual).SetValue(property.Property, propertyValue);
            }

            // Sets the local value of the visual if the visual is a DependencyObject
            public override void SetValue(PlatformVisual visual, PlatformDependencyPropertyKey propertyKey, object propertyKeyValue)
            {
                ((DependencyObject)visual).SetValue(propertyKey.Key, propertyKeyValue);
            }

            public override void CoerceValue(PlatformVisual visual, PlatformDependencyProperty property)
            {
                ((DependencyObject)visual).CoerceValue((DependencyProperty)property);
            }

            public override void ClearValue(PlatformVisual visual, PlatformDependencyProperty property)
            {
                ((DependencyObject)visual).ClearValue((DependencyProperty)property);
            }

            public override void SetBinding(PlatformVisual visual, PlatformDependencyProperty property, PlatformBinding binding)
            {
                throw new InvalidOperationException("DependencyObject does not support SetBinding.");
            }

            public override void AddHandler(PlatformVisual visual, RoutedEvent routedEvent, Delegate handler) { throw new InvalidOperationException("DependencyObject does not support AddHandler."); }

            public override void RemoveHandler(PlatformVisual visual, RoutedEvent routedEvent, Delegate handler) { throw new InvalidOperationException("DependencyObject does not support RemoveHandler."); }

            public override void RaiseEvent(PlatformVisual visual, RoutedEventArgs e)
            {
                // The event is raised only if the visual returned by GetVisualAboveTarget is a
                // FrameworkElement. Otherwise nothing happens and no error is raised.
                var dependencyObject = PlatformSupport.GetVisualAboveTarget(visual);
                (dependencyObject as FrameworkElement)?.RaiseEvent(e);
            }

            public override bool CaptureMouse(PlatformVisual visual) { throw new InvalidOperationException("DependencyObject does not support CaptureMouse."); }

            public override void ReleaseMouseCapture(PlatformVisual visual) { throw new InvalidOperationException("DependencyObject does not support ReleaseMouseCapture."); }

            public override bool Focus(PlatformVisual visual) { throw new InvalidOperationException("DependencyObject does not support Focus."); }

            public override void InvalidateArrange(PlatformVisual visual) { throw new InvalidOperationException("DependencyObject does not support InvalidateArrange."); }

            public override void InvalidateMeasure(PlatformVisual visual) { throw new InvalidOperationException("DependencyObject does not support InvalidateMeasure."); }

            public override void UpdateLayout(PlatformVisual visual) { throw new InvalidOperationException("DependencyObject does not support UpdateLayout."); }

            public override object TryFindResource(PlatformVisual visual, object key)
            {
                throw new InvalidOperationException("DependencyObject does not support TryFindResource.");
            }
            #endregion

            protected TResult CallFunction<TVisualBase, TResult>(PlatformVisual visual, Func<TVisualBase, TResult> func)
                where TVisualBase : Visual
            {
                // The lambda gets null when the visual is not a TVisualBase, so callers depend on
                // SelectImplementation having matched the type.
                return func(visual.AsType<TVisualBase>());
            }

            protected TResult SafelyCallFunction<TVisualBase, TResult>(PlatformVisual visual, Func<TVisualBase, TResult> func)
                where TVisualBase : Visual
            {
                // Returns default(TResult) without calling func when the visual is not a
                // TVisualBase.
                TResult results = default(TResult);
                var visualBase = visual.AsType<TVisualBase>();
                if (visualBase != null)
                    results = func(visualBase);
                return results;
            }

            /// <summary>
            /// This method uses interop calls to get the dependency object's visual child count.  Since WPF has a symmetric visual API (GetChildren(), GetParent()),
            /// it's important that we see the same direction and content as WPF, so we call TryApplyTemplate on Controls to initialize their child count.
            /// </summary>
            /// <returns></returns>
            internal static int CheckSourceAndApplyTemplate(DependencyObject source)
            {
                // A Control whose template has not been applied reports 0 visual children.
                // ApplyTemplate is called only when the first count is 0, and it builds the
                // template tree as a side effect. Objects that are neither Visual, Visual3D nor
                // Control report 0.
                var subvisualCount = 0;
                if (source is Visual || source is Visual3D)
                    subvisualCount = VisualTreeHelper.GetChildrenCount(source);
                if (subvisualCount == 0)
                {
                    var control = source as Control;
                    if (control != null)
                    {
                        control.ApplyTemplate();
                        subvisualCount = VisualTreeHelper.GetChildrenCount(control);
                    }
                }
                return subvisualCount;
            }

            private static readonly DependencyObjectImplementation _instance = new DependencyObjectImplementation();
        }

        /// <summary>Implements a visual wrapper.</summary>
        private class VisualImplementation : DependencyObjectImplementation
        {
            protected VisualImplementation()
            {
            }

            #region Data
            /// <summary>
            /// These detail functions go through the static VisualImplementation Instance, whatever
            /// the visual's own implementation is. Printing SubvisualCount can apply a control's
            /// template.
            /// </summary>
            private static readonly Dictionary<PlatformVisualToStringFlags, Func<DependencyObject, string>> _flagsToStringsFunctions =
                new Dictionary<PlatformVisualToStringFlags, Func<DependencyObject, string>>
                    {
                        {PlatformVisualToStringFlags.SubvisualCount, (v) => "Children:".NotLocalized() + Instance.GetSubvisualCount(v)},
                        {PlatformVisualToStringFlags.Parent, (v) => "Parent:".NotLocalized() + Instance.GetSupervisual(v)},
                        {PlatformVisualToStringFlags.Window, (v) => "Window:".NotLocalized() + Instance.GetMinimalName(((PlatformVisual)v).Window)},
                    };
            #endregion

            internal static VisualImplementation Instance { get { return _instance; } }

            #region IPlatformVisualImplementation Members

            protected override Dictionary<PlatformVisualToStringFlags, Func<DependencyObject, string>> DetailsFlagToStringFunctions
            {
                get { return _flagsToStringsFunctions; }
            }

            public override PlatformVisual GetSupervisual(PlatformVisual visual)
            {
                // Visuals use only the visual tree parent. An object that is not a
                // DependencyObject becomes NullVisual.
                return PlatformVisual.CastToVisual(VisualTreeHelper.GetParent(visual.Visual));
            }

            public override IEnumerable<PlatformVisual> GetSubvisuals(PlatformVisual visual)
            {
                for (int i = 0; i < GetSubvisualCount(visual); i++)
                    yield return (PlatformVisual)VisualTreeHelper.GetChild(visual, i);
            }

            public override int GetSubvisualCount(PlatformVisual visual)
            {
                return CheckSourceAndApplyTemplate(visual.Visual);
            }

            /// <summary>
            /// Gets the platform visual's Location.  For WPF the location is the offset of this visual relative to its visual parent.
            /// </summary>
            public override SMPoint GetLocation(PlatformVisual visual)
            {
                return CallFunction<Visual, SMPoint>(visual, v => (SMPoint)VisualTreeHelper.GetOffset(v));
            }

            public override bool IsAncestorOf(PlatformVisual visual, PlatformVisual other)
            {
                return CallFunction<Visual, bool>(visual, v => v.IsAncestorOf(other.Visual));
            }

            public override bool IsDescendantOf(PlatformVisual visual, PlatformVisual other)
            {
                return CallFunction<Visual, bool>(visual, v => v.IsDescendantOf(other.Visual));
            }
            #endregion

            private static readonly VisualImplementation _instance = new VisualImplementation();
        }

        private class UIElementImplementation : VisualImplementation
        {
            protected UIElementImplementation()
            {
            }

            internal static UIElementImplementation Instance { get { return _instance; } }

            #region IPlatformVisualImplementation Members

            /// <summary>
            /// Returns UIElement.IsVisible.
            /// </summary>
            public override bool GetIsVisible(PlatformVisual visual)
            {
                return visual.AsUIElement.IsVisible;
            }

            public override PlatformVisibility GetVisibility(PlatformVisual visual)
            {
                return visual.AsUIElement.Visibility.ToPlatformVisibility();
            }

            public override void SetVisibility(PlatformVisual visual, PlatformVisibility visibility)
            {
                visual.AsUIElement.Visibility = visibility.ToPlatformSpecificVisibility();
            }

            public override float GetAlpha(PlatformVisual visual)
            {
                return (float)visual.AsUIElement.Opacity;
            }

            public override void SetAlpha(PlatformVisual visual, float alpha)
            {
                // The float is widened to double for Opacity, and reading it back narrows it
                // again.
                visual.AsUIElement.Opacity = alpha;
            }

            public override SMSize GetDesiredSize(PlatformVisual visual)
            {
                return (SMSize)visual.AsUIElement.DesiredSize;
            }

            public override bool GetIsHitTestVisible(PlatformVisual visual)
            {
                return visual.AsUIElement.IsHitTestVisible;
            }

            public override void SetIsHitTestVisible(PlatformVisual visual, bool isHitTestVisible)
            {
                visual.AsUIElement.IsHitTestVisible = isHitTestVisible;
            }

            public override CommandBindingCollection GetCommandBindings(PlatformVisual visual)
            {
                return visual.AsUIElement.CommandBindings;
            }

            public override InputBindingCollection GetInputBindings(PlatformVisual visual)
            {
                return visual.AsUIElement.InputBindings;
            }

            public override void AddHandler(PlatformVisual visual, RoutedEvent routedEvent, Delegate handler)
            {
                visual.AsUIElement.AddHandler(routedEvent, handler);
            }

            public override void RemoveHandler(PlatformVisual visual, RoutedEvent routedEvent, Delegate handler)
            {
                visual.AsUIElement.RemoveHandler(routedEvent, handler);
            }

            public override void RaiseEvent(PlatformVisual visual, RoutedEventArgs e)
            {
                visual.AsUIElement.RaiseEvent(e);
            }

            // Bypass focus internal code test failures
            [ExcludeFromCodeCoverage]
            public override bool CaptureMouse(PlatformVisual visual)
            {
                // Under test code the mouse is reported as captured without actually capturing it.
                return GlobalTestingState.IsInTestCode || visual.AsUIElement.CaptureMouse();
            }

            // Bypass focus internal code test failures
            [ExcludeFromCodeCoverage]
            public override void ReleaseMouseCapture(PlatformVisual visual)
            {
                // Under test code nothing is released, to match CaptureMouse, which never
                // captured.
                if (!GlobalTestingState.IsInTestCode)
                    visual.AsUIElement.ReleaseMouseCapture();
            }

            // Bypass focus internal code test failures
            [ExcludeFromCodeCoverage]
            public override bool Focus(PlatformVisual visual)
            {
                // Under test code focus is reported as successful without moving it.
                return GlobalTestingState.IsInTestCode || visual.AsUIElement.Focus();
            }

            public override void InvalidateArrange(PlatformVisual visual)
            {
                visual.AsUIElement.InvalidateArrange();
            }

            public override void InvalidateMeasure(PlatformVisual visual)
            {
                visual.AsUIElement.InvalidateMeasure();
            }

            public override void UpdateLayout(PlatformVisual visual)
            {
                visual.AsUIElement.UpdateLayout();
            }

            #endregion

            private static readonly UIElementImplementation _instance = new UIElementImplementation();
        }

        private class FrameworkElementImplementation : UIElementImplementation
        {
            private FrameworkElementImplementation()
            {
            }

            internal static FrameworkElementImplementation Instance { get { return _instance; } }

            #region IPlatformVisualImplementation Members

            public override float GetWidth(PlatformVisual visual)
            {
                return (float)visual.AsFrameworkElement.ActualWidth;
            }

            public override float GetHeight(PlatformVisual visual)
            {
                return (float)visual.AsFrameworkElement.ActualHeight;
            }

            public override SMSize GetSuggestedSize(PlatformVisual visual)
            {
                return new SMSize(GetSuggestedWidth(visual), GetSuggestedHeight(visual));
            }

            // Sets the layout width, which is sometimes called SuggestedWidth. This sets the width of the business logic object,
            // and then query ActualWidth to get the results.
            public override void SetSuggestedSize(PlatformVisual visual, SMSize size)
            {
                // Sets the layout Width and Height, not the actual size. The Width, Height and
                // Size getters read ActualWidth and ActualHeight, so they show the new size only
                // after the next layout pass.
                visual.AsFrameworkElement.Width = size.Width;
                visual.AsFrameworkElement.Height = size.Height;
            }

            public override float GetSuggestedWidth(PlatformVisual visual)
            {
                // Returns the layout Width, which is NaN when unset (Auto), unlike GetWidth.
                return (float)visual.AsFrameworkElement.Width;
            }

            // Sets the layout width, which is sometimes called SuggestedWidth. This sets the width of the business logic object,
            // and then query ActualWidth to get the results.
            public override void SetSuggestedWidth(PlatformVisual visual, float width)
            {
                visual.AsFrameworkElement.Width = width;
            }

            public override float GetSuggestedHeight(PlatformVisual visual)
            {
                return (float)visual.AsFrameworkElement.Height;
            }

            // Sets the layout height, which is sometimes called SuggestedHeight. This sets the height of the business logic object,
            // and then query ActualHeight to get the results.
            public override void SetSuggestedHeight(PlatformVisual visual, float height)
            {
                visual.AsFrameworkElement.Height = height;
            }

            public override object GetTag(PlatformVisual visual)
            {
                return visual.AsFrameworkElement.Tag;
            }

            public override void SetTag(PlatformVisual visual, object tag)
            {
                visual.AsFrameworkElement.Tag = tag;
            }

            public override object GetDataContext(PlatformVisual visual)
            {
                return visual.AsFrameworkElement.DataContext;
            }

            public override void SetDataContext(PlatformVisual visual, object dataContext)
            {
                if (!(dataContext is INotifyPropertyChanged) && dataContext != null)
                    dataContext.ToString();

                visual.AsFrameworkElement.DataContext = dataContext;
            }

            public override void SetBinding(PlatformVisual visual, PlatformDependencyProperty property, PlatformBinding binding)
            {
                visual.AsFrameworkElement.SetBinding((DependencyProperty)property, (Binding)binding);
            }

            public override object TryFindResource(PlatformVisual visual, object key)
            {
                return visual.AsFrameworkElement.TryFindResource(key);
            }
            #endregion

            protected override string GetToStringBaseName(DependencyObject visual)
            {
                // Try to return a custom string if one is configured
                var value = base.GetToStringBaseName(visual);
                // When no custom name is registered, the element's Name is used. An empty Name
                // falls through to the runtime type name in the string builder.
                if (String.IsNullOrEmpty(value))
                {
                    // Otherwise, return the visual name (proper IPV or Control name).
                    value = ((FrameworkElement)visual).Name;
                }
                return value;
            }

            private static readonly FrameworkElementImplementation _instance = new FrameworkElementImplementation();
        }
        #endregion
    }
}
