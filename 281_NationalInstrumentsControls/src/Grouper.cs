using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;
    using System.Windows.Shapes;

    /// <summary>
    /// Grouper is a panel that arranges its children at positions and sizes relative to its own size,
    /// and keeps common appearance properties in sync with its children.
    /// </summary>
    [System.ComponentModel.DefaultPropertyAttribute("Opacity")]
    public class Grouper : Panel
    {
        /// <summary>
        /// The children whose FrameworkElement, Shape and Control values were copied into the
        /// grouper. Nothing here sets them back to null, so each kind is read from a single child
        /// for the panel's lifetime.
        /// </summary>
        private FrameworkElement _foundShape;
        private FrameworkElement _foundControl;
        private FrameworkElement _foundElement;
        /// <summary>
        /// Child count at the last re-attach in MeasureOverride, used only to notice that the
        /// children changed.
        /// </summary>
        private int _lastChildrenCount;
        /// <summary>
        /// Field names kept out of both copying and forwarding, so sizing, layout, visibility,
        /// identity, template and data context stay per child. The entries carry the "Property"
        /// suffix because they are compared with DependencyProperty field names.
        /// </summary>
        private readonly List<string> _propertyFilterList = new List<string> { "BackgroundProperty", "DataContextProperty", "NameProperty",
                    "WidthProperty", "HeightProperty", "RenderTransformProperty", "RenderTransformOriginProperty",
                    "TemplateProperty", "MarginProperty", "HorizontalAlignmentProperty", "VerticalAlignmentProperty", "MaxWidthProperty",
                    "MaxHeightProperty", "MinWidthProperty", "MinHeightProperty", "VisibilityProperty", "OpacityProperty", "IsHitTestVisibleProperty" };

        /// <summary>
        /// Keyed by property name without the "Property" suffix, one listener per name.
        /// </summary>
        private readonly Dictionary<string, DependencyPropertyListener> _listeners = new Dictionary<string, DependencyPropertyListener>();

        /// <summary>
        /// The DependencyProperty for Left.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static readonly DependencyProperty LeftProperty =
            DependencyProperty.RegisterAttached("Left", typeof(double), typeof(Grouper), new PropertyMetadata(0.0, OnLeftChanged));

        /// <summary>
        /// The DependencyProperty for Top.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static readonly DependencyProperty TopProperty =
            DependencyProperty.RegisterAttached("Top", typeof(double), typeof(Grouper), new PropertyMetadata(0.0, OnTopChanged));

        /// <summary>
        /// The DependencyProperty for RelativeWidth.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static readonly DependencyProperty RelativeWidthProperty =
            DependencyProperty.RegisterAttached("RelativeWidth", typeof(double), typeof(Grouper), new PropertyMetadata(0.0, OnRelativeWidthChanged));

        /// <summary>
        /// The DependencyProperty for RelativeHeight.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static readonly DependencyProperty RelativeHeightProperty =
            DependencyProperty.RegisterAttached("RelativeHeight", typeof(double), typeof(Grouper), new PropertyMetadata(0.0, OnRelativeHeightChanged));

        /// <summary>
        /// The DependencyProperty for NoStretch.
        /// </summary>
        public static readonly DependencyProperty NoStretchProperty =
            DependencyProperty.Register("NoStretch", typeof(bool), typeof(Grouper), null);

        /// <summary>
        /// The DependencyProperty for Background.
        /// </summary>
        public static readonly DependencyProperty BackgroundProperty =
            DependencyProperty.Register("Background", typeof(Brush), typeof(Grouper), null);

        /// <summary>
        /// The DependencyProperty for BindableChildren.
        /// </summary>
        public static readonly DependencyProperty BindableChildrenProperty =
            DependencyProperty.Register("BindableChildren", typeof(UIElementCollection), typeof(Grouper), new PropertyMetadata(OnBindableChildrenChanged));

        /// <summary>
        /// The DependencyProperty for Fill.
        /// </summary>
        public static readonly DependencyProperty FillProperty =
            DependencyProperty.Register("Fill", typeof(Brush), typeof(Grouper), null);

        /// <summary>
        /// The DependencyProperty for StrokeDashArray.
        /// </summary>
        public static readonly DependencyProperty StrokeDashArrayProperty =
            DependencyProperty.Register("StrokeDashArray", typeof(DoubleCollection), typeof(Grouper), null);

        /// <summary>
        /// The DependencyProperty for Stroke.
        /// </summary>
        public static readonly DependencyProperty StrokeProperty =
            DependencyProperty.Register("Stroke", typeof(Brush), typeof(Grouper), null);

        /// <summary>
        /// The DependencyProperty for StrokeThickness.
        /// </summary>
        public static readonly DependencyProperty StrokeThicknessProperty =
            DependencyProperty.Register("StrokeThickness", typeof(double), typeof(Grouper), null);

        /// <summary>
        /// The DependencyProperty for BorderBrush.
        /// </summary>
        public static readonly DependencyProperty BorderBrushProperty =
            DependencyProperty.Register("BorderBrush", typeof(Brush), typeof(Grouper), null);

        /// <summary>
        /// The DependencyProperty for BorderThickness.
        /// </summary>
        public static readonly DependencyProperty BorderThicknessProperty =
            DependencyProperty.Register("BorderThickness", typeof(Thickness), typeof(Grouper), null);

        /// <summary>
        /// The DependencyProperty for FontFamily.
        /// </summary>
        public static readonly DependencyProperty FontFamilyProperty =
            DependencyProperty.Register("FontFamily", typeof(FontFamily), typeof(Grouper), null);

        /// <summary>
        /// The DependencyProperty for FontSize.
        /// </summary>
        public static readonly DependencyProperty FontSizeProperty =
            DependencyProperty.Register("FontSize", typeof(double), typeof(Grouper), null);

        /// <summary>
        /// The DependencyProperty for FontStretch.
        /// </summary>
        public static readonly DependencyProperty FontStretchProperty =
            DependencyProperty.Register("FontStretch", typeof(FontStretch), typeof(Grouper), null);

        /// <summary>
        /// The DependencyProperty for FontStyle.
        /// </summary>
        public static readonly DependencyProperty FontStyleProperty =
            DependencyProperty.Register("FontStyle", typeof(FontStyle), typeof(Grouper), null);

        /// <summary>
        /// The DependencyProperty for FontWeight.
        /// </summary>
        public static readonly DependencyProperty FontWeightProperty =
            DependencyProperty.Register("FontWeight", typeof(FontWeight), typeof(Grouper), null);

        /// <summary>
        /// The DependencyProperty for Foreground.
        /// </summary>
        public static readonly DependencyProperty ForegroundProperty =
            DependencyProperty.Register("Foreground", typeof(Brush), typeof(Grouper), null);

        /// <summary>
        /// The DependencyProperty for HorizontalContentAlignment.
        /// </summary>
        public static readonly DependencyProperty HorizontalContentAlignmentProperty =
            DependencyProperty.Register("HorizontalContentAlignment", typeof(HorizontalAlignment), typeof(Grouper), null);

        /// <summary>
        /// The DependencyProperty for IsTabStop.
        /// </summary>
        public static readonly DependencyProperty IsTabStopProperty =
            DependencyProperty.Register("IsTabStop", typeof(bool), typeof(Grouper), null);

        /// <summary>
        /// The DependencyProperty for Padding.
        /// </summary>
        public static readonly DependencyProperty PaddingProperty =
            DependencyProperty.Register("Padding", typeof(Thickness), typeof(Grouper), null);

        /// <summary>
        /// The DependencyProperty for TabIndex.
        /// </summary>
        public static readonly DependencyProperty TabIndexProperty =
            DependencyProperty.Register("TabIndex", typeof(int), typeof(Grouper), null);

        /// <summary>
        /// The DependencyProperty for VerticalContentAlignment.
        /// </summary>
        public static readonly DependencyProperty VerticalContentAlignmentProperty =
            DependencyProperty.Register("VerticalContentAlignment", typeof(VerticalAlignment), typeof(Grouper), null);

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the Grouper class.
        /// </summary>
        public Grouper()
        {
            // A transparent brush, unlike a null one, makes the panel's whole area take part in
            // hit testing. This sets Panel.Background, which the panel draws. The
            // Grouper.Background property below is a separate one.
            base.Background = new SolidColorBrush(Colors.Transparent);
            // OneWay, so the grouper only reads this binding. Each value it delivers runs
            // OnBindableChildrenChanged.
            Binding binding = new Binding("Children") { Source = this, Mode = BindingMode.OneWay };
            SetBinding(BindableChildrenProperty, binding);
        }
        #endregion

        #region Custom Methods

        /// <summary>
        /// Only a child whose logical Parent is a Grouper triggers a new measure. A value set
        /// before the child is added is simply stored and read on the next layout pass.
        /// </summary>
        private static void UpdateGrouperLayout(object sender)
        {
            FrameworkElement item = sender as FrameworkElement;
            if ((item != null) && (item.Parent != null) && (item.Parent is Grouper))
            {
                Grouper g = (Grouper)item.Parent;
                g.InvalidateMeasure();
            }
        }

        /// <summary>
        /// Gets the desired value from the Grouper.Left attached property.
        /// </summary>
        /// <param name="obj">The DependencyObject object to get the property value from.</param>
        /// <returns>The value of the desired property.</returns>
        public static double GetLeft(DependencyObject obj)
        {
            return (double)obj.GetValue(LeftProperty);
        }

        /// <summary>
        /// Updates the Grouper.Left attached property for the specific dependency object.
        /// </summary>
        /// <param name="obj">The DependencyObject to apply the property on.</param>
        /// <param name="value">The value to set.</param>
        public static void SetLeft(DependencyObject obj, double value)
        {
            obj.SetValue(LeftProperty, value);
        }

        private static void OnLeftChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            UpdateGrouperLayout(sender);
        }

        /// <summary>
        /// Gets the desired value from the Grouper.Top attached property.
        /// </summary>
        /// <param name="obj">The DependencyObject object to get the property value from.</param>
        /// <returns>The value of the desired property.</returns>
        public static double GetTop(DependencyObject obj)
        {
            return (double)obj.GetValue(TopProperty);
        }

        /// <summary>
        /// Updates the Grouper.Top attached property for the specific dependency object.
        /// </summary>
        /// <param name="obj">The DependencyObject to apply the property on.</param>
        /// <param name="value">The value to set.</param>
        public static void SetTop(DependencyObject obj, double value)
        {
            obj.SetValue(TopProperty, value);
        }

        private static void OnTopChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            UpdateGrouperLayout(sender);
        }

        /// <summary>
        /// Gets the desired value from the Grouper.RelativeWidth attached property.
        /// </summary>
        /// <param name="obj">The DependencyObject object to get the property value from.</param>
        /// <returns>The value of the desired property.</returns>
        public static double GetRelativeWidth(DependencyObject obj)
        {
            return (double)obj.GetValue(RelativeWidthProperty);
        }

        /// <summary>
        /// Updates the Grouper.RelativeWidth attached property for the specific dependency object.
        /// </summary>
        /// <param name="obj">The DependencyObject to apply the property on.</param>
        /// <param name="value">The value to set.</param>
        public static void SetRelativeWidth(DependencyObject obj, double value)
        {
            obj.SetValue(RelativeWidthProperty, value);
        }

        private static void OnRelativeWidthChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            UpdateGrouperLayout(sender);
        }

        /// <summary>
        /// Gets the desired value from the Grouper.RelativeHeight attached property.
        /// </summary>
        /// <param name="obj">The DependencyObject object to get the property value from.</param>
        /// <returns>The value of the desired property.</returns>
        public static double GetRelativeHeight(DependencyObject obj)
        {
            return (double)obj.GetValue(RelativeHeightProperty);
        }

        /// <summary>
        /// Updates the Grouper.RelativeHeight attached property for the specific dependency object.
        /// </summary>
        /// <param name="obj">The DependencyObject to apply the property on.</param>
        /// <param name="value">The value to set.</param>
        public static void SetRelativeHeight(DependencyObject obj, double value)
        {
            obj.SetValue(RelativeHeightProperty, value);
        }

        private static void OnRelativeHeightChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            UpdateGrouperLayout(sender);
        }
        #endregion

        #region Overrides
        #region Size

        /// <summary>
        /// <b>MeasureOverride</b> returns <see cref="Size"/> the default panel does not do anything with the size and just gives back a size
        /// of 0,0.
        /// </summary>
        /// <param name="availableSize">Size available to size Grouper children.</param>
        /// <returns>Desired Grouper size based upon relative height and width.</returns>
        protected override Size MeasureOverride(System.Windows.Size availableSize)
        {
            // The desired size ignores the children. It is the panel's own Width and Height, or
            // MinWidth and MinHeight where those are unset, so an unsized grouper with default
            // minimums asks for 0x0 and takes whatever size its parent arranges. Measure uses the
            // grouper's own Width while arrange uses finalSize, so the two passes can give a child
            // different sizes. An empty panel returns before any attaching.
            if (Children.Count == 0)
            {
                return new Size(0, 0);
            }
            else
            {
                if (Children.Count != _lastChildrenCount)
                {
                    // Re-attaching only runs while at least one slot is still empty. Once a
                    // FrameworkElement, a Shape and a Control child have all been found, adding or
                    // removing children never re-reads their values, and _lastChildrenCount stops
                    // being updated. If no Shape or no Control child ever appears, every change in
                    // child count re-attaches.
                    if ((_foundElement == null) || (_foundShape == null) || (_foundControl == null))
                    {
                        // Listeners are detached before AttachToChildren copies child values into
                        // the grouper. While those copies are made, no PropertyChanged handler is
                        // subscribed, so they are not written back out to every child.
                        // AddPropertyChanged has to follow RemovePropertyChanged because it uses
                        // Dictionary.Add, which throws ArgumentException for a key that is still
                        // present.
                        RemovePropertyChanged();
                        AttachToChildren();
                        AddPropertyChanged();
                        _lastChildrenCount = Children.Count;
                    }
                }
            }

            Size tempSize = new Size();
            // Math.Min returns NaN when either argument is NaN, so an unset Width or Height makes
            // the product below NaN, and the check that follows turns it into infinity. Example:
            // Width 200, available 150 and RelativeWidth 0.5 give the child 75. With Width unset
            // the child is measured unconstrained.
            tempSize.Width = Math.Min(this.Width, availableSize.Width);
            tempSize.Height = Math.Min(this.Height, availableSize.Height);

            // The foreach casts every child to FrameworkElement, whereas ArrangeOverride skips
            // children of other types.
            foreach (FrameworkElement child in Children)
            {
                Size ChildAvailableSize = new Size();
                // RelativeWidth and RelativeHeight default to 0. When the grouper's Width and
                // Height are set, a child that sets neither is measured at 0x0 and later arranged
                // to an empty rectangle.
                ChildAvailableSize.Width = tempSize.Width * GetRelativeWidth(child);
                ChildAvailableSize.Height = tempSize.Height * GetRelativeHeight(child);

                if (double.IsNaN(ChildAvailableSize.Width))
                {
                    ChildAvailableSize.Width = double.PositiveInfinity;
                }
                if (double.IsNaN(ChildAvailableSize.Height))
                {
                    ChildAvailableSize.Height = double.PositiveInfinity;
                }
                child.Measure(ChildAvailableSize);
            }

            // This allows us to fill the a space with relative to the GrouperH if no Height or Width was defined
            return new Size(double.IsNaN(Width) ? MinWidth : Width, double.IsNaN(Height) ? MinHeight : Height);
        }

        /// <summary>
        /// <b>ArrangeOverride</b> returns <see cref="Size"/> <see cref="Panel.Children"/> contained within Grouper are arranged
        /// to relative size and position
        /// </summary>
        /// <param name="finalSize">Size available to arrange Grouper children.</param>
        /// <returns>Desired Grouper size based upon relative height and width.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            foreach (UIElement child in Children)
            {
                if (child is FrameworkElement e)
                {
                    // All four attached values are fractions of finalSize. Example: Left 0.25, Top
                    // 0.1, RelativeWidth 0.5 and RelativeHeight 0.2 in a 400x300 grouper give
                    // Rect(100, 30, 200, 60). Values above 1 place or size the child beyond the
                    // panel's bounds.
                    double X = GetLeft(e) * finalSize.Width;
                    double Y = GetTop(e) * finalSize.Height;
                    double tempWidth = GetRelativeWidth(e) * finalSize.Width;
                    double tempHeight = GetRelativeHeight(e) * finalSize.Height;

                    e.Arrange(new Rect(X, Y, tempWidth, tempHeight));

                    // BUG WORKAROUND: Grids inside Groupers need to have their width and height to properly move when a node is resized. Forces
                    // the child to have the relative width and height.
                    Grid g = e as Grid;
                    // Width and Height are written after Arrange as local values that replace any
                    // size the child declared, and changing them invalidates the child's measure.
                    // For an unsized Grid with exactly one child, the size goes to that inner
                    // child and the Grid stays NaN, so the Grid takes this branch on every
                    // arrange. An element that takes the else branch once is no longer NaN, so it
                    // never qualifies later.
                    if ((g != null) && double.IsNaN(e.Width) && double.IsNaN(e.Height) && (g.Children.Count == 1))
                    {
                        e = (FrameworkElement)g.Children[0];
                        e.Width = tempWidth;
                        e.Height = tempHeight;
                    }
                    else
                    {
                        e.Width = tempWidth;
                        e.Height = tempHeight;
                    }
                }
            }
            // Always reports finalSize as used, whatever rectangles the children received.
            return finalSize;
        }
        #region NoStretch

        /// <summary>
        /// Gets or sets the NoStretch value of the Grouper object.
        /// </summary>
        public bool NoStretch
        {
            get
            {
                return (bool)GetValue(NoStretchProperty);
            }
            set
            {
                SetValue(NoStretchProperty, value);
            }
        }
        #endregion
        #endregion
        #region AttachToChildren

        /// <summary>
        /// Maps a field such as "FontSizeProperty" to "set_FontSize" and looks for that public
        /// method on the field's declaring type, that is, a writable CLR property. Attached
        /// properties like Left and RelativeWidth only have static SetLeft-style methods, not set_
        /// accessors, so they are never copied or forwarded. Read-only properties and names without
        /// "Property" return false.
        /// </summary>
        private static bool HasSetter(FieldInfo field)
        {
            int propertyPosition = field.Name.LastIndexOf("Property", StringComparison.Ordinal);

            if (propertyPosition == -1)
            {
                return false;
            }

            string setterName = field.Name.Substring(0, propertyPosition);

            string setter = "set_" + setterName;
            return (field.DeclaringType.GetMethod(setter) != null);
        }

        /// <summary>
        /// Attaches and syncs the properties of the first child that is found.  It attempts to find the size (Height, Width), Controls (Background, BorderThickness, Foreground),
        /// and Shape (Fill, Stretch, Stroke, StrokeDashArray, StrokeThickness).  It does this when the grouper is first measured. 
        /// </summary>
        public void AttachToChildren()
        {
            // The grouper's own public static fields, including those it inherits, are what child
            // fields are matched against. This runs from MeasureOverride and whenever
            // BindableChildren changes, and it only fills slots that are still empty.
            BindingFlags flags = BindingFlags.FlattenHierarchy |
                                 BindingFlags.Static | BindingFlags.Public;

            FieldInfo[] fields = GetType().GetFields(flags);

            if (Children.Count == 0)
            {
                return;
            }
            foreach (UIElement child in Children)
            {
                if (child is FrameworkElement)
                {
                    FrameworkElement f = child as FrameworkElement;
                    if (_foundElement == null)
                    {
                        SetFromChildsBaseProperties(f, fields);
                        _foundElement = f;
                    }

                    // The Shape and Control field lists also hold the inherited FrameworkElement
                    // fields (FlattenHierarchy). These later steps can therefore overwrite base
                    // values that were copied from an earlier child. One child may fill several of
                    // the three slots. Once a slot is filled, later children of that kind are
                    // never read.
                    if (f.GetType().IsSubclassOf(typeof(Shape)) && (_foundShape == null))
                    {
                        SetFromChildsShapeProperties(f as Shape, fields);
                        _foundShape = f;
                    }
                    if ((f.GetType().IsSubclassOf(typeof(Control))) && (_foundControl == null))
                    {
                        SetFromChildsControlProperties(f as Control, fields);
                        _foundControl = f;
                    }
                }
            }
        }

        /// <summary>
        /// Child and grouper properties are paired by field name only. A Shape's FillProperty is
        /// copied into Grouper.FillProperty even though they are different DependencyProperty
        /// objects. The copy is a local value, so it replaces any value already set on the grouper,
        /// including one from markup, and it is made even when the child only holds its default.
        /// Names in the filter list, names the grouper lacks and properties without a public CLR
        /// setter are skipped.
        /// </summary>
        private void SetPropertiesFromChildsFields(FrameworkElement f, FieldInfo[] fields, FieldInfo[] grouperFields)
        {
            foreach (FieldInfo field in fields)
            {
                if (!_propertyFilterList.Contains(field.Name))
                {
                    if (field.FieldType == typeof(DependencyProperty))
                    {
                        // If the grouper's hierarchy has several fields with this name,
                        // FirstOrDefault picks the first.
                        FieldInfo groupersProperty = grouperFields.Where(d => d.Name == field.Name).FirstOrDefault();
                        if (groupersProperty != null)
                        {
                            DependencyProperty grouperDependencyProperty = (DependencyProperty) groupersProperty.GetValue(this);
                            DependencyProperty childsDependencyProperty = (DependencyProperty) field.GetValue(f);
                            // The setter check uses the child's field, so the child's declaring
                            // type must expose a writable CLR property.
                            if (HasSetter(field))
                            {
                                object childsValue = f.GetValue(childsDependencyProperty);
                                try
                                {
                                    SetValue(grouperDependencyProperty, childsValue);
                                }
                                catch (ArgumentException)
                                {
                                    //Don't set it if it is the wrong type
                                }
                            }
                        }
                    }
                }
            }
        }

        private void SetFromChildsBaseProperties(FrameworkElement f, FieldInfo[] grouperFields)
        {
            BindingFlags flags = BindingFlags.FlattenHierarchy |
                                  BindingFlags.Static | BindingFlags.Public;

            FieldInfo[] fields = typeof(FrameworkElement).GetFields(flags);
            if (fields != null)
            {
                SetPropertiesFromChildsFields(f, fields, grouperFields);
            }
            // The filter list keeps BackgroundProperty out of the loop above. This is therefore
            // the only place Grouper.Background receives a child's value, and only when the first
            // FrameworkElement child is a Control.
            if (f is Control)
            {
                object ControlBackground = f.GetValue(Control.BackgroundProperty);
                SetValue(Grouper.BackgroundProperty, ControlBackground);
            }
        }

        private void SetFromChildsShapeProperties(Shape sh, FieldInfo[] grouperFields)
        {
            BindingFlags flags = BindingFlags.FlattenHierarchy |
                                  BindingFlags.Static | BindingFlags.Public;

            FieldInfo[] fields = typeof(Shape).GetFields(flags);
            if (fields != null)
            {
                SetPropertiesFromChildsFields(sh, fields, grouperFields);
            }
        }

        private void SetFromChildsControlProperties(Control control, FieldInfo[] grouperFields)
        {
            BindingFlags flags = BindingFlags.IgnoreCase | BindingFlags.FlattenHierarchy |
                                 BindingFlags.Static | BindingFlags.Public;

            FieldInfo[] fields = typeof(Control).GetFields(flags);
            if (fields != null)
            {
                SetPropertiesFromChildsFields(control, fields, grouperFields);
            }
        }

        private delegate void ListenerAction(string key);

        /// <summary>
        /// Adding and removing listeners share this walk so both compute exactly the same keys. It
        /// covers this grouper's inherited public static fields as well as its own, so writable
        /// inherited properties get listeners too.
        /// </summary>
        private void HandlePropertyChangedHandler(FieldInfo[] fields, ListenerAction a)
        {
            foreach (FieldInfo info in fields)
            {
                if (!_propertyFilterList.Contains(info.Name))
                {
                    if (info.FieldType == typeof(DependencyProperty))
                    {
                        if (HasSetter(info))
                        {
                            // Strips the eight characters of "Property", which HasSetter has
                            // confirmed the name contains. Example: "FontSizeProperty" becomes the
                            // key "FontSize".
                            string key = info.Name.Substring(0, info.Name.Length - 8);
                            a(key);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Forwards one grouper property to every FrameworkElement child, not only to the children
        /// the values were copied from. It looks up a public static field named after the property
        /// on the child's runtime type. Matching is by name alone: a child without such a field is
        /// left alone. The write is a local value that replaces whatever the child had.
        /// </summary>
        private void PropertyChanged(object sender, DependencyPropertyListenerChangedEventArgs e)
        {
            if (Children.Count == 0)
            {
                return;
            }
            if (_propertyFilterList.Contains(e.PropertyName))
            {
                return;
            }
            foreach (UIElement child in Children)
            {
                if (child is FrameworkElement f)
                {
                    // Looking up the field on the runtime type with FlattenHierarchy also finds
                    // fields declared on base classes, such as Control's fields for a Button
                    // child.
                    FieldInfo fi = f.GetType().GetField(e.PropertyName + "Property", BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
                    if (fi != null)
                    {
                        DependencyProperty dp = (DependencyProperty)fi.GetValue(f);
                        try
                        {
                            // Only ArgumentException is caught, and it skips just this child. Any
                            // other exception propagates out of the handler.
                            f.SetValue(dp, e.NewValue);
                        }
                        catch (ArgumentException)
                        {
                            //Don't apply to children that don't have this property
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Attaches listeners to the grouper's own properties so that changes to them
        /// are passed on to the children.
        /// </summary>
        private void AddPropertyChanged()
        {
            BindingFlags flags = BindingFlags.FlattenHierarchy |
                                  BindingFlags.Static | BindingFlags.Public;

            FieldInfo[] fields = GetType().GetFields(flags);
            if (fields != null)
            {
                HandlePropertyChangedHandler(fields, key =>
                {
                    DependencyPropertyListener l = new DependencyPropertyListener(this, key);
                    l.Changed += PropertyChanged;
                    // Dictionary.Add throws if the key is already present, which is why
                    // MeasureOverride removes listeners first.
                    _listeners.Add(key, l);
                });
            }
        }

        private void RemovePropertyChanged()
        {
            BindingFlags flags = BindingFlags.FlattenHierarchy |
                                  BindingFlags.Static | BindingFlags.Public;

            FieldInfo[] fields = GetType().GetFields(flags);
            if (fields != null)
            {
                HandlePropertyChangedHandler(fields, key =>
                {
                    DependencyPropertyListener l = null;
                    // Keys that have no listener are skipped, so calling this before any
                    // AddPropertyChanged does nothing.
                    if (_listeners.TryGetValue(key, out l))
                    {
                        l.Changed -= PropertyChanged;
                        _listeners.Remove(key);
                    }
                });
            }
        }

        #endregion
        #endregion
        #region Properties  
        /// <summary>
        /// Gets or sets the Background of the Grouper object.
        /// </summary>
        [Category("Appearance")]
        public Brush Background
        {
            // Hides Panel.Background with a separate Grouper.BackgroundProperty, so setting it
            // does not change what the panel draws. It is filled from a Control child's
            // Background. Because "BackgroundProperty" is in the filter list, it gets no listener
            // and is never forwarded to children.
            get
            {
                return (Brush)GetValue(BackgroundProperty);
            }
            set
            {
                SetValue(BackgroundProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the Children that are shown in the grouper.  This is used for binding to the Children property.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Needs to be read/write for the binding")]
        public UIElementCollection BindableChildren
        {
            get
            {
                return (UIElementCollection)GetValue(BindableChildrenProperty);
            }
            set
            {
                SetValue(BindableChildrenProperty, value);
            }
        }

        /// <summary>
        /// Reruns AttachToChildren without detaching listeners and without touching
        /// _lastChildrenCount. Children already recorded in a slot are not read again.
        /// </summary>
        private static void OnBindableChildrenChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            Grouper panel = (Grouper)sender;
            panel.AttachToChildren();
        }

        /// <summary>
        /// Gets or sets the Fill property for the grouper.  This will sync the Fill property to all shape children, if any are found.
        /// </summary>
        [Category("Appearance")]
        public Brush Fill
        {
            get
            {
                return (Brush)GetValue(FillProperty);
            }
            set
            {
                SetValue(FillProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the Stroke for the grouper.  This will sync the Stroke property to all shape children, if any are found.
        /// </summary>
        [Category("Appearance")]
        public Brush Stroke
        {
            get
            {
                return (Brush)GetValue(StrokeProperty);
            }
            set
            {
                SetValue(StrokeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the StrokeDashArray for the grouper.  This will sync the StrokeDashArray property to all shape children, if any are found.
        /// </summary>
        [Category("Appearance")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Must match standard property")]
        public DoubleCollection StrokeDashArray
        {
            get
            {
                return (DoubleCollection)GetValue(StrokeDashArrayProperty);
            }
            set
            {
                SetValue(StrokeDashArrayProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the StrokeThickness for the grouper.  This will sync the StrokeThickness property to all shape children, if any are found.
        /// </summary>
        [Category("Appearance")]
        public double StrokeThickness
        {
            get
            {
                return (double)GetValue(StrokeThicknessProperty);
            }
            set
            {
                SetValue(StrokeThicknessProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the BorderBrush for the grouper.  This will sync the BorderBrush property to all control children, if any are found.
        /// </summary>
        [Category("Appearance")]
        public Brush BorderBrush
        {
            get
            {
                return (Brush)GetValue(BorderBrushProperty);
            }
            set
            {
                SetValue(BorderBrushProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the BorderThickness for the grouper.  This will sync the BorderThickness property to all control children, if any are found.
        /// </summary>
        [Category("Appearance")]
        public Thickness BorderThickness
        {
            get
            {
                return (Thickness)GetValue(BorderThicknessProperty);
            }
            set
            {
                SetValue(BorderThicknessProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the FontFamily for the grouper.  This will sync the FontFamily property to all control children, if any are found.
        /// </summary>
        [Category("Appearance")]
        public FontFamily FontFamily
        {
            get
            {
                return (FontFamily)GetValue(FontFamilyProperty);
            }
            set
            {
                SetValue(FontFamilyProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the FontSize for the grouper.  This will sync the FontSize property to all control children, if any are found.
        /// </summary>
        [Category("Appearance")]
        public double FontSize
        {
            get
            {
                return (double)GetValue(FontSizeProperty);
            }
            set
            {
                SetValue(FontSizeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the FontStretch for the grouper.  This will sync the FontStretch property to all control children, if any are found.
        /// </summary>
        [Category("Appearance")]
        public FontStretch FontStretch
        {
            get
            {
                return (FontStretch)GetValue(FontStretchProperty);
            }
            set
            {
                SetValue(FontStretchProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the FontStyle for the grouper.  This will sync the FontStyle property to all control children, if any are found.
        /// </summary>
        [Category("Appearance")]
        public FontStyle FontStyle
        {
            get
            {
                return (FontStyle)GetValue(FontStyleProperty);
            }
            set
            {
                SetValue(FontStyleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the FontWeight for the grouper.  This will sync the FontWeight property to all control children, if any are found.
        /// </summary>
        [Category("Appearance")]
        public FontWeight FontWeight
        {
            get
            {
                return (FontWeight)GetValue(FontWeightProperty);
            }
            set
            {
                SetValue(FontWeightProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the Foreground for the grouper.  This will sync the Foreground property to all control children, if any are found.
        /// </summary>
        [Category("Appearance")]
        public Brush Foreground
        {
            // Forwarding is by name, so besides Control children, any child with a
            // ForegroundProperty field, such as a TextBlock, receives this value. The font
            // properties behave the same way.
            get
            {
                return (Brush)GetValue(ForegroundProperty);
            }
            set
            {
                SetValue(ForegroundProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the HorizontalContentAlignment for the grouper.  This will sync the HorizontalContentAlignment property to all control children, if any are found.
        /// </summary>
        [Category("Layout")]
        public HorizontalAlignment HorizontalContentAlignment
        {
            get
            {
                return (HorizontalAlignment)GetValue(HorizontalContentAlignmentProperty);
            }
            set
            {
                SetValue(HorizontalContentAlignmentProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the IsTabStop for the grouper.  This will sync the IsTabStop property to all control children, if any are found.
        /// </summary>
        [Category("Behavior")]
        public bool IsTabStop
        {
            get
            {
                return (bool)GetValue(IsTabStopProperty);
            }
            set
            {
                SetValue(IsTabStopProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the Padding for the grouper.  This will sync the Padding property to all control children, if any are found.
        /// </summary>
        [Category("Layout")]
        public Thickness Padding
        {
            get
            {
                return (Thickness)GetValue(PaddingProperty);
            }
            set
            {
                SetValue(PaddingProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the TabIndex for the grouper.  This will sync the TabIndex property to all control children, if any are found.
        /// </summary>
        [Category("Behavior")]
        public int TabIndex
        {
            // Forwarding gives every child that exposes TabIndexProperty the same TabIndex.
            get
            {
                return (int)GetValue(TabIndexProperty);
            }
            set
            {
                SetValue(TabIndexProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the VerticalContentAlignment for the grouper.  This will sync the VerticalContentAlignment property to all control children, if any are found.
        /// </summary>
        [Category("Layout")]
        public VerticalAlignment VerticalContentAlignment
        {
            get
            {
                return (VerticalAlignment)GetValue(VerticalContentAlignmentProperty);
            }
            set
            {
                SetValue(VerticalContentAlignmentProperty, value);
            }
        }
        #endregion
    }
}
