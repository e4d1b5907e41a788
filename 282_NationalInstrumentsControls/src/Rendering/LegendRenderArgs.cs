namespace NationalInstruments.Controls.Rendering
{
	/// <summary>
	/// Encapsulates an <see cref="IRenderTarget"/> to specify where a <see cref="Renderer"/> should render within the plot's legend.
	/// </summary>
	public class LegendRenderArgs : RenderArgs
	{
		private readonly global::System.Windows.Size _privateBackingFieldForProperty_GlyphSize;

		private readonly global::System.Object _privateBackingFieldForProperty_Context;

		/// <summary>
		/// Returns a <see cref="global::System.String"/> that represents the current <see cref="global::System.Object"/>.
		/// </summary>
		public override global::System.String ToString()
		{
			// Appends the glyph size to the base description so legend arguments can be told apart
			// from graph arguments in diagnostics.
			return global::NationalInstruments.Restricted.CommonExtensions.FormatWithCurrentCulture("{0}, GlyphSize={1}", base.ToString(), GlyphSize);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LegendRenderArgs"/> class.
		/// </summary>
		/// <exception cref="global::System.ArgumentNullException">
		/// <paramref name="context"/> is a null reference (Nothing in Visual Basic).
		/// </exception>
		public LegendRenderArgs(global::NationalInstruments.Controls.Rendering.IRenderTarget renderTarget, global::System.Windows.Size glyphSize, global::System.Object context)
			: base(renderTarget)
		{
			global::NationalInstruments.Restricted.Guard<global::System.Windows.Size> guardExpression_0 = global::NationalInstruments.Restricted.DalneLix.GuardParam(glyphSize, "glyphSize");
			// The size must be non-empty and not the default 0x0, since a legend glyph with no
			// area cannot be drawn into; an empty or zero size throws.
			guardExpression_0.Satisfies(!glyphSize.IsEmpty && glyphSize != default(global::System.Windows.Size), "Size cannot be empty.");
			// Context is required because renderers pass it to the render target when creating
			// resources.
			global::NationalInstruments.Restricted.DalneLix.NotNull(global::NationalInstruments.Restricted.DalneLix.GuardParam(context, "context"));
			_privateBackingFieldForProperty_GlyphSize = glyphSize;
			_privateBackingFieldForProperty_Context = context;
		}

		/// <summary>
		/// Gets the glyph size as a size that width and height.
		/// </summary>
		public global::System.Windows.Size GlyphSize
		{
			get { return _privateBackingFieldForProperty_GlyphSize; }
		}

		/// <summary>
		/// Gets an opaque context passed by the caller.
		/// </summary>
		/// <remarks>
		/// The renderer is required to pass the <see cref="Context"/> to <see cref="IRenderTarget"/> when creating resources.
		/// </remarks>
		public global::System.Object Context
		{
			get { return _privateBackingFieldForProperty_Context; }
		}
	}
}
