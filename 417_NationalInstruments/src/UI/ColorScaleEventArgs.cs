namespace NationalInstruments.UI
{
	using System;
	using System.Diagnostics;

    /// <summary>
	/// Provides information about a <see cref="ColorScale"/> category event.
	/// </summary>
	/// <remarks>
	/// The <see cref="ColorScaleEventArgs"/> type provides data about 
	/// events that affect a <see cref="ColorScale"/>.
	/// </remarks>
	[DebuggerDisplay(@"\{ColorScale={ColorScale}}")]
	public class ColorScaleEventArgs : EventArgs
    {
        /// <summary>
        /// The action defaults to GraphAction.Programmatic when only a color scale is supplied.
        /// </summary>
        GraphAction action;
        ColorScale colorScale;

        /// <summary>
		/// Initializes a new instance of the ColorScaleEventArgs class.
		/// </summary>
		/// <param name="colorScale">
		/// The color scale affected.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <para><i>colorScale</i> is a null reference (<b>Nothing</b> in Visual Basic).</para>
		/// </exception>
		public ColorScaleEventArgs(ColorScale colorScale) : this(colorScale, GraphAction.Programmatic)
		{
		}

		/// <summary>
		/// Initializes a new instance of the ColorScaleEventArgs class.
		/// </summary>
		/// <param name="colorScale">
		/// The color scale affected.
		/// </param>
		/// <param name="action">
		/// Information about what initiated the action on the <see cref="ColorScale"/>.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <para><i>colorScale</i> is a null reference (<b>Nothing</b> in Visual Basic).</para>
		/// </exception>
		/// <exception cref="ArgumentException">
		/// <para><i>action</i> is not a valid value for the <see cref="GraphAction"/> enumeration.</para>
		/// </exception>
		public ColorScaleEventArgs(ColorScale colorScale, GraphAction action)
		{
			// Null is rejected up front so ToString and handlers can dereference ColorScale
			// without checks.
			if (colorScale == null)
				throw Restricted.ExceptionBuilderBase.ArgumentNull("colorScale");

			// Enum.IsDefined rejects casted integers outside the enumeration, so Action always
			// holds a named GraphAction value.
			if (!Enum.IsDefined(typeof(GraphAction), action))
				throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("action", (int)action, typeof(GraphAction));

			this.action = action;
			this.colorScale = colorScale;
		}

		/// <summary>
		/// Gets a reference to the <see cref="ColorScale"/>.
		/// </summary>
		/// <value>A reference to the <see cref="ColorScale"/>.</value>
		public ColorScale ColorScale
		{
			get
			{
				return colorScale;
			}
		}

		/// <summary>
		/// Gets what initiated the action on the <see cref="ColorScale"/>.
		/// </summary>
		/// <value>The action that affected the <see cref="ColorScale"/>.</value>
		public GraphAction Action 
		{
			get 
			{
				return action;
			}
		}

		/// <include file='CommonDocs.xml' path='CommonDocs/ToString[@name="ColorScale"]/*' />
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
		    // The list separator comes from the current culture, so with a comma separator a range
		    // of 0 to 10 prints as "ColorScaleEventArgs: ColorScale={Minimum=0,Maximum=10}".
		    return string.Format(
		        System.Globalization.CultureInfo.CurrentCulture,
		        "{0}: ColorScale={{Minimum={1}{2}Maximum={3}}}",
		        GetType().Name,
		        ColorScale.Range.Minimum,
		        System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator,
		        ColorScale.Range.Maximum);

		}
    }
}
