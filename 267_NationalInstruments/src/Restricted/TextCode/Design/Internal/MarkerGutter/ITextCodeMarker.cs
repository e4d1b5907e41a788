using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.TextCode.Design.Internal.MarkerGutter
{
	/// <summary>
	/// Is being implemented by the different marker implementations.
	/// </summary>
	internal interface ITextCodeMarker
	{
        /// <summary>
        /// Gets the top.
        /// </summary>
        /// <value>The top.</value>
        double Top { get; }

        /// <summary>
        /// Gets the left.
        /// </summary>
        /// <value>The left.</value>
        double Left { get; }

        /// <summary>
        /// Gets the width.
        /// </summary>
        /// <value>The width.</value>
        double Width { get; }

        /// <summary>
        /// Gets the height.
        /// </summary>
        /// <value>The height.</value>
        double Height { get; }

        /// <summary>
        /// Gets the background.
        /// </summary>
        /// <value>The background.</value>
        Brush Background { get; }

        /// <summary>
        /// Gets the class index.
        /// </summary>
        /// <value>The class index.</value>
        int ClassIndex { get; }

		/// <summary>
		/// Gets the highest marker type.
		/// </summary>
		/// <value>The highest marker type.</value>
		TextCodeMarkerType HighestMarkerType { get; }

        /// <summary>
        /// Adds a message to the marker.
        /// </summary>
        /// <param name="line">The line.</param>
        /// <param name="message">The message.</param>
        /// <param name="textOffsetRange">The text offset range.</param>
        void AddMessage(int line, IMessage message, ITextOffsetRange textOffsetRange);

        /// <summary>
        /// Adds a marker to the marker.
        /// </summary>
        /// <param name="line"> The line.</param>
        /// <param name="textCodeMarkerType">Type of the text code marker.</param>
        /// <param name="textOffsetRange">The text offset range.</param>
        /// <param name="message"> The message. </param>
        void AddMarker(int line, TextCodeMarkerType textCodeMarkerType, ITextOffsetRange textOffsetRange, string message);

        ///<summary>
        /// Highlights the current location in BreakPoint scenario.
        ///</summary>
        void HighlightCurrentLocation();

	    /// <summary>
	    /// Resets the highlight marker info index.
	    /// </summary>
	    void ResetHighlightMarkerInfoIndex();

	    /// <summary>
		/// Returns the tooltip to show.
		/// </summary>
		/// <returns> The string to show.</returns>
		string GetToolTip();
	}
}
