using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Attached properties for themed reactive render properties for boolean switch controls.
    /// </summary>
    public static class BooleanRenderProperties
    {
        #region TrueImage

        /// <summary>
        /// Image to show when the Boolean value is true.
        /// </summary>
        public static readonly DependencyProperty TrueImageProperty =
            DependencyProperty.RegisterAttached("TrueImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="TrueImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetTrueImage(DependencyObject obj)
        {
            // The registered default is null and the property is not inherited, so this returns
            // null until a value is set on obj itself or applied by a style. Renderers must cope
            // with a missing true image.
            return (RenderDataCollection)obj.GetValue(TrueImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="TrueImageProperty"/>.
        /// </summary>
        public static void SetTrueImage(DependencyObject obj, RenderDataCollection value)
        {
            // A local value, even null, outranks any style or theme value for this slot. To fall
            // back to the theme, call ClearValue with TrueImageProperty rather than setting null.
            obj.SetValue(TrueImageProperty, value);
        }
        #endregion

        #region FalseImage

        /// <summary>
        /// Image to show when the Boolean value is false.
        /// </summary>
        public static readonly DependencyProperty FalseImageProperty =
            DependencyProperty.RegisterAttached("FalseImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="FalseImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetFalseImage(DependencyObject obj)
        {
            // The cast cannot fail on a stored value, because WPF rejects any value that is not a
            // RenderDataCollection when it is set. A null obj throws NullReferenceException.
            return (RenderDataCollection)obj.GetValue(FalseImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="FalseImageProperty"/>.
        /// </summary>
        public static void SetFalseImage(DependencyObject obj, RenderDataCollection value)
        {
            // WPF calls HandleRenderImageChanged only when the new value is not equal to the old
            // one. Setting the instance already held does not trigger it.
            obj.SetValue(FalseImageProperty, value);
        }
        #endregion

        #region ContentBackgroundImage

        /// <summary>
        /// Content background image.
        /// </summary>
        public static readonly DependencyProperty ContentBackgroundImageProperty =
            DependencyProperty.RegisterAttached("ContentBackgroundImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="ContentBackgroundImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetContentBackgroundImage(DependencyObject obj)
        {
            // This returns null when no content background has been supplied, since the registered
            // default is null.
            return (RenderDataCollection)obj.GetValue(ContentBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="ContentBackgroundImageProperty"/>.
        /// </summary>
        public static void SetContentBackgroundImage(DependencyObject obj, RenderDataCollection value)
        {
            // AffectsRender requests a new render only when obj is a framework element. The change
            // handler runs for any dependency object.
            obj.SetValue(ContentBackgroundImageProperty, value);
        }
        #endregion

        #region TrackBackgroundImage

        /// <summary>
        /// Track background image.
        /// </summary>
        public static readonly DependencyProperty TrackBackgroundImageProperty =
            DependencyProperty.RegisterAttached("TrackBackgroundImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="TrackBackgroundImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetTrackBackgroundImage(DependencyObject obj)
        {
            // The property is not inherited, so a track background set on a parent element is not
            // returned for its children.
            return (RenderDataCollection)obj.GetValue(TrackBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="TrackBackgroundImageProperty"/>.
        /// </summary>
        public static void SetTrackBackgroundImage(DependencyObject obj, RenderDataCollection value)
        {
            // Setting null stores a local null that hides any theme value. ClearValue is the way
            // to restore the theme's track background.
            obj.SetValue(TrackBackgroundImageProperty, value);
        }
        #endregion

        #region ThumbBackgroundImage

        /// <summary>
        /// Thumb background image.
        /// </summary>
        public static readonly DependencyProperty ThumbBackgroundImageProperty =
            DependencyProperty.RegisterAttached("ThumbBackgroundImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="ThumbBackgroundImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetThumbBackgroundImage(DependencyObject obj)
        {
            // This returns null until a theme or caller supplies a thumb background. Callers must
            // not assume every state has an image.
            return (RenderDataCollection)obj.GetValue(ThumbBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="ThumbBackgroundImageProperty"/>.
        /// </summary>
        public static void SetThumbBackgroundImage(DependencyObject obj, RenderDataCollection value)
        {
            // Reassigning the same collection instance does not call HandleRenderImageChanged,
            // because WPF sees no change.
            obj.SetValue(ThumbBackgroundImageProperty, value);
        }
        #endregion

        #region IndeterminateImage

        /// <summary>
        /// Indeterminate image.
        /// </summary>
        public static readonly DependencyProperty IndeterminateImageProperty =
            DependencyProperty.RegisterAttached("IndeterminateImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="IndeterminateImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetIndeterminateImage(DependencyObject obj)
        {
            // The indeterminate image is null by default. When it is null, there is no image for
            // the mixed state from this slot.
            return (RenderDataCollection)obj.GetValue(IndeterminateImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="IndeterminateImageProperty"/>.
        /// </summary>
        public static void SetIndeterminateImage(DependencyObject obj, RenderDataCollection value)
        {
            // The value must be a RenderDataCollection or null. Any other type is rejected by WPF
            // before the change handler runs.
            obj.SetValue(IndeterminateImageProperty, value);
        }
        #endregion

        #region TrueMouseOverImage

        /// <summary>
        /// True mouse-over image.
        /// </summary>
        public static readonly DependencyProperty TrueMouseOverImageProperty =
            DependencyProperty.RegisterAttached("TrueMouseOverImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="TrueMouseOverImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetTrueMouseOverImage(DependencyObject obj)
        {
            // This returns null unless a mouse-over image for the true state has been set on obj
            // or applied by a style.
            return (RenderDataCollection)obj.GetValue(TrueMouseOverImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="TrueMouseOverImageProperty"/>.
        /// </summary>
        public static void SetTrueMouseOverImage(DependencyObject obj, RenderDataCollection value)
        {
            // A local value set here takes precedence over style setters. Clearing it with
            // ClearValue lets the theme's value apply again.
            obj.SetValue(TrueMouseOverImageProperty, value);
        }
        #endregion

        #region FalseMouseOverImage

        /// <summary>
        /// False mouse-over image.
        /// </summary>
        public static readonly DependencyProperty FalseMouseOverImageProperty =
            DependencyProperty.RegisterAttached("FalseMouseOverImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="FalseMouseOverImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetFalseMouseOverImage(DependencyObject obj)
        {
            // The default is null, so this reads null for the false hover state until something
            // fills the slot.
            return (RenderDataCollection)obj.GetValue(FalseMouseOverImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="FalseMouseOverImageProperty"/>.
        /// </summary>
        public static void SetFalseMouseOverImage(DependencyObject obj, RenderDataCollection value)
        {
            // A change raises HandleRenderImageChanged and, on a framework element, a new render
            // pass. An equal value raises neither.
            obj.SetValue(FalseMouseOverImageProperty, value);
        }
        #endregion

        #region TrueContentPlaceholderImage

        /// <summary>
        /// True content placeholder image.
        /// </summary>
        public static readonly DependencyProperty TrueContentPlaceholderProperty =
            DependencyProperty.RegisterAttached("TrueContentPlaceholder", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="TrueContentPlaceholderProperty"/>.
        /// </summary>
        public static RenderDataCollection GetTrueContentPlaceholder(DependencyObject obj)
        {
            // The registered name is TrueContentPlaceholder, without the Image suffix that the
            // region and the directional placeholder slots use. XAML finds this attached property
            // through GetTrueContentPlaceholder, so the registration and both accessors must be
            // renamed together.
            return (RenderDataCollection)obj.GetValue(TrueContentPlaceholderProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="TrueContentPlaceholderProperty"/>.
        /// </summary>
        public static void SetTrueContentPlaceholder(DependencyObject obj, RenderDataCollection value)
        {
            // The accessor name must match the registered name TrueContentPlaceholder exactly, or
            // XAML attribute syntax cannot set this slot.
            obj.SetValue(TrueContentPlaceholderProperty, value);
        }
        #endregion

        #region FalseContentPlaceholderImage

        /// <summary>
        /// False content placeholder image.
        /// </summary>
        public static readonly DependencyProperty FalseContentPlaceholderProperty =
            DependencyProperty.RegisterAttached("FalseContentPlaceholder", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="FalseContentPlaceholderProperty"/>.
        /// </summary>
        public static RenderDataCollection GetFalseContentPlaceholder(DependencyObject obj)
        {
            // Registered as FalseContentPlaceholder, with no Image suffix. Themes that refer to it
            // by name must use that form, and the accessors must keep the same name.
            return (RenderDataCollection)obj.GetValue(FalseContentPlaceholderProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="FalseContentPlaceholderProperty"/>.
        /// </summary>
        public static void SetFalseContentPlaceholder(DependencyObject obj, RenderDataCollection value)
        {
            // Renaming this setter without changing the registered name FalseContentPlaceholder
            // breaks XAML lookup of the attached property.
            obj.SetValue(FalseContentPlaceholderProperty, value);
        }
        #endregion

        #region TrueThumbImage

        /// <summary>
        /// True thumb image.
        /// </summary>
        public static readonly DependencyProperty TrueThumbImageProperty =
            DependencyProperty.RegisterAttached("TrueThumbImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="TrueThumbImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetTrueThumbImage(DependencyObject obj)
        {
            // The registered default is null and the property is not inherited, so only a value on
            // obj itself or from its style is returned.
            return (RenderDataCollection)obj.GetValue(TrueThumbImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="TrueThumbImageProperty"/>.
        /// </summary>
        public static void SetTrueThumbImage(DependencyObject obj, RenderDataCollection value)
        {
            // Setting null does not restore the theme's true thumb image. It stores a local null
            // that outranks it.
            obj.SetValue(TrueThumbImageProperty, value);
        }
        #endregion

        #region HorizontalTrueThumbImage

        /// <summary>
        /// Horizontal true thumb image.
        /// </summary>
        public static readonly DependencyProperty HorizontalTrueThumbImageProperty =
            DependencyProperty.RegisterAttached("HorizontalTrueThumbImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="HorizontalTrueThumbImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetHorizontalTrueThumbImage(DependencyObject obj)
        {
            // The accessor name must equal the registered name HorizontalTrueThumbImage, or XAML
            // cannot resolve the attached property.
            return (RenderDataCollection)obj.GetValue(HorizontalTrueThumbImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="HorizontalTrueThumbImageProperty"/>.
        /// </summary>
        public static void SetHorizontalTrueThumbImage(DependencyObject obj, RenderDataCollection value)
        {
            // Only a value not equal to the current one reaches HandleRenderImageChanged.
            obj.SetValue(HorizontalTrueThumbImageProperty, value);
        }
        #endregion

        #region HorizontalFalseThumbImage

        /// <summary>
        /// Horizontal false thumb image.
        /// </summary>
        public static readonly DependencyProperty HorizontalFalseThumbImageProperty =
            DependencyProperty.RegisterAttached("HorizontalFalseThumbImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="HorizontalFalseThumbImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetHorizontalFalseThumbImage(DependencyObject obj)
        {
            // This returns null when the theme leaves the horizontal false thumb slot empty.
            return (RenderDataCollection)obj.GetValue(HorizontalFalseThumbImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="HorizontalFalseThumbImageProperty"/>.
        /// </summary>
        public static void SetHorizontalFalseThumbImage(DependencyObject obj, RenderDataCollection value)
        {
            // This writes a local value, which outranks any value a style or theme supplies for
            // this slot.
            obj.SetValue(HorizontalFalseThumbImageProperty, value);
        }
        #endregion

        #region HorizontalTrueTrackImage

        /// <summary>
        /// Horizontal true track image.
        /// </summary>
        public static readonly DependencyProperty HorizontalTrueTrackImageProperty =
            DependencyProperty.RegisterAttached("HorizontalTrueTrackImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="HorizontalTrueTrackImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetHorizontalTrueTrackImage(DependencyObject obj)
        {
            // The cast is safe for any stored value, because SetValue rejects values that are not
            // a RenderDataCollection. The result is null by default.
            return (RenderDataCollection)obj.GetValue(HorizontalTrueTrackImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="HorizontalTrueTrackImageProperty"/>.
        /// </summary>
        public static void SetHorizontalTrueTrackImage(DependencyObject obj, RenderDataCollection value)
        {
            // The render invalidation from AffectsRender happens only when obj is a framework
            // element.
            obj.SetValue(HorizontalTrueTrackImageProperty, value);
        }
        #endregion

        #region HorizontalFalseTrackImage

        /// <summary>
        /// Horizontal false track image.
        /// </summary>
        public static readonly DependencyProperty HorizontalFalseTrackImageProperty =
            DependencyProperty.RegisterAttached("HorizontalFalseTrackImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="HorizontalFalseTrackImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetHorizontalFalseTrackImage(DependencyObject obj)
        {
            // The property is not inherited, so a value on an ancestor is not seen here. The
            // default is null.
            return (RenderDataCollection)obj.GetValue(HorizontalFalseTrackImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="HorizontalFalseTrackImageProperty"/>.
        /// </summary>
        public static void SetHorizontalFalseTrackImage(DependencyObject obj, RenderDataCollection value)
        {
            // Call ClearValue with HorizontalFalseTrackImageProperty to drop a local value.
            // Setting null keeps a local null in place.
            obj.SetValue(HorizontalFalseTrackImageProperty, value);
        }
        #endregion

        #region HorizontalTrueContentPlaceholderImage

        /// <summary>
        /// Horizontal true content placeholder image.
        /// </summary>
        public static readonly DependencyProperty HorizontalTrueContentPlaceholderImageProperty =
            DependencyProperty.RegisterAttached("HorizontalTrueContentPlaceholderImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="HorizontalTrueContentPlaceholderImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetHorizontalTrueContentPlaceholderImage(DependencyObject obj)
        {
            // The registered name keeps the Image suffix, HorizontalTrueContentPlaceholderImage,
            // unlike TrueContentPlaceholder. The accessor names must follow the registered name.
            return (RenderDataCollection)obj.GetValue(HorizontalTrueContentPlaceholderImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="HorizontalTrueContentPlaceholderImageProperty"/>.
        /// </summary>
        public static void SetHorizontalTrueContentPlaceholderImage(DependencyObject obj, RenderDataCollection value)
        {
            // Renaming this setter without changing the registration breaks XAML lookup of
            // HorizontalTrueContentPlaceholderImage.
            obj.SetValue(HorizontalTrueContentPlaceholderImageProperty, value);
        }
        #endregion

        #region HorizontalFalseContentPlaceholderImage

        /// <summary>
        /// Horizontal false content placeholder image.
        /// </summary>
        public static readonly DependencyProperty HorizontalFalseContentPlaceholderImageProperty =
            DependencyProperty.RegisterAttached("HorizontalFalseContentPlaceholderImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="HorizontalFalseContentPlaceholderImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetHorizontalFalseContentPlaceholderImage(DependencyObject obj)
        {
            // This returns null until a horizontal false placeholder is supplied.
            return (RenderDataCollection)obj.GetValue(HorizontalFalseContentPlaceholderImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="HorizontalFalseContentPlaceholderImageProperty"/>.
        /// </summary>
        public static void SetHorizontalFalseContentPlaceholderImage(DependencyObject obj, RenderDataCollection value)
        {
            // An equal value does not invoke HandleRenderImageChanged.
            obj.SetValue(HorizontalFalseContentPlaceholderImageProperty, value);
        }
        #endregion

        #region VerticalTrueTrackImage

        /// <summary>
        /// Vertical true track image.
        /// </summary>
        public static readonly DependencyProperty VerticalTrueTrackImageProperty =
            DependencyProperty.RegisterAttached("VerticalTrueTrackImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="VerticalTrueTrackImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetVerticalTrueTrackImage(DependencyObject obj)
        {
            // This returns null by default. A vertical track image must be set on obj itself or
            // come from its style.
            return (RenderDataCollection)obj.GetValue(VerticalTrueTrackImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="VerticalTrueTrackImageProperty"/>.
        /// </summary>
        public static void SetVerticalTrueTrackImage(DependencyObject obj, RenderDataCollection value)
        {
            // A local value, null included, hides the theme's vertical true track image.
            obj.SetValue(VerticalTrueTrackImageProperty, value);
        }
        #endregion

        #region VerticalFalseTrackImage

        /// <summary>
        /// Vertical false track image.
        /// </summary>
        public static readonly DependencyProperty VerticalFalseTrackImageProperty =
            DependencyProperty.RegisterAttached("VerticalFalseTrackImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="VerticalFalseTrackImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetVerticalFalseTrackImage(DependencyObject obj)
        {
            // The value comes from obj alone, because the metadata does not mark the property as
            // inherited.
            return (RenderDataCollection)obj.GetValue(VerticalFalseTrackImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="VerticalFalseTrackImageProperty"/>.
        /// </summary>
        public static void SetVerticalFalseTrackImage(DependencyObject obj, RenderDataCollection value)
        {
            // AffectsRender invalidates rendering only for framework elements, while
            // HandleRenderImageChanged runs for any dependency object.
            obj.SetValue(VerticalFalseTrackImageProperty, value);
        }
        #endregion

        #region VerticalTrueThumbImage

        /// <summary>
        /// Vertical true thumb image.
        /// </summary>
        public static readonly DependencyProperty VerticalTrueThumbImageProperty =
            DependencyProperty.RegisterAttached("VerticalTrueThumbImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="VerticalTrueThumbImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetVerticalTrueThumbImage(DependencyObject obj)
        {
            // This returns null unless the vertical true thumb slot has been filled.
            return (RenderDataCollection)obj.GetValue(VerticalTrueThumbImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="VerticalTrueThumbImageProperty"/>.
        /// </summary>
        public static void SetVerticalTrueThumbImage(DependencyObject obj, RenderDataCollection value)
        {
            // Setting the same instance twice triggers no change handling the second time.
            obj.SetValue(VerticalTrueThumbImageProperty, value);
        }
        #endregion

        #region VerticalFalseThumbImage

        /// <summary>
        /// Vertical false thumb image.
        /// </summary>
        public static readonly DependencyProperty VerticalFalseThumbImageProperty =
            DependencyProperty.RegisterAttached("VerticalFalseThumbImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="VerticalFalseThumbImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetVerticalFalseThumbImage(DependencyObject obj)
        {
            // The cast cannot fail on a value that SetValue accepted. Null is the registered
            // default.
            return (RenderDataCollection)obj.GetValue(VerticalFalseThumbImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="VerticalFalseThumbImageProperty"/>.
        /// </summary>
        public static void SetVerticalFalseThumbImage(DependencyObject obj, RenderDataCollection value)
        {
            // To undo a local value and return to the theme, use ClearValue instead of passing
            // null.
            obj.SetValue(VerticalFalseThumbImageProperty, value);
        }
        #endregion

        #region VerticalTrueContentPlaceholderImage

        /// <summary>
        /// Vertical true content placeholder image.
        /// </summary>
        public static readonly DependencyProperty VerticalTrueContentPlaceholderImageProperty =
            DependencyProperty.RegisterAttached("VerticalTrueContentPlaceholderImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="VerticalTrueContentPlaceholderImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetVerticalTrueContentPlaceholderImage(DependencyObject obj)
        {
            // The registered name VerticalTrueContentPlaceholderImage must stay identical to the
            // accessor suffix for XAML to find it.
            return (RenderDataCollection)obj.GetValue(VerticalTrueContentPlaceholderImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="VerticalTrueContentPlaceholderImageProperty"/>.
        /// </summary>
        public static void SetVerticalTrueContentPlaceholderImage(DependencyObject obj, RenderDataCollection value)
        {
            // This writes a local value at the highest precedence after animations and coercion,
            // so it overrides a theme setter.
            obj.SetValue(VerticalTrueContentPlaceholderImageProperty, value);
        }
        #endregion

        #region VerticalFalseContentPlaceholderImage

        /// <summary>
        /// Vertical false content placeholder image.
        /// </summary>
        public static readonly DependencyProperty VerticalFalseContentPlaceholderImageProperty =
            DependencyProperty.RegisterAttached("VerticalFalseContentPlaceholderImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="VerticalFalseContentPlaceholderImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetVerticalFalseContentPlaceholderImage(DependencyObject obj)
        {
            // This returns null when no vertical false placeholder is set.
            return (RenderDataCollection)obj.GetValue(VerticalFalseContentPlaceholderImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="VerticalFalseContentPlaceholderImageProperty"/>.
        /// </summary>
        public static void SetVerticalFalseContentPlaceholderImage(DependencyObject obj, RenderDataCollection value)
        {
            // HandleRenderImageChanged runs only when the value actually changes.
            obj.SetValue(VerticalFalseContentPlaceholderImageProperty, value);
        }
        #endregion

        #region UpBackgroundImage

        /// <summary>
        /// Up background image.
        /// </summary>
        public static readonly DependencyProperty UpBackgroundImageProperty =
            DependencyProperty.RegisterAttached("UpBackgroundImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="UpBackgroundImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetUpBackgroundImage(DependencyObject obj)
        {
            // This returns null until an up background is supplied. The property is not inherited.
            return (RenderDataCollection)obj.GetValue(UpBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="UpBackgroundImageProperty"/>.
        /// </summary>
        public static void SetUpBackgroundImage(DependencyObject obj, RenderDataCollection value)
        {
            // A local null here blocks the theme's up background until ClearValue removes it.
            obj.SetValue(UpBackgroundImageProperty, value);
        }
        #endregion

        #region TrueUpBackgroundImage

        /// <summary>
        /// True up background image.
        /// </summary>
        public static readonly DependencyProperty TrueUpBackgroundImageProperty =
            DependencyProperty.RegisterAttached("TrueUpBackgroundImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="TrueUpBackgroundImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetTrueUpBackgroundImage(DependencyObject obj)
        {
            // The default is null, so this reads null for the true up background unless something
            // sets it.
            return (RenderDataCollection)obj.GetValue(TrueUpBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="TrueUpBackgroundImageProperty"/>.
        /// </summary>
        public static void SetTrueUpBackgroundImage(DependencyObject obj, RenderDataCollection value)
        {
            // An equal value causes no render invalidation and no change handler call.
            obj.SetValue(TrueUpBackgroundImageProperty, value);
        }
        #endregion

        #region FalseUpBackgroundImage

        /// <summary>
        /// False up background image.
        /// </summary>
        public static readonly DependencyProperty FalseUpBackgroundImageProperty =
            DependencyProperty.RegisterAttached("FalseUpBackgroundImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="FalseUpBackgroundImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetFalseUpBackgroundImage(DependencyObject obj)
        {
            // The cast is safe, because only a RenderDataCollection or null can be stored.
            return (RenderDataCollection)obj.GetValue(FalseUpBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="FalseUpBackgroundImageProperty"/>.
        /// </summary>
        public static void SetFalseUpBackgroundImage(DependencyObject obj, RenderDataCollection value)
        {
            // AffectsRender takes effect only when obj is a framework element.
            obj.SetValue(FalseUpBackgroundImageProperty, value);
        }
        #endregion

        #region UpContentPlaceholderImage

        /// <summary>
        /// Up content placeholder image.
        /// </summary>
        public static readonly DependencyProperty UpContentPlaceholderImageProperty =
            DependencyProperty.RegisterAttached("UpContentPlaceholderImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="UpContentPlaceholderImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetUpContentPlaceholderImage(DependencyObject obj)
        {
            // This returns null when no up content placeholder has been set.
            return (RenderDataCollection)obj.GetValue(UpContentPlaceholderImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="UpContentPlaceholderImageProperty"/>.
        /// </summary>
        public static void SetUpContentPlaceholderImage(DependencyObject obj, RenderDataCollection value)
        {
            // A local value outranks the theme for this slot until it is cleared with ClearValue.
            obj.SetValue(UpContentPlaceholderImageProperty, value);
        }
        #endregion

        #region UpHorizontalGuidelines

        /// <summary>
        /// Up horizontal guidelines.
        /// </summary>
        public static readonly DependencyProperty UpHorizontalGuidelinesProperty =
            DependencyProperty.RegisterAttached("UpHorizontalGuidelines", typeof(GuidelineCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(new GuidelineCollection(), FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// Gets the Boolean attached property <see cref="UpHorizontalGuidelinesProperty"/>.
        /// </summary>
        public static GuidelineCollection GetUpHorizontalGuidelines(DependencyObject obj)
        {
            // With no value set, this returns the one GuidelineCollection created when the
            // property was registered. Every element without its own value gets that same
            // instance, so items added through this getter show up on all of them.
            return (GuidelineCollection)obj.GetValue(UpHorizontalGuidelinesProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="UpHorizontalGuidelinesProperty"/>.
        /// </summary>
        public static void SetUpHorizontalGuidelines(DependencyObject obj, GuidelineCollection value)
        {
            // Setting this invalidates measure and arrange when obj is a framework element. No
            // change callback is registered, unlike the image slots, so nothing else reacts to the
            // new value.
            obj.SetValue(UpHorizontalGuidelinesProperty, value);
        }
        #endregion

        #region UpVerticalGuidelines

        /// <summary>
        /// Up vertical guidelines.
        /// </summary>
        public static readonly DependencyProperty UpVerticalGuidelinesProperty =
            DependencyProperty.RegisterAttached("UpVerticalGuidelines", typeof(GuidelineCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(new GuidelineCollection(), FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// Gets the Boolean attached property <see cref="UpVerticalGuidelinesProperty"/>.
        /// </summary>
        public static GuidelineCollection GetUpVerticalGuidelines(DependencyObject obj)
        {
            // The default here is a single collection shared by every element that has no value of
            // its own. Adding to what this returns changes the vertical guidelines wherever the
            // default applies.
            return (GuidelineCollection)obj.GetValue(UpVerticalGuidelinesProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="UpVerticalGuidelinesProperty"/>.
        /// </summary>
        public static void SetUpVerticalGuidelines(DependencyObject obj, GuidelineCollection value)
        {
            // Null is accepted, and the getter then returns null instead of the shared default.
            // Layout code reading this slot must handle both.
            obj.SetValue(UpVerticalGuidelinesProperty, value);
        }
        #endregion

        #region DownBackgroundImage

        /// <summary>
        /// Down background image.
        /// </summary>
        public static readonly DependencyProperty DownBackgroundImageProperty =
            DependencyProperty.RegisterAttached("DownBackgroundImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="DownBackgroundImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetDownBackgroundImage(DependencyObject obj)
        {
            // This returns null by default. Values set on parent elements are not inherited.
            return (RenderDataCollection)obj.GetValue(DownBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="DownBackgroundImageProperty"/>.
        /// </summary>
        public static void SetDownBackgroundImage(DependencyObject obj, RenderDataCollection value)
        {
            // Setting null stores a local null. It does not restore the theme's down background.
            obj.SetValue(DownBackgroundImageProperty, value);
        }
        #endregion

        #region TrueDownBackgroundImage

        /// <summary>
        /// True down background image.
        /// </summary>
        public static readonly DependencyProperty TrueDownBackgroundImageProperty =
            DependencyProperty.RegisterAttached("TrueDownBackgroundImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="TrueDownBackgroundImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetTrueDownBackgroundImage(DependencyObject obj)
        {
            // This reads null until the true down background slot is filled.
            return (RenderDataCollection)obj.GetValue(TrueDownBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="TrueDownBackgroundImageProperty"/>.
        /// </summary>
        public static void SetTrueDownBackgroundImage(DependencyObject obj, RenderDataCollection value)
        {
            // Reassigning the current instance does not invoke HandleRenderImageChanged.
            obj.SetValue(TrueDownBackgroundImageProperty, value);
        }
        #endregion

        #region FalseDownBackgroundImage

        /// <summary>
        /// False down background image.
        /// </summary>
        public static readonly DependencyProperty FalseDownBackgroundImageProperty =
            DependencyProperty.RegisterAttached("FalseDownBackgroundImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="FalseDownBackgroundImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetFalseDownBackgroundImage(DependencyObject obj)
        {
            // The cast cannot fail on a stored value. Null means no false down background is set.
            return (RenderDataCollection)obj.GetValue(FalseDownBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="FalseDownBackgroundImageProperty"/>.
        /// </summary>
        public static void SetFalseDownBackgroundImage(DependencyObject obj, RenderDataCollection value)
        {
            // A change invalidates rendering only on a framework element.
            obj.SetValue(FalseDownBackgroundImageProperty, value);
        }
        #endregion

        #region DownContentPlaceholderImage

        /// <summary>
        /// Down content placeholder image.
        /// </summary>
        public static readonly DependencyProperty DownContentPlaceholderImageProperty =
            DependencyProperty.RegisterAttached("DownContentPlaceholderImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="DownContentPlaceholderImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetDownContentPlaceholderImage(DependencyObject obj)
        {
            // This returns null when the down content placeholder has not been supplied.
            return (RenderDataCollection)obj.GetValue(DownContentPlaceholderImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="DownContentPlaceholderImageProperty"/>.
        /// </summary>
        public static void SetDownContentPlaceholderImage(DependencyObject obj, RenderDataCollection value)
        {
            // Clear this slot with ClearValue to let the theme's value apply again.
            obj.SetValue(DownContentPlaceholderImageProperty, value);
        }
        #endregion

        #region DownHorizontalGuidelines

        /// <summary>
        /// Down horizontal guidelines.
        /// </summary>
        public static readonly DependencyProperty DownHorizontalGuidelinesProperty =
            DependencyProperty.RegisterAttached("DownHorizontalGuidelines", typeof(GuidelineCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(new GuidelineCollection(), FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// Gets the Boolean attached property <see cref="DownHorizontalGuidelinesProperty"/>.
        /// </summary>
        public static GuidelineCollection GetDownHorizontalGuidelines(DependencyObject obj)
        {
            // This never returns null unless null was set explicitly, because the registered
            // default is a collection instance. That instance is shared across all elements that
            // lack their own value.
            return (GuidelineCollection)obj.GetValue(DownHorizontalGuidelinesProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="DownHorizontalGuidelinesProperty"/>.
        /// </summary>
        public static void SetDownHorizontalGuidelines(DependencyObject obj, GuidelineCollection value)
        {
            // Assigning a new collection invalidates measure and arrange. Changing items inside a
            // collection that is already assigned does not go through SetValue, so it does not
            // invalidate layout.
            obj.SetValue(DownHorizontalGuidelinesProperty, value);
        }
        #endregion

        #region DownVerticalGuidelines

        /// <summary>
        /// Down vertical guidelines.
        /// </summary>
        public static readonly DependencyProperty DownVerticalGuidelinesProperty =
            DependencyProperty.RegisterAttached("DownVerticalGuidelines", typeof(GuidelineCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(new GuidelineCollection(), FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// Gets the Boolean attached property <see cref="DownVerticalGuidelinesProperty"/>.
        /// </summary>
        public static GuidelineCollection GetDownVerticalGuidelines(DependencyObject obj)
        {
            // The collection returned by default is the one built at registration and shared by
            // every element. Replace it through SetDownVerticalGuidelines to give this element its
            // own list.
            return (GuidelineCollection)obj.GetValue(DownVerticalGuidelinesProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="DownVerticalGuidelinesProperty"/>.
        /// </summary>
        public static void SetDownVerticalGuidelines(DependencyObject obj, GuidelineCollection value)
        {
            // A local value set here outranks style and theme values. Use ClearValue with
            // DownVerticalGuidelinesProperty to go back to the theme or the shared default.
            obj.SetValue(DownVerticalGuidelinesProperty, value);
        }
        #endregion

        #region LeftBackgroundImage

        /// <summary>
        /// Left background image.
        /// </summary>
        public static readonly DependencyProperty LeftBackgroundImageProperty =
            DependencyProperty.RegisterAttached("LeftBackgroundImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="LeftBackgroundImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetLeftBackgroundImage(DependencyObject obj)
        {
            // The default is null and the property is not inherited. A left background must be set
            // on obj or applied by its style.
            return (RenderDataCollection)obj.GetValue(LeftBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="LeftBackgroundImageProperty"/>.
        /// </summary>
        public static void SetLeftBackgroundImage(DependencyObject obj, RenderDataCollection value)
        {
            // A local value, including null, outranks a theme setter for the left background.
            obj.SetValue(LeftBackgroundImageProperty, value);
        }
        #endregion

        #region TrueLeftBackgroundImage

        /// <summary>
        /// True left background image.
        /// </summary>
        public static readonly DependencyProperty TrueLeftBackgroundImageProperty =
            DependencyProperty.RegisterAttached("TrueLeftBackgroundImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="TrueLeftBackgroundImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetTrueLeftBackgroundImage(DependencyObject obj)
        {
            // This returns null until the true left background is supplied.
            return (RenderDataCollection)obj.GetValue(TrueLeftBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="TrueLeftBackgroundImageProperty"/>.
        /// </summary>
        public static void SetTrueLeftBackgroundImage(DependencyObject obj, RenderDataCollection value)
        {
            // HandleRenderImageChanged runs only when the new value is not equal to the old one.
            obj.SetValue(TrueLeftBackgroundImageProperty, value);
        }
        #endregion

        #region FalseLeftBackgroundImage

        /// <summary>
        /// False left background image.
        /// </summary>
        public static readonly DependencyProperty FalseLeftBackgroundImageProperty =
            DependencyProperty.RegisterAttached("FalseLeftBackgroundImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="FalseLeftBackgroundImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetFalseLeftBackgroundImage(DependencyObject obj)
        {
            // The cast is safe for stored values, because SetValue rejects other types. The
            // default is null.
            return (RenderDataCollection)obj.GetValue(FalseLeftBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="FalseLeftBackgroundImageProperty"/>.
        /// </summary>
        public static void SetFalseLeftBackgroundImage(DependencyObject obj, RenderDataCollection value)
        {
            // AffectsRender requests a new render only for framework elements.
            obj.SetValue(FalseLeftBackgroundImageProperty, value);
        }
        #endregion

        #region LeftContentPlaceholderImage

        /// <summary>
        /// Left content placeholder image.
        /// </summary>
        public static readonly DependencyProperty LeftContentPlaceholderImageProperty =
            DependencyProperty.RegisterAttached("LeftContentPlaceholderImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="LeftContentPlaceholderImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetLeftContentPlaceholderImage(DependencyObject obj)
        {
            // This returns null when no left content placeholder is set.
            return (RenderDataCollection)obj.GetValue(LeftContentPlaceholderImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="LeftContentPlaceholderImageProperty"/>.
        /// </summary>
        public static void SetLeftContentPlaceholderImage(DependencyObject obj, RenderDataCollection value)
        {
            // A local null hides the theme's left content placeholder until ClearValue removes it.
            obj.SetValue(LeftContentPlaceholderImageProperty, value);
        }
        #endregion

        #region LeftHorizontalGuidelines

        /// <summary>
        /// Left horizontal guidelines.
        /// </summary>
        public static readonly DependencyProperty LeftHorizontalGuidelinesProperty =
            DependencyProperty.RegisterAttached("LeftHorizontalGuidelines", typeof(GuidelineCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(new GuidelineCollection(), FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// Gets the Boolean attached property <see cref="LeftHorizontalGuidelinesProperty"/>.
        /// </summary>
        public static GuidelineCollection GetLeftHorizontalGuidelines(DependencyObject obj)
        {
            // Without a set value, every element reads the same default collection. An item added
            // here is seen by every other element that also reads the default.
            return (GuidelineCollection)obj.GetValue(LeftHorizontalGuidelinesProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="LeftHorizontalGuidelinesProperty"/>.
        /// </summary>
        public static void SetLeftHorizontalGuidelines(DependencyObject obj, GuidelineCollection value)
        {
            // Layout is invalidated only when the new collection is not equal to the current one.
            // Setting the instance already held does not invalidate layout.
            obj.SetValue(LeftHorizontalGuidelinesProperty, value);
        }
        #endregion

        #region LeftVerticalGuidelines

        /// <summary>
        /// Left vertical guidelines.
        /// </summary>
        public static readonly DependencyProperty LeftVerticalGuidelinesProperty =
            DependencyProperty.RegisterAttached("LeftVerticalGuidelines", typeof(GuidelineCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(new GuidelineCollection(), FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// Gets the Boolean attached property <see cref="LeftVerticalGuidelinesProperty"/>.
        /// </summary>
        public static GuidelineCollection GetLeftVerticalGuidelines(DependencyObject obj)
        {
            // The default collection is created once, so all elements share it until they are
            // given their own. Null comes back only if null was set.
            return (GuidelineCollection)obj.GetValue(LeftVerticalGuidelinesProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="LeftVerticalGuidelinesProperty"/>.
        /// </summary>
        public static void SetLeftVerticalGuidelines(DependencyObject obj, GuidelineCollection value)
        {
            // AffectsMeasure and AffectsArrange take effect only when obj is a framework element.
            // On other dependency objects the value is only stored.
            obj.SetValue(LeftVerticalGuidelinesProperty, value);
        }
        #endregion

        #region RightBackgroundImage

        /// <summary>
        /// Right background image.
        /// </summary>
        public static readonly DependencyProperty RightBackgroundImageProperty =
            DependencyProperty.RegisterAttached("RightBackgroundImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="RightBackgroundImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetRightBackgroundImage(DependencyObject obj)
        {
            // This returns null by default, and a right background set on a parent is not
            // inherited.
            return (RenderDataCollection)obj.GetValue(RightBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="RightBackgroundImageProperty"/>.
        /// </summary>
        public static void SetRightBackgroundImage(DependencyObject obj, RenderDataCollection value)
        {
            // Use ClearValue with RightBackgroundImageProperty to restore the theme. Setting null
            // keeps a local null.
            obj.SetValue(RightBackgroundImageProperty, value);
        }
        #endregion

        #region TrueRightBackgroundImage

        /// <summary>
        /// True right background image.
        /// </summary>
        public static readonly DependencyProperty TrueRightBackgroundImageProperty =
            DependencyProperty.RegisterAttached("TrueRightBackgroundImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="TrueRightBackgroundImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetTrueRightBackgroundImage(DependencyObject obj)
        {
            // This reads null until the true right background slot is filled.
            return (RenderDataCollection)obj.GetValue(TrueRightBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="TrueRightBackgroundImageProperty"/>.
        /// </summary>
        public static void SetTrueRightBackgroundImage(DependencyObject obj, RenderDataCollection value)
        {
            // Setting the same instance again does not trigger change handling.
            obj.SetValue(TrueRightBackgroundImageProperty, value);
        }
        #endregion

        #region FalseRightBackgroundImage

        /// <summary>
        /// False right background image.
        /// </summary>
        public static readonly DependencyProperty FalseRightBackgroundImageProperty =
            DependencyProperty.RegisterAttached("FalseRightBackgroundImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="FalseRightBackgroundImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetFalseRightBackgroundImage(DependencyObject obj)
        {
            // The cast cannot fail on a stored value. Null is the registered default.
            return (RenderDataCollection)obj.GetValue(FalseRightBackgroundImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="FalseRightBackgroundImageProperty"/>.
        /// </summary>
        public static void SetFalseRightBackgroundImage(DependencyObject obj, RenderDataCollection value)
        {
            // Render invalidation from AffectsRender applies only when obj is a framework element.
            obj.SetValue(FalseRightBackgroundImageProperty, value);
        }
        #endregion

        #region RightContentPlaceholderImage

        /// <summary>
        /// Right content placeholder image.
        /// </summary>
        public static readonly DependencyProperty RightContentPlaceholderImageProperty =
            DependencyProperty.RegisterAttached("RightContentPlaceholderImage", typeof(RenderDataCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
                    CommonRenderProperties.HandleRenderImageChanged));

        /// <summary>
        /// Gets the Boolean attached property <see cref="RightContentPlaceholderImageProperty"/>.
        /// </summary>
        public static RenderDataCollection GetRightContentPlaceholderImage(DependencyObject obj)
        {
            // This returns null when no right content placeholder is set.
            return (RenderDataCollection)obj.GetValue(RightContentPlaceholderImageProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="RightContentPlaceholderImageProperty"/>.
        /// </summary>
        public static void SetRightContentPlaceholderImage(DependencyObject obj, RenderDataCollection value)
        {
            // A local value set here overrides the theme for this slot until it is cleared.
            obj.SetValue(RightContentPlaceholderImageProperty, value);
        }
        #endregion

        #region RightHorizontalGuidelines

        /// <summary>
        /// Right horizontal guidelines.
        /// </summary>
        public static readonly DependencyProperty RightHorizontalGuidelinesProperty =
            DependencyProperty.RegisterAttached("RightHorizontalGuidelines", typeof(GuidelineCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(new GuidelineCollection(), FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// Gets the Boolean attached property <see cref="RightHorizontalGuidelinesProperty"/>.
        /// </summary>
        public static GuidelineCollection GetRightHorizontalGuidelines(DependencyObject obj)
        {
            // The returned default instance is shared across elements. Assigning a new collection
            // through the setter is what gives this element separate right horizontal guidelines.
            return (GuidelineCollection)obj.GetValue(RightHorizontalGuidelinesProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="RightHorizontalGuidelinesProperty"/>.
        /// </summary>
        public static void SetRightHorizontalGuidelines(DependencyObject obj, GuidelineCollection value)
        {
            // Setting this on one element gives it its own list and leaves the shared default
            // untouched for every other element.
            obj.SetValue(RightHorizontalGuidelinesProperty, value);
        }
        #endregion

        #region RightVerticalGuidelines

        /// <summary>
        /// Right vertical guidelines.
        /// </summary>
        public static readonly DependencyProperty RightVerticalGuidelinesProperty =
            DependencyProperty.RegisterAttached("RightVerticalGuidelines", typeof(GuidelineCollection), typeof(BooleanRenderProperties),
                new FrameworkPropertyMetadata(new GuidelineCollection(), FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// Gets the Boolean attached property <see cref="RightVerticalGuidelinesProperty"/>.
        /// </summary>
        public static GuidelineCollection GetRightVerticalGuidelines(DependencyObject obj)
        {
            // This returns the shared registration default unless a value was set on obj. The
            // property is not inherited, so a value set on a parent is not read here.
            return (GuidelineCollection)obj.GetValue(RightVerticalGuidelinesProperty);
        }

        /// <summary>
        /// Sets the Boolean attached property <see cref="RightVerticalGuidelinesProperty"/>.
        /// </summary>
        public static void SetRightVerticalGuidelines(DependencyObject obj, GuidelineCollection value)
        {
            // A local null here hides any style or theme value for this slot. ClearValue restores
            // the lower-precedence value.
            obj.SetValue(RightVerticalGuidelinesProperty, value);
        }
        #endregion
    }
}
