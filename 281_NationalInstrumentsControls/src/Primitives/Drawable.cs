using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// Exposes a lightweight object, with minimal framework support, with which to render other framework elements that
	/// are consumer specific. This class exposes some of the features of a UIElement (visual tree structure, an internal
	/// size agreement pass, and a basic OnRender mechanism). This class can be used in lieu of UIElements when large
	/// quantities (combinatorial) of rendering objects need to make up complex rendering sets without the overhead of
	/// visual element collections exhausting framework resources.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public abstract class Drawable : FrameworkElement, IDrawable
	{
		// Drawable Dependency Properties
		
		/// <summary>Registers a dependency property as backing store for the RenderContext attached property.</summary>
		public static readonly DependencyProperty RenderContextProperty = DependencyProperty.RegisterAttached(
			"RenderContext", typeof(object), typeof(Drawable), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

		
		/// <summary>Returns the value of the RenderContext attached property.</summary>
		/// <param name="element">The object to assign the property value to.</param>
		/// <returns>Value of RenderContext.</returns>
		public static object GetRenderContext(UIElement element)
		{
			DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
			return element.GetValue(RenderContextProperty);
		}
		
		/// <summary>Sets the value of the RenderContext attached property.</summary>
		/// <param name="element">The object to assign the property value to.</param>
		/// <param name="value">The value to assign to the attached property.</param>
		public static void SetRenderContext(UIElement element, object value)
		{
			DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
			element.SetValue(RenderContextProperty, value);
		}


		/// <summary>
		/// Returns <see langword="true"/> if the element has the capability to actually draw itself.
		/// </summary>
		/// <param name="element">uielement to check.</param>
		/// <returns><see langword="true"/> if a render context is set on the element; otherwise, <see langword="false"/>.</returns>
		public static bool InBitmapRenderingContext(UIElement element)
		{
			// An element draws into a bitmap or drawing context exactly when a render context is in force for it.
			return GetPrepareForRender(element);
		}

		/// <summary>
		/// Returns <see langword="true"/> if the element has the capability to actually draw itself.
		/// </summary>
		/// <param name="element">uielement to check.</param>
		/// <returns><see langword="true"/> if a render context is set on the element; otherwise, <see langword="false"/>.</returns>
		public static bool GetPrepareForRender(UIElement element)
		{
			// RenderContext inherits down the tree, so an element counts as ready to draw when it
			// or any ancestor sets one.
			return GetRenderContext(element) != null;
		}

		/// <summary>
		/// Invokes the Invalidate method when a property used for rendering is changed.
		/// </summary>
		/// <param name="d">Dependency object for which the event is fired.</param>
		/// <param name="e">Arguments for the event.</param>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Matches delegate definition.")]
		[SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
		protected static void OnRenderPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var drawable = d.AssertType<Drawable>();
			// The check uses reference inequality, so boxed values that are equal but distinct
			// objects still invalidate.
			if (e.OldValue != e.NewValue)
			{
				// Invalidate also raises Invalidated, so listeners redraw along with the visual.
				drawable.Invalidate();
			}
		}

		/// <summary>
		/// Invokes the InvalidateVisual method when the property used for layout is changed.
		/// </summary>
		/// <param name="d">Dependency object for which the event is fired.</param>
		/// <param name="e">Arguments for the event.</param>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Matches delegate definition.")]
		[SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
		protected static void OnLayoutPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var drawable = d.AssertType<Drawable>();
			if (e.OldValue != e.NewValue)
			{
				// This only re-renders and raises no Invalidated, unlike the render and measure
				// handlers.
				drawable.InvalidateVisual();
			}
		}

		/// <summary>
		/// Invokes the InvalidateMeasure and Invalidate methods when the property used for measure is changed.
		/// </summary>
		/// <param name="d">Dependency object for which the event is fired.</param>
		/// <param name="e">Arguments for the event.</param>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "Matches delegate definition.")]
		[SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
		protected static void OnMeasurePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var drawable = d.AssertType<Drawable>();
			if (e.OldValue != e.NewValue)
			{
				// Measure is invalidated first so that the re-render that follows sees the new
				// size.
				drawable.InvalidateMeasure();
				drawable.Invalidate();
			}
		}

		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
		static Drawable()
		{
			// The metadata overrides must run before any instance exists, so they sit in the
			// static constructor.
			InitializeType();
		}

		/// <summary>
		/// Overrides the default metadata of inherited properties for this type.
		/// </summary>
		private static void InitializeType()
		{
			// IsHitTestVisible is not inherited.
			UIElement.IsHitTestVisibleProperty.OverrideMetadata(typeof(Drawable), new UIPropertyMetadata(false));

			// Drawables take a relative width of 1 and a flat radial layout by default inside the
			// relative panels.
			RelativePanel.RelativeWidthProperty.OverrideMetadata(typeof(Drawable), new PropertyMetadata(1d));
			RelativeRadialScalePanel.LayoutModeProperty.OverrideMetadata(typeof(Drawable), new PropertyMetadata(RadialLayoutMode.Flat));
		}

		/// <inheritdoc />
		protected override void OnVisualParentChanged(DependencyObject oldParent)
		{
			// The handler is moved from the old panel to the new one so a detached drawable does
			// not keep reacting to, or being held by, its former parent.
			base.OnVisualParentChanged(oldParent);

			(oldParent as RelativePanel).IfNotNull(panel => panel.LayoutChanging -= OnParentLayoutChanging);
			(VisualParent as RelativePanel).IfNotNull(panel => panel.LayoutChanging += OnParentLayoutChanging);
		}

		/// <summary>
		/// Invokes the InvalidateVisual method to re-render this object.
		/// </summary>
		protected void Invalidate()
		{
			// InvalidateVisual runs before listeners are notified, so the visual is already marked
			// dirty when they respond.
			this.InvalidateVisual();
			OnInvalidated(EventArgs.Empty);
		}

		/// <summary>
		/// Nothing is done here because drawables take their size from the panel's own layout pass.
		/// </summary>
		void IDrawable.ArrangeForRender(Size finalSize)
		{
		}

		void IDrawable.Render(DrawingContext drawingContext)
		{
			this.OnRender(drawingContext);
		}

		/// <summary>Occurs when something invalidates the object.</summary>
		public event EventHandler Invalidated;

		/// <summary>Raises the Invalidated event.</summary>
		/// <param name="e">The arguments of the event that contain the event data.</param>
		protected virtual void OnInvalidated(EventArgs e)
		{
			DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
			// A CompareExchange with null reads the delegate atomically, so a handler removed on
			// another thread between the check and the call cannot cause a null call.
			Interlocked.CompareExchange(ref Invalidated, null, null)
				.IfNotNull(handlers => handlers(this, e));
		}
		
		private void OnParentLayoutChanging(object sender, EventArgs e)
		{
			this.InvalidateVisual();
		}
	}
}
