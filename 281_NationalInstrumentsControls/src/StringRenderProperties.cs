/*
 * Declares 21 attached dependency properties of type RenderDataCollection, each holding artwork
 * for one state of one part of the string control: a not-a-path button, a text box, a browse
 * button, and active or inactive tabs on the top, bottom, left and right. Every registration has
 * the same metadata: a null default, the AffectsRender option, and
 * CommonRenderProperties.HandleRenderImageChanged as the change callback. Assigning any of these
 * values therefore both marks the element for re-render and passes the change to that shared
 * callback. Each property has a static Get and Set pair named to match its registered name, which
 * is the pattern WPF XAML uses to resolve StringRenderProperties.Name attributes. Every accessor
 * passes the element through DalneLix.GuardParam and DalneLix.NotNull before it touches the
 * dependency property store.
 */
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Static class encapsulating various RenderDataCollection properties for usage on the String control.
    /// </summary>
    public static class StringRenderProperties
    {
        /// <summary> The attached NotAPathButtonBackgroundImage dependency property.</summary>
        public static readonly DependencyProperty NotAPathButtonBackgroundImageProperty = DependencyProperty.RegisterAttached(
            "NotAPathButtonBackgroundImage", typeof(RenderDataCollection), typeof(StringRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary> The attached NotAPathButtonMouseOverBackground dependency property.</summary>
        public static readonly DependencyProperty NotAPathButtonMouseOverBackgroundProperty = DependencyProperty.RegisterAttached(
            "NotAPathButtonMouseOverBackground", typeof(RenderDataCollection), typeof(StringRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary> The attached NotAPathButtonIsPressedBackground dependency property.</summary>
        public static readonly DependencyProperty NotAPathButtonIsPressedBackgroundProperty = DependencyProperty.RegisterAttached(
            "NotAPathButtonIsPressedBackground", typeof(RenderDataCollection), typeof(StringRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary> The attached NotAPathButtonGlyph dependency property.</summary>
        public static readonly DependencyProperty NotAPathButtonGlyphProperty = DependencyProperty.RegisterAttached(
            "NotAPathButtonGlyph", typeof(RenderDataCollection), typeof(StringRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary> The attached NotAPathButtonMouseOverGlyph dependency property.</summary>
        public static readonly DependencyProperty NotAPathButtonMouseOverGlyphProperty = DependencyProperty.RegisterAttached(
            "NotAPathButtonMouseOverGlyph", typeof(RenderDataCollection), typeof(StringRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary> The attached TextBoxBackgroundImage dependency property.</summary>
        public static readonly DependencyProperty TextBoxBackgroundImageProperty = DependencyProperty.RegisterAttached(
            "TextBoxBackgroundImage", typeof(RenderDataCollection), typeof(StringRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary> The attached TextBoxMouseOverBackground dependency property.</summary>
        public static readonly DependencyProperty TextBoxMouseOverBackgroundProperty = DependencyProperty.RegisterAttached(
            "TextBoxMouseOverBackground", typeof(RenderDataCollection), typeof(StringRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary> The attached BrowseButtonBackgroundImage dependency property.</summary>
        public static readonly DependencyProperty BrowseButtonBackgroundImageProperty = DependencyProperty.RegisterAttached(
            "BrowseButtonBackgroundImage", typeof(RenderDataCollection), typeof(StringRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary> The attached BrowseButtonMouseOverBackgroundImage dependency property.</summary>
        public static readonly DependencyProperty BrowseButtonMouseOverBackgroundImageProperty = DependencyProperty.RegisterAttached(
            "BrowseButtonMouseOverBackgroundImage", typeof(RenderDataCollection), typeof(StringRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary> The attached BrowseButtonIsPressedBackground dependency property.</summary>
        public static readonly DependencyProperty BrowseButtonIsPressedBackgroundProperty = DependencyProperty.RegisterAttached(
            "BrowseButtonIsPressedBackground", typeof(RenderDataCollection), typeof(StringRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary> The attached BrowseButtonImage dependency property.</summary>
        public static readonly DependencyProperty BrowseButtonImageProperty = DependencyProperty.RegisterAttached(
            "BrowseButtonImage", typeof(RenderDataCollection), typeof(StringRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary> The attached BrowseButtonMouseOverGlyph dependency property.</summary>
        public static readonly DependencyProperty BrowseButtonMouseOverGlyphProperty = DependencyProperty.RegisterAttached(
            "BrowseButtonMouseOverGlyph", typeof(RenderDataCollection), typeof(StringRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary> The attached BrowseButtonIsPressedGlyph dependency property.</summary>
        public static readonly DependencyProperty BrowseButtonIsPressedGlyphProperty = DependencyProperty.RegisterAttached(
            "BrowseButtonIsPressedGlyph", typeof(RenderDataCollection), typeof(StringRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary> The attached ActiveTopTabBackgroundImage dependency property.</summary>
        public static readonly DependencyProperty ActiveTopTabBackgroundImageProperty = DependencyProperty.RegisterAttached(
            "ActiveTopTabBackgroundImage", typeof(RenderDataCollection), typeof(StringRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary> The attached InactiveTopTabBackgroundImage dependency property.</summary>
        public static readonly DependencyProperty InactiveTopTabBackgroundImageProperty = DependencyProperty.RegisterAttached(
            "InactiveTopTabBackgroundImage", typeof(RenderDataCollection), typeof(StringRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary> The attached ActiveBottomTabBackgroundImage dependency property.</summary>
        public static readonly DependencyProperty ActiveBottomTabBackgroundImageProperty = DependencyProperty.RegisterAttached(
            "ActiveBottomTabBackgroundImage", typeof(RenderDataCollection), typeof(StringRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary> The attached InactiveBottomTabBackgroundImage dependency property.</summary>
        public static readonly DependencyProperty InactiveBottomTabBackgroundImageProperty = DependencyProperty.RegisterAttached(
            "InactiveBottomTabBackgroundImage", typeof(RenderDataCollection), typeof(StringRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary> The attached ActiveLeftTabBackgroundImage dependency property.</summary>
        public static readonly DependencyProperty ActiveLeftTabBackgroundImageProperty = DependencyProperty.RegisterAttached(
            "ActiveLeftTabBackgroundImage", typeof(RenderDataCollection), typeof(StringRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary> The attached InactiveLeftTabBackgroundImage dependency property.</summary>
        public static readonly DependencyProperty InactiveLeftTabBackgroundImageProperty = DependencyProperty.RegisterAttached(
            "InactiveLeftTabBackgroundImage", typeof(RenderDataCollection), typeof(StringRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary> The attached ActiveRightTabBackgroundImage dependency property.</summary>
        public static readonly DependencyProperty ActiveRightTabBackgroundImageProperty = DependencyProperty.RegisterAttached(
            "ActiveRightTabBackgroundImage", typeof(RenderDataCollection), typeof(StringRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary> The attached InactiveRightTabBackgroundImage dependency property.</summary>
        public static readonly DependencyProperty InactiveRightTabBackgroundImageProperty = DependencyProperty.RegisterAttached(
            "InactiveRightTabBackgroundImage", typeof(RenderDataCollection), typeof(StringRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the NotAPathButtonBackgroundImage Property.
        /// </summary>
        public static RenderDataCollection GetNotAPathButtonBackgroundImage(DependencyObject element)
        {
            // The element goes through DalneLix.GuardParam and then DalneLix.NotNull before
            // GetValue runs, so whatever those calls enforce applies before the store is read.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // An element with no value set returns the registered default of null, and casting
            // null to RenderDataCollection gives null rather than throwing, so callers must handle
            // a missing image.
            return (RenderDataCollection)element.GetValue(StringRenderProperties.NotAPathButtonBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the NotAPathButtonBackgroundImage Property.
        /// </summary>
        public static void SetNotAPathButtonBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // The guard runs before SetValue, so the write only happens once both DalneLix calls
            // return normally.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // This stores a local value, so it outranks style setters. A null stored here is still
            // a local value, which is not the same as calling ClearValue on the property.
            element.SetValue(StringRenderProperties.NotAPathButtonBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the NotAPathButtonMouseOverBackground Property.
        /// </summary>
        public static RenderDataCollection GetNotAPathButtonMouseOverBackground(DependencyObject element)
        {
            // The same guard sequence precedes every accessor in this class, so getters and
            // setters apply identical checks to element.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // Because the property is registered with type RenderDataCollection, SetValue rejects
            // values of other types, so this cast only ever sees a RenderDataCollection or null.
            return (RenderDataCollection)element.GetValue(StringRenderProperties.NotAPathButtonMouseOverBackgroundProperty);
        }

        /// <summary>
        /// Sets the NotAPathButtonMouseOverBackground Property.
        /// </summary>
        public static void SetNotAPathButtonMouseOverBackground(DependencyObject element, RenderDataCollection value)
        {
            // The guard runs first, so a call that fails it leaves the mouse-over background
            // unchanged.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // WPF compares the new value with the old one and skips the change callback when they
            // are equal. For example, setting collection A twice raises HandleRenderImageChanged
            // only for the first call.
            element.SetValue(StringRenderProperties.NotAPathButtonMouseOverBackgroundProperty, value);
        }

        /// <summary>
        /// Gets the NotAPathButtonIsPressedBackground Property.
        /// </summary>
        public static RenderDataCollection GetNotAPathButtonIsPressedBackground(DependencyObject element)
        {
            // The element passes through both DalneLix calls before its pressed-state background
            // is looked up.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // The metadata has no Inherits flag, so a value set on a parent element is not
            // returned here for its children; each element reads only its own value or the null
            // default.
            return (RenderDataCollection)element.GetValue(StringRenderProperties.NotAPathButtonIsPressedBackgroundProperty);
        }

        /// <summary>
        /// Sets the NotAPathButtonIsPressedBackground Property.
        /// </summary>
        public static void SetNotAPathButtonIsPressedBackground(DependencyObject element, RenderDataCollection value)
        {
            // The guard is evaluated before any change to the pressed-state background reaches the
            // property system.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // A changed value invalidates rendering when element is a UIElement, because of the
            // AffectsRender option, and it also calls the shared HandleRenderImageChanged
            // callback.
            element.SetValue(StringRenderProperties.NotAPathButtonIsPressedBackgroundProperty, value);
        }

        /// <summary>
        /// Gets the NotAPathButtonGlyph Property.
        /// </summary>
        public static RenderDataCollection GetNotAPathButtonGlyph(DependencyObject element)
        {
            // The same two-step DalneLix guard protects the glyph getter.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // GetValue on a DependencyObject checks the calling thread, so this must run on the
            // thread that owns element unless the object is frozen.
            return (RenderDataCollection)element.GetValue(StringRenderProperties.NotAPathButtonGlyphProperty);
        }

        /// <summary>
        /// Sets the NotAPathButtonGlyph Property.
        /// </summary>
        public static void SetNotAPathButtonGlyph(DependencyObject element, RenderDataCollection value)
        {
            // The guard is checked before the glyph is written.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // Passing null here does not restore a style-provided glyph, because a local null
            // still takes precedence over style setters. Only ClearValue removes the local entry.
            element.SetValue(StringRenderProperties.NotAPathButtonGlyphProperty, value);
        }

        /// <summary>
        /// Gets the NotAPathButtonMouseOverGlyph Property.
        /// </summary>
        public static RenderDataCollection GetNotAPathButtonMouseOverGlyph(DependencyObject element)
        {
            // The element is guarded before the mouse-over glyph is read.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // If nothing has set this property on element, the result is the null default from the
            // registration metadata.
            return (RenderDataCollection)element.GetValue(StringRenderProperties.NotAPathButtonMouseOverGlyphProperty);
        }

        /// <summary>
        /// Sets the NotAPathButtonMouseOverGlyph Property.
        /// </summary>
        public static void SetNotAPathButtonMouseOverGlyph(DependencyObject element, RenderDataCollection value)
        {
            // The guard precedes the write, as in every setter here.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // This write goes through the same AffectsRender and HandleRenderImageChanged path as
            // every other property in this class, so the glyph needs no separate refresh step.
            element.SetValue(StringRenderProperties.NotAPathButtonMouseOverGlyphProperty, value);
        }

        /// <summary>
        /// Gets the TextBoxBackgroundImage Property.
        /// </summary>
        public static RenderDataCollection GetTextBoxBackgroundImage(DependencyObject element)
        {
            // The element passes both DalneLix calls before the text box background is read.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // The result is the element's effective value, so a style or template value is
            // returned when no local value has been set.
            return (RenderDataCollection)element.GetValue(StringRenderProperties.TextBoxBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the TextBoxBackgroundImage Property.
        /// </summary>
        public static void SetTextBoxBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // The guard runs before the text box background is stored.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // Setting a different collection on an element that already has one replaces it and
            // raises the change callback once. Setting the identical collection again does
            // nothing.
            element.SetValue(StringRenderProperties.TextBoxBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the TextBoxMouseOverBackground Property.
        /// </summary>
        public static RenderDataCollection GetTextBoxMouseOverBackground(DependencyObject element)
        {
            // The same guard sequence applies before the text box mouse-over background is read.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // The returned collection may be null, which is the registered default, so any caller
            // that draws from it has to check for that first.
            return (RenderDataCollection)element.GetValue(StringRenderProperties.TextBoxMouseOverBackgroundProperty);
        }

        /// <summary>
        /// Sets the TextBoxMouseOverBackground Property.
        /// </summary>
        public static void SetTextBoxMouseOverBackground(DependencyObject element, RenderDataCollection value)
        {
            // The guard is evaluated before the write.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // Like the other setters, this must run on the owning thread of element, since
            // DependencyObject.SetValue checks access.
            element.SetValue(StringRenderProperties.TextBoxMouseOverBackgroundProperty, value);
        }

        /// <summary>
        /// Gets the BrowseButtonBackgroundImage Property.
        /// </summary>
        public static RenderDataCollection GetBrowseButtonBackgroundImage(DependencyObject element)
        {
            // The element is guarded before the browse button background is read.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // The property key passed to GetValue is the one this accessor pairs with, so renaming
            // a property means keeping the registered string, this key and the Get/Set suffix in
            // step for XAML to resolve it.
            return (RenderDataCollection)element.GetValue(StringRenderProperties.BrowseButtonBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the BrowseButtonBackgroundImage Property
        /// </summary>
        public static void SetBrowseButtonBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // The guard runs first, as in every other accessor in this class.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // A new browse button background invalidates rendering through AffectsRender and goes
            // to HandleRenderImageChanged.
            element.SetValue(StringRenderProperties.BrowseButtonBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the BrowseButtonMouseOverBackgroundImage Property.
        /// </summary>
        public static RenderDataCollection GetBrowseButtonMouseOverBackgroundImage(DependencyObject element)
        {
            // Both DalneLix calls run before the browse button mouse-over image is looked up.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // Only a RenderDataCollection or null can come back, because the registered type
            // restricts what SetValue accepts.
            return (RenderDataCollection)element.GetValue(StringRenderProperties.BrowseButtonMouseOverBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the BrowseButtonMouseOverBackgroundImage Property
        /// </summary>
        public static void SetBrowseButtonMouseOverBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // The guard runs before the mouse-over image is stored.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // Storing null keeps a local entry that hides any style value, unlike clearing the
            // property.
            element.SetValue(StringRenderProperties.BrowseButtonMouseOverBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the BrowseButtonIsPressedBackground Property.
        /// </summary>
        public static RenderDataCollection GetBrowseButtonIsPressedBackground(DependencyObject element)
        {
            // The element is guarded before the pressed background of the browse button is read.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // An unset property returns null, the default from its metadata, rather than a value
            // taken from another property of this class.
            return (RenderDataCollection)element.GetValue(StringRenderProperties.BrowseButtonIsPressedBackgroundProperty);
        }

        /// <summary>
        /// Sets the BrowseButtonIsPressedBackground Property
        /// </summary>
        public static void SetBrowseButtonIsPressedBackground(DependencyObject element, RenderDataCollection value)
        {
            // The guard runs before the pressed background is written.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // The change callback fires only if the value actually differs from the current
            // effective value.
            element.SetValue(StringRenderProperties.BrowseButtonIsPressedBackgroundProperty, value);
        }

        /// <summary>
        /// Gets the BrowseButtonImage Property.
        /// </summary>
        public static RenderDataCollection GetBrowseButtonImage(DependencyObject element)
        {
            // Both guard calls run before the browse button image is fetched.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // The value is read from element itself, since no Inherits flag was given, so
            // ancestors do not supply it.
            return (RenderDataCollection)element.GetValue(StringRenderProperties.BrowseButtonImageProperty);
        }

        /// <summary>
        /// Sets the BrowseButtonImage Property
        /// </summary>
        public static void SetBrowseButtonImage(DependencyObject element, RenderDataCollection value)
        {
            // The guard is checked before the image is stored.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // Setting the image invalidates the element's rendering and calls the shared callback,
            // the same as every property in this class.
            element.SetValue(StringRenderProperties.BrowseButtonImageProperty, value);
        }

        /// <summary>
        /// Gets the BrowseButtonMouseOverGlyph Property.
        /// </summary>
        public static RenderDataCollection GetBrowseButtonMouseOverGlyph(DependencyObject element)
        {
            // The same DalneLix guard pair runs before the browse button mouse-over glyph is read.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // The getter returns null until something sets this property or a style supplies it.
            return (RenderDataCollection)element.GetValue(StringRenderProperties.BrowseButtonMouseOverGlyphProperty);
        }

        /// <summary>
        /// Sets the BrowseButtonMouseOverGlyph Property
        /// </summary>
        public static void SetBrowseButtonMouseOverGlyph(DependencyObject element, RenderDataCollection value)
        {
            // The guard precedes the mouse-over glyph write.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // Writing the glyph from a thread other than the one that owns element fails the
            // DependencyObject access check.
            element.SetValue(StringRenderProperties.BrowseButtonMouseOverGlyphProperty, value);
        }

        /// <summary>
        /// Gets the BrowseButtonIsPressedGlyph Property.
        /// </summary>
        public static RenderDataCollection GetBrowseButtonIsPressedGlyph(DependencyObject element)
        {
            // The element is guarded before the pressed-state glyph is read.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // The cast cannot fail on a value stored through SetValue, because type validation
            // happens at write time.
            return (RenderDataCollection)element.GetValue(StringRenderProperties.BrowseButtonIsPressedGlyphProperty);
        }

        /// <summary>
        /// Sets the BrowseButtonIsPressedGlyph Property
        /// </summary>
        public static void SetBrowseButtonIsPressedGlyph(DependencyObject element, RenderDataCollection value)
        {
            // The guard runs before the pressed glyph is stored.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // A repeated set with the same collection is ignored by the property system, so the
            // callback is not raised twice.
            element.SetValue(StringRenderProperties.BrowseButtonIsPressedGlyphProperty, value);
        }

        /// <summary>
        /// Gets the ActiveTopTabBackgroundImage Property.
        /// </summary>
        public static RenderDataCollection GetActiveTopTabBackgroundImage(DependencyObject element)
        {
            // Both DalneLix calls run before the active top tab background is read.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // This is one of eight tab properties that share identical metadata, so they differ
            // only in their key.
            return (RenderDataCollection)element.GetValue(StringRenderProperties.ActiveTopTabBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the ActiveTopTabBackgroundImage Property
        /// </summary>
        public static void SetActiveTopTabBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // The guard runs before the active top tab background is written.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // The new value triggers render invalidation and HandleRenderImageChanged when it
            // differs from the old one.
            element.SetValue(StringRenderProperties.ActiveTopTabBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the InactiveTopTabBackgroundImage Property.
        /// </summary>
        public static RenderDataCollection GetInactiveTopTabBackgroundImage(DependencyObject element)
        {
            // The element is guarded before the inactive top tab background is read.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // With no local, style or template value, the null default is returned.
            return (RenderDataCollection)element.GetValue(StringRenderProperties.InactiveTopTabBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the InactiveTopTabBackgroundImage Property
        /// </summary>
        public static void SetInactiveTopTabBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // The guard runs before the inactive top tab background is stored.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // A local null set here overrides any style-provided image for the inactive top tab.
            element.SetValue(StringRenderProperties.InactiveTopTabBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the ActiveBottomTabBackgroundImage Property.
        /// </summary>
        public static RenderDataCollection GetActiveBottomTabBackgroundImage(DependencyObject element)
        {
            // The same guard pair runs before the active bottom tab background is read.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // The getter reads only element's own value; a value set on a container is not
            // inherited.
            return (RenderDataCollection)element.GetValue(StringRenderProperties.ActiveBottomTabBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the ActiveBottomTabBackgroundImage Property
        /// </summary>
        public static void SetActiveBottomTabBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // The guard is evaluated before the write.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // Changing the active bottom tab background invalidates rendering and calls the shared
            // change callback.
            element.SetValue(StringRenderProperties.ActiveBottomTabBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the InactiveBottomTabBackgroundImage Property.
        /// </summary>
        public static RenderDataCollection GetInactiveBottomTabBackgroundImage(DependencyObject element)
        {
            // Both DalneLix calls run before the inactive bottom tab background is read.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // The result is null when unset, so a caller cannot tell an unset property from an
            // explicit local null through this getter.
            return (RenderDataCollection)element.GetValue(StringRenderProperties.InactiveBottomTabBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the InactiveBottomTabBackgroundImage Property
        /// </summary>
        public static void SetInactiveBottomTabBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // The guard runs before the inactive bottom tab background is written.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // Setting a value of a type other than RenderDataCollection is impossible here because
            // the parameter is typed, and SetValue would also reject it.
            element.SetValue(StringRenderProperties.InactiveBottomTabBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the ActiveLeftTabBackgroundImage Property.
        /// </summary>
        public static RenderDataCollection GetActiveLeftTabBackgroundImage(DependencyObject element)
        {
            // The element is guarded before the active left tab background is read.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // The value comes from element's effective value, following the WPF precedence rules
            // for local, style and default values.
            return (RenderDataCollection)element.GetValue(StringRenderProperties.ActiveLeftTabBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the ActiveLeftTabBackgroundImage Property
        /// </summary>
        public static void SetActiveLeftTabBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // The guard runs before the active left tab background is stored.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // The stored value goes through AffectsRender invalidation and the
            // HandleRenderImageChanged callback.
            element.SetValue(StringRenderProperties.ActiveLeftTabBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the InactiveLeftTabBackgroundImage Property.
        /// </summary>
        public static RenderDataCollection GetInactiveLeftTabBackgroundImage(DependencyObject element)
        {
            // Both DalneLix calls run before the inactive left tab background is read.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // An unset inactive left tab background reads as null.
            return (RenderDataCollection)element.GetValue(StringRenderProperties.InactiveLeftTabBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the InactiveLeftTabBackgroundImage Property
        /// </summary>
        public static void SetInactiveLeftTabBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // The guard precedes the write of the inactive left tab background.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // Writing the same collection that is already set raises no change notification.
            element.SetValue(StringRenderProperties.InactiveLeftTabBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the ActiveRightTabBackgroundImage Property.
        /// </summary>
        public static RenderDataCollection GetActiveRightTabBackgroundImage(DependencyObject element)
        {
            // The same guard pair protects the active right tab background getter.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // This read must happen on element's owning thread, because DependencyObject.GetValue
            // checks access.
            return (RenderDataCollection)element.GetValue(StringRenderProperties.ActiveRightTabBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the ActiveRightTabBackgroundImage Property
        /// </summary>
        public static void SetActiveRightTabBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // The guard runs before the active right tab background is written.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // The write invalidates rendering and calls the shared callback, like the other seven
            // tab setters.
            element.SetValue(StringRenderProperties.ActiveRightTabBackgroundImageProperty, value);
        }

        /// <summary>
        /// Gets the InactiveRightTabBackgroundImage Property.
        /// </summary>
        public static RenderDataCollection GetInactiveRightTabBackgroundImage(DependencyObject element)
        {
            // Both DalneLix calls run before the inactive right tab background is read.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // The getter returns null until a value or a style setter supplies one.
            return (RenderDataCollection)element.GetValue(StringRenderProperties.InactiveRightTabBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the InactiveRightTabBackgroundImage Property
        /// </summary>
        public static void SetInactiveRightTabBackgroundImage(DependencyObject element, RenderDataCollection value)
        {
            // The guard is checked before the final setter writes anything.
            DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
            // Storing null here keeps a local entry, whereas ClearValue would let a style value
            // for the inactive right tab show through again.
            element.SetValue(StringRenderProperties.InactiveRightTabBackgroundImageProperty, value);
        }
    }
}
