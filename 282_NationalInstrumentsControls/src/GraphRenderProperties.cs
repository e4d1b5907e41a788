using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Properties found on all controls which help to define how to render the control.
	/// </summary>
	/// <remarks>
	/// These properties should be set on the DefaultStyleKey for the type. The object being set can be shared
	/// across all instances of the control.
	/// </remarks>
	public static class GraphRenderProperties
	{
		/// <summary>Identifies the attach property NoneImage.</summary>
		public static readonly DependencyProperty NoneImageProperty = DependencyProperty.RegisterAttached("NoneImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property DefaultPressedButtonImage.</summary>
		public static readonly DependencyProperty DefaultPressedButtonImageProperty = DependencyProperty.RegisterAttached("DefaultPressedButtonImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property PressedNoneButtonImage.</summary>
		public static readonly DependencyProperty PressedNoneButtonImageProperty = DependencyProperty.RegisterAttached("PressedNoneButtonImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property PressedPanButtonImage.</summary>
		public static readonly DependencyProperty PressedPanButtonImageProperty = DependencyProperty.RegisterAttached("PressedPanButtonImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property PressedZoomButtonImage.</summary>
		public static readonly DependencyProperty PressedZoomButtonImageProperty = DependencyProperty.RegisterAttached("PressedZoomButtonImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property ButtonPressedImage.</summary>
		public static readonly DependencyProperty ButtonPressedImageProperty = DependencyProperty.RegisterAttached("ButtonPressedImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property ButtonTrueImage.</summary>
		public static readonly DependencyProperty ButtonTrueImageProperty = DependencyProperty.RegisterAttached("ButtonTrueImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property ButtonBackgroundImage.</summary>
		public static readonly DependencyProperty ButtonBackgroundImageProperty = DependencyProperty.RegisterAttached("ButtonBackgroundImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property ButtonGlyphImage.</summary>
		public static readonly DependencyProperty ButtonGlyphImageProperty = DependencyProperty.RegisterAttached("ButtonGlyphImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property ButtonMouseOverImage. </summary>
		public static readonly DependencyProperty ButtonMouseOverImageProperty = DependencyProperty.RegisterAttached("ButtonMouseOverImage",typeof(RenderDataCollection),typeof(GraphRenderProperties), new FrameworkPropertyMetadata(default(RenderDataCollection), FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property PanImage.</summary>
		public static readonly DependencyProperty PanImageProperty = DependencyProperty.RegisterAttached("PanImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property PanDefaultImage.</summary>
		public static readonly DependencyProperty PanDefaultImageProperty = DependencyProperty.RegisterAttached("PanDefaultImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property PanToggleImage.</summary>
		public static readonly DependencyProperty PanToggleImageProperty = DependencyProperty.RegisterAttached("PanToggleImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property PanHorizontalImage.</summary>
		public static readonly DependencyProperty PanHorizontalImageProperty = DependencyProperty.RegisterAttached("PanHorizontalImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property PanVerticalImage.</summary>
		public static readonly DependencyProperty PanVerticalImageProperty = DependencyProperty.RegisterAttached("PanVerticalImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property ZoomImage.</summary>
		public static readonly DependencyProperty ZoomImageProperty = DependencyProperty.RegisterAttached("ZoomImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property ZoomDefaultImage.</summary>
		public static readonly DependencyProperty ZoomDefaultImageProperty = DependencyProperty.RegisterAttached("ZoomDefaultImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property ZoomToFitImage.</summary>
		public static readonly DependencyProperty ZoomToFitImageProperty = DependencyProperty.RegisterAttached("ZoomToFitImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property ZoomToggleImage.</summary>
		public static readonly DependencyProperty ZoomToggleImageProperty = DependencyProperty.RegisterAttached("ZoomToggleImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property ZoomHorizontalImage.</summary>
		public static readonly DependencyProperty ZoomHorizontalImageProperty = DependencyProperty.RegisterAttached("ZoomHorizontalImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property ZoomVerticalImage.</summary>
		public static readonly DependencyProperty ZoomVerticalImageProperty = DependencyProperty.RegisterAttached("ZoomVerticalImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property ZoomInImage.</summary>
		public static readonly DependencyProperty ZoomInImageProperty = DependencyProperty.RegisterAttached("ZoomInImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property ZoomOutImage.</summary>
		public static readonly DependencyProperty ZoomOutImageProperty = DependencyProperty.RegisterAttached("ZoomOutImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property CursorLegendHeaderImage.</summary>
		public static readonly DependencyProperty CursorLegendHeaderImageProperty = DependencyProperty.RegisterAttached("CursorLegendHeaderImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property CursorVisibilityImage.</summary>
		public static readonly DependencyProperty CursorVisibilityImageProperty = DependencyProperty.RegisterAttached("CursorVisibilityImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property CursorSnapImage.</summary>
		public static readonly DependencyProperty CursorSnapImageProperty = DependencyProperty.RegisterAttached("CursorSnapImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property CursorCenterImage.</summary>
		public static readonly DependencyProperty CursorCenterImageProperty = DependencyProperty.RegisterAttached("CursorCenterImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property CursorSettingsImage.</summary>
		public static readonly DependencyProperty CursorSettingsImageProperty = DependencyProperty.RegisterAttached("CursorSettingsImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property CursorDeleteImage.</summary>
		public static readonly DependencyProperty CursorDeleteImageProperty = DependencyProperty.RegisterAttached("CursorDeleteImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property CursorTrueVisibilityImage.</summary>
		public static readonly DependencyProperty CursorTrueVisibilityImageProperty = DependencyProperty.RegisterAttached("CursorTrueVisibilityImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property CursorTrueSnapImage.</summary>
		public static readonly DependencyProperty CursorTrueSnapImageProperty = DependencyProperty.RegisterAttached("CursorTrueSnapImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property CursorAddImage.</summary>
		public static readonly DependencyProperty CursorAddImageProperty = DependencyProperty.RegisterAttached("CursorAddImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property ScaleLegendLockAutoScaleImage.</summary>
		public static readonly DependencyProperty ScaleLegendLockAutoScaleImageProperty = DependencyProperty.RegisterAttached("ScaleLegendLockAutoScaleImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property ScaleLegendUnlockAutoScaleImage.</summary>
		public static readonly DependencyProperty ScaleLegendUnlockAutoScaleImageProperty = DependencyProperty.RegisterAttached("ScaleLegendUnlockAutoScaleImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property ScaleLegendAutoScaleImage.</summary>
		public static readonly DependencyProperty ScaleLegendAutoScaleImageProperty = DependencyProperty.RegisterAttached("ScaleLegendAutoScaleImage", typeof(RenderDataCollection), typeof(GraphRenderProperties), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));

		/// <summary>Identifies the attach property SelectedPanIndex. </summary>
		public static readonly DependencyProperty SelectedPanIndexProperty = DependencyProperty.RegisterAttached("SelectedPanIndex", typeof(int), typeof(GraphRenderProperties), new PropertyMetadata(default(int)));
		
		/// <summary>Identifies the attach property SelectedZoomIndex.</summary>
		public static readonly DependencyProperty SelectedZoomIndexProperty = DependencyProperty.RegisterAttached("SelectedZoomIndex", typeof(int), typeof(GraphRenderProperties), new PropertyMetadata(default(int)));

		/// <summary>
		/// Get the NoneImage property value.
		/// </summary>
		/// <param name="element"></param>
		/// <returns></returns>
		public static RenderDataCollection GetNoneImage(DependencyObject element)
		{
			// The element is checked before GetValue is reached, because a null element would
			// otherwise fail inside WPF with a less specific error.
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			// The cast cannot fail, because WPF accepts only RenderDataCollection or null for this
			// property, and an element that never had it set returns the registered default of
			// null. Callers must handle a null result.
			return (RenderDataCollection)element.GetValue(NoneImageProperty);
		}

		/// <summary>
		/// Set the NoneImage property value.
		/// </summary>
		/// <param name="element"></param>
		/// <param name="value"></param>
		public static void SetNoneImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			// Passing null stores a local null rather than clearing the property, so it hides any
			// image a style supplies for this element; ClearValue is what restores the style
			// value.
			element.SetValue(NoneImageProperty, value);
		}

		/// <summary>
		/// Get the DefaultPressedButtonImage property value.
		/// </summary>
		/// <param name="element"></param>
		/// <returns></returns>
		public static RenderDataCollection GetDefaultPressedButtonImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			// As with every image property in this class, an unset value comes back as null.
			return (RenderDataCollection)element.GetValue(DefaultPressedButtonImageProperty);
		}

		/// <summary>
		/// Set the DefaultPressedButtonImage property value.
		/// </summary>
		/// <param name="element"></param>
		/// <param name="value"></param>
		public static void SetDefaultPressedButtonImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			// The reference is stored as given and not copied. Changes made later to a shared
			// collection are seen by every element that holds it, but they do not by themselves
			// raise a property change.
			element.SetValue(DefaultPressedButtonImageProperty, value);
		}

		/// <summary>
		/// Get the PressedNoneButtonImage property value.
		/// </summary>
		/// <param name="element"></param>
		/// <returns></returns>
		public static RenderDataCollection GetPressedNoneButtonImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			return (RenderDataCollection)element.GetValue(PressedNoneButtonImageProperty);
		}

		/// <summary>
		/// Set the PressedNoneButtonImage property value.
		/// </summary>
		/// <param name="element"></param>
		/// <param name="value"></param>
		public static void SetPressedNoneButtonImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			element.SetValue(PressedNoneButtonImageProperty, value);
		}

		/// <summary>
		/// Get the PressedPanButtonImage property value.
		/// </summary>
		/// <param name="element"></param>
		/// <returns></returns>
		public static RenderDataCollection GetPressedPanButtonImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			return (RenderDataCollection)element.GetValue(PressedPanButtonImageProperty);
		}

		/// <summary>
		/// Set the PressedPanButtonImage property value.
		/// </summary>
		/// <param name="element"></param>
		/// <param name="value"></param>
		public static void SetPressedPanButtonImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			element.SetValue(PressedPanButtonImageProperty, value);
		}

		/// <summary>
		/// Get the PressedZoomButtonImage property value.
		/// </summary>
		/// <param name="element"></param>
		/// <returns></returns>
		public static RenderDataCollection GetPressedZoomButtonImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			return (RenderDataCollection)element.GetValue(PressedZoomButtonImageProperty);
		}

		/// <summary>
		/// Set the PressedZoomButtonImage property value.
		/// </summary>
		/// <param name="element"></param>
		/// <param name="value"></param>
		public static void SetPressedZoomButtonImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			element.SetValue(PressedZoomButtonImageProperty, value);
		}

		/// <summary>
		/// Get the ButtonPressedImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		public static RenderDataCollection GetButtonPressedImage(DependencyObject element)
		{
			// The element must not be null, matching the other accessors in this class.
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			return (RenderDataCollection)element.GetValue(ButtonPressedImageProperty);
		}

		/// <summary>
		/// Set the ButtonPressedImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The value.</param>
		public static void SetButtonPressedImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			// Setting a new image invalidates rendering on UIElement targets through
			// AffectsRender, and it also runs CommonRenderProperties.HandleRenderImageChanged.
			// Setting a value equal to the current one raises neither.
			element.SetValue(ButtonPressedImageProperty, value);
		}

		/// <summary>
		/// Get the ButtonTrueImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		public static RenderDataCollection GetButtonTrueImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			return (RenderDataCollection)element.GetValue(ButtonTrueImageProperty);
		}

		/// <summary>
		/// Set the ButtonTrueImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The value.</param>
		public static void SetButtonTrueImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			element.SetValue(ButtonTrueImageProperty, value);
		}

		/// <summary>
		/// Get the ButtonBackgroundImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		public static RenderDataCollection GetButtonBackgroundImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			return (RenderDataCollection)element.GetValue(ButtonBackgroundImageProperty);
		}

		/// <summary>
		/// Set the ButtonBackgroundImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The value.</param>
		public static void SetButtonBackgroundImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			element.SetValue(ButtonBackgroundImageProperty, value);
		}

		/// <summary>
		/// Get the ButtonGlyphImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		public static RenderDataCollection GetButtonGlyphImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			return (RenderDataCollection)element.GetValue(ButtonGlyphImageProperty);
		}

		/// <summary>
		/// Set the ButtonGlyphImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The value.</param>
		public static void SetButtonGlyphImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			element.SetValue(ButtonGlyphImageProperty, value);
		}

		/// <summary>
		/// Get the ButtonMouseOverImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		public static RenderDataCollection GetButtonMouseOverImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			// The registration default is written as default(RenderDataCollection), which is null,
			// so this property reads like the other image properties when it is unset.
			return (RenderDataCollection)element.GetValue(ButtonMouseOverImageProperty);
		}

		/// <summary>
		/// Set the ButtonMouseOverImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The value.</param>
		public static void SetButtonMouseOverImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			// Any RenderDataCollection or null is accepted, and null hides a style-supplied hover
			// image on this element.
			element.SetValue(ButtonMouseOverImageProperty, value);
		}

		/// <summary>
		/// Get the PanImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		public static RenderDataCollection GetPanImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			return (RenderDataCollection)element.GetValue(PanImageProperty);
		}

		/// <summary>
		/// Set the PanImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The value.</param>
		public static void SetPanImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			// This writes a local value, which takes precedence over a value set through the
			// style, so one element can override the shared image.
			element.SetValue(PanImageProperty, value);
		}

		/// <summary>
		/// Get the PanDefaultImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		public static RenderDataCollection GetPanDefaultImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			return (RenderDataCollection)element.GetValue(PanDefaultImageProperty);
		}

		/// <summary>
		/// Set the PanDefaultImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The value.</param>
		public static void SetPanDefaultImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			element.SetValue(PanDefaultImageProperty, value);
		}

		/// <summary>
		/// Get the PanToggleImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		public static RenderDataCollection GetPanToggleImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			return (RenderDataCollection)element.GetValue(PanToggleImageProperty);
		}

		/// <summary>
		/// Set the PanToggleImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The value.</param>
		public static void SetPanToggleImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			element.SetValue(PanToggleImageProperty, value);
		}

		/// <summary>
		/// Get the PanHorizontalImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		public static RenderDataCollection GetPanHorizontalImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			return (RenderDataCollection)element.GetValue(PanHorizontalImageProperty);
		}

		/// <summary>
		/// Set the PanHorizontalImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The value.</param>
		public static void SetPanHorizontalImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			element.SetValue(PanHorizontalImageProperty, value);
		}

		/// <summary>
		/// Get the PanVerticalImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		public static RenderDataCollection GetPanVerticalImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			return (RenderDataCollection)element.GetValue(PanVerticalImageProperty);
		}

		/// <summary>
		/// Set the PanVerticalImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The value.</param>
		public static void SetPanVerticalImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			element.SetValue(PanVerticalImageProperty, value);
		}

		/// <summary>
		/// Get the ZoomImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		public static RenderDataCollection GetZoomImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			return (RenderDataCollection)element.GetValue(ZoomImageProperty);
		}

		/// <summary>
		/// Set the ZoomImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The value.</param>
		public static void SetZoomImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			element.SetValue(ZoomImageProperty, value);
		}

		/// <summary>
		/// Get the ZoomDefaultImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		public static RenderDataCollection GetZoomDefaultImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			return (RenderDataCollection)element.GetValue(ZoomDefaultImageProperty);
		}

		/// <summary>
		/// Set the ZoomDefaultImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The value.</param>
		public static void SetZoomDefaultImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			element.SetValue(ZoomDefaultImageProperty, value);
		}

		/// <summary>
		/// Get the ZoomToFitImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		public static RenderDataCollection GetZoomToFitImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			// An unset value comes back as null, so a toolbar with no fit image configured must
			// not assume one exists.
			return (RenderDataCollection)element.GetValue(ZoomToFitImageProperty);
		}

		/// <summary>
		/// Set the ZoomToFitImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The value.</param>
		public static void SetZoomToFitImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			element.SetValue(ZoomToFitImageProperty, value);
		}

		/// <summary>
		/// Get the ZoomToggleImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		public static RenderDataCollection GetZoomToggleImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			return (RenderDataCollection)element.GetValue(ZoomToggleImageProperty);
		}

		/// <summary>
		/// Set the ZoomToggleImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The value.</param>
		public static void SetZoomToggleImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			element.SetValue(ZoomToggleImageProperty, value);
		}

		/// <summary>
		/// Get the ZoomHorizontalImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		public static RenderDataCollection GetZoomHorizontalImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			return (RenderDataCollection)element.GetValue(ZoomHorizontalImageProperty);
		}

		/// <summary>
		/// Set the ZoomHorizontalImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The value.</param>
		public static void SetZoomHorizontalImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			element.SetValue(ZoomHorizontalImageProperty, value);
		}

		/// <summary>
		/// Get the ZoomVerticalImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		public static RenderDataCollection GetZoomVerticalImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			return (RenderDataCollection)element.GetValue(ZoomVerticalImageProperty);
		}

		/// <summary>
		/// Set the ZoomVerticalImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The value.</param>
		public static void SetZoomVerticalImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			element.SetValue(ZoomVerticalImageProperty, value);
		}

		/// <summary>
		/// Get the ZoomInImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		public static RenderDataCollection GetZoomInImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			return (RenderDataCollection)element.GetValue(ZoomInImageProperty);
		}

		/// <summary>
		/// Set the ZoomInImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The value.</param>
		public static void SetZoomInImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			element.SetValue(ZoomInImageProperty, value);
		}

		/// <summary>
		/// Get the ZoomOutImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		public static RenderDataCollection GetZoomOutImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			return (RenderDataCollection)element.GetValue(ZoomOutImageProperty);
		}

		/// <summary>
		/// Set the ZoomOutImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The value.</param>
		public static void SetZoomOutImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			element.SetValue(ZoomOutImageProperty, value);
		}

		/// <summary>
		/// Get the CursorLegendHeaderImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		public static RenderDataCollection GetCursorLegendHeaderImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			return (RenderDataCollection)element.GetValue(CursorLegendHeaderImageProperty);
		}

		/// <summary>
		/// Set the CursorLegendHeaderImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The value.</param>
		public static void SetCursorLegendHeaderImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			// The setter stores a reference, and the same collection may be shared across all
			// instances of the control.
			element.SetValue(CursorLegendHeaderImageProperty, value);
		}

		/// <summary>
		/// Get the CursorVisibilityImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		public static RenderDataCollection GetCursorVisibilityImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			return (RenderDataCollection)element.GetValue(CursorVisibilityImageProperty);
		}

		/// <summary>
		/// Set the CursorVisibilityImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The value.</param>
		public static void SetCursorVisibilityImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			element.SetValue(CursorVisibilityImageProperty, value);
		}

		/// <summary>
		/// Get the CursorSnapImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		public static RenderDataCollection GetCursorSnapImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			return (RenderDataCollection)element.GetValue(CursorSnapImageProperty);
		}

		/// <summary>
		/// Set the CursorSnapImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The value.</param>
		public static void SetCursorSnapImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			element.SetValue(CursorSnapImageProperty, value);
		}

		/// <summary>
		/// Get the CursorCenterImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		public static RenderDataCollection GetCursorCenterImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			return (RenderDataCollection)element.GetValue(CursorCenterImageProperty);
		}

		/// <summary>
		/// Set the CursorCenterImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The value.</param>
		public static void SetCursorCenterImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			element.SetValue(CursorCenterImageProperty, value);
		}

		/// <summary>
		/// Get the CursorSettingsImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		public static RenderDataCollection GetCursorSettingsImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			return (RenderDataCollection)element.GetValue(CursorSettingsImageProperty);
		}

		/// <summary>
		/// Set the CursorSettingsImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The value.</param>
		public static void SetCursorSettingsImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			element.SetValue(CursorSettingsImageProperty, value);
		}

		/// <summary>
		/// Get the CursorDeleteImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		public static RenderDataCollection GetCursorDeleteImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			return (RenderDataCollection)element.GetValue(CursorDeleteImageProperty);
		}

		/// <summary>
		/// Set the CursorDeleteImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The value.</param>
		public static void SetCursorDeleteImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			element.SetValue(CursorDeleteImageProperty, value);
		}

		/// <summary>
		/// Get the CursorTrueVisibilityImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		public static RenderDataCollection GetCursorTrueVisibilityImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			return (RenderDataCollection)element.GetValue(CursorTrueVisibilityImageProperty);
		}

		/// <summary>
		/// Set the CursorTrueVisibilityImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The value.</param>
		public static void SetCursorTrueVisibilityImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			element.SetValue(CursorTrueVisibilityImageProperty, value);
		}

		/// <summary>
		/// Get the CursorTrueSnapImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		public static RenderDataCollection GetCursorTrueSnapImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			return (RenderDataCollection)element.GetValue(CursorTrueSnapImageProperty);
		}

		/// <summary>
		/// Set the CursorTrueSnapImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The value.</param>
		public static void SetCursorTrueSnapImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			element.SetValue(CursorTrueSnapImageProperty, value);
		}

		/// <summary>
		/// Get the CursorAddImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		public static RenderDataCollection GetCursorAddImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			return (RenderDataCollection)element.GetValue(CursorAddImageProperty);
		}

		/// <summary>
		/// Set the CursorAddImage property value.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The value.</param>
		public static void SetCursorAddImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			element.SetValue(CursorAddImageProperty, value);
		}

		/// <summary>
		/// Gets the lock auto scale image.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns>RenderDataCollection.</returns>
		public static RenderDataCollection GetScaleLegendLockAutoScaleImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			// An unset lock image comes back as null, independent of the unlock and auto-scale
			// images, which are separate properties.
			return (RenderDataCollection)element.GetValue(ScaleLegendLockAutoScaleImageProperty);
		}

		/// <summary>
		/// Sets the lock auto scale image.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The value.</param>
		public static void SetScaleLegendLockAutoScaleImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			// Lock, unlock and auto-scale images are set separately, and nothing here keeps them
			// consistent with one another.
			element.SetValue(ScaleLegendLockAutoScaleImageProperty, value);
		}

		/// <summary>
		/// Gets the unlock auto scale image.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns>RenderDataCollection.</returns>
		public static RenderDataCollection GetScaleLegendUnlockAutoScaleImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			return (RenderDataCollection)element.GetValue(ScaleLegendUnlockAutoScaleImageProperty);
		}

		/// <summary>
		/// Sets the unlock auto scale image.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The value.</param>
		public static void SetScaleLegendUnlockAutoScaleImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			element.SetValue(ScaleLegendUnlockAutoScaleImageProperty, value);
		}

		/// <summary>
		/// Gets the auto scale image.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns>RenderDataCollection.</returns>
		public static RenderDataCollection GetScaleLegendAutoScaleImage(DependencyObject element)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			return (RenderDataCollection)element.GetValue(ScaleLegendAutoScaleImageProperty);
		}

		/// <summary>
		/// Sets the auto scale image.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The value.</param>
		public static void SetScaleLegendAutoScaleImage(DependencyObject element, RenderDataCollection value)
		{
			Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
			// Setting the image triggers the shared render-image change handler and a redraw, as
			// the other image setters in this class do.
			element.SetValue(ScaleLegendAutoScaleImageProperty, value);
		}

        /// <summary>
        /// Get the SelectedPanIndexProperty value.
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static int GetSelectedPanIndex(DependencyObject element)
        {
            Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
            // The unboxing cast cannot fail, because the property is registered as int. An element
            // that never had it set returns the registered default of 0.
            return (int)element.GetValue(SelectedPanIndexProperty);
        }

        /// <summary>
        /// Set the SelectedPanIndexProperty value.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="value"></param>
        public static void SetSelectedPanIndex(DependencyObject element, int value)
        {
            // The element must not be null.
            Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
            // No range check is made here or in the registration, so any int is stored, including
            // negative values or values past the number of pan modes. Changing this index does not
            // invalidate rendering, unlike the image properties.
            element.SetValue(SelectedPanIndexProperty, value);
        }

        /// <summary>
        /// Get the SelectedZoomIndexProperty value.
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static int GetSelectedZoomIndex(DependencyObject element)
        {
            Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
            // An unset element reads as 0, so index 0 is also the pan and zoom mode used before
            // anything is chosen.
            return (int)element.GetValue(SelectedZoomIndexProperty);
        }

        /// <summary>
        /// Set the SelectedZoomIndexProperty value.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="value"></param>
        public static void SetSelectedZoomIndex(DependencyObject element, int value)
        {
            // The element must not be null.
            Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(element, nameof(element)));
            // As with the pan index, any int is accepted with no validation, no change callback
            // and no AffectsRender flag. Code that reads it has to cope with values out of range.
            element.SetValue(SelectedZoomIndexProperty, value);
        }
    }
}
