using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives.Tables
{
	/// <summary>
	/// Defines a set of attached properties to provide minimal rendering opportunities to deriving
	/// classes that don't have them.
	/// </summary>
	/// <remarks>
	/// This type is a helper type used for rendering styling without requiring a dependency on the
	/// rest of controls. Since a normal WPF style would require dependencies on many controls assemblies,
	/// this allows us to provide basic styling opportunities at the lowest common denominator.
	/// </remarks>
	public static class TabularViewRenderProperties
	{
		/// <summary>
		/// The field is assigned here rather than inline so registration happens once, before any
		/// accessor can read it.
		/// </summary>
		static TabularViewRenderProperties()
		{
			// The default is null, so an element with no value set gets no corner image.
			// AffectsRender makes every change invalidate the element's rendering, and the change
			// callback runs the image handling shared with CommonRenderProperties.
			CornerImageProperty = DependencyProperty.RegisterAttached(
				"CornerImage",
				typeof(RenderDataCollection),
				typeof(TabularViewRenderProperties),
				new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CommonRenderProperties.HandleRenderImageChanged));
		}

		/// <summary>
		/// Gets the attached property value.
		/// </summary>
		/// <param name="element">The dependency object on which to get the value.</param>
		/// <returns>A RenderDataCollection.</returns>
		public static RenderDataCollection GetCornerImage(DependencyObject element)
		{
			// An element must be given; the value itself may be null when reading back.
			DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
			return (RenderDataCollection)element.GetValue(CornerImageProperty);
		}

		/// <summary>
		/// Sets the attached property value.
		/// </summary>
		/// <param name="element">The dependency object on which to set the value.</param>
		/// <param name="value">The value to set.</param>
		public static void SetCornerImage(DependencyObject element, RenderDataCollection value)
		{
			// Only the element is validated; passing a null value clears the image back to the
			// default.
			DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
			element.SetValue(CornerImageProperty, value);
		}

		/// <summary>
		/// Identifies the CornerImage render attached property.
		/// </summary>
		public static readonly DependencyProperty CornerImageProperty;
	}
}
