using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.Editor.UserSettings;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Media;

namespace NationalInstruments.Restricted.TextCode.Design.Internal.MarkerGutter
{
	/// <summary>
	/// Represents a marker in the TextCode marker gutter.
	/// </summary>
	internal sealed class TextCodeMarker : ITextCodeMarker
	{
		/// <summary>
		/// Offset applied to this marker's Z-index.
		/// </summary>
		internal const int ZIndexOffset = 5;
		private readonly int _classIndex;
		private readonly EditorUserSettingsManager _editorUserSettingsManager;
		private readonly Action<ITextCodeMarker, bool, ITextOffsetRange> _doHighlightRange;
		private readonly Action<ITextCodeMarker> _doUpdateHighlightMarkersIndex;
		private readonly List<ITextCodeMarkerInfo> _markerInfos = new List<ITextCodeMarkerInfo>();

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="classIndex">Specifies the User Editor Class for this marker</param>
		/// <param name="editorUserSettingsManager">Manages settings which control aspects of the XML user interface</param>
		/// <param name="highlightRange">The delegate to call to do the range highlighting</param>
		/// <param name="updateHighlightMarkersIndex">The delegate to call to update highlight markers index</param>
		private TextCodeMarker(int classIndex, EditorUserSettingsManager editorUserSettingsManager, Action<ITextCodeMarker, bool, ITextOffsetRange> highlightRange, Action<ITextCodeMarker> updateHighlightMarkersIndex)
		{
			_classIndex = classIndex;
			_editorUserSettingsManager = editorUserSettingsManager;
			_doHighlightRange = highlightRange;
			_doUpdateHighlightMarkersIndex = updateHighlightMarkersIndex;
		}

		/// <summary>
		/// Factory method to create TextCode marker and validate the delegate arguments.
		/// </summary>
		/// <param name="classIndex">Specifies the User Editor Class for this marker.</param>
		/// <param name="editorUserSettingsManager">Manages settings which control aspects of the XML user editor.</param>
		/// <param name="left">The distance between the owner's inner left edge of the gutter and this marker.</param>
		/// <param name="top">The distance between the owner's inner top edge of the gutter and this marker.</param>
		/// <param name="width">The width of this marker. Default value is the width set in resources.</param>
		/// <param name="height">The height of this marker. Default value is the height set in resources.</param>
		/// <param name="highlightRange">The delegate to call to do the range highlighting.</param>
		/// <param name="updateHighlightMarkersIndex">The delegate to call to update highlight markers index.</param>
		internal static ITextCodeMarker Create(int classIndex, EditorUserSettingsManager editorUserSettingsManager, double left, double top, double width, double height, Action<ITextCodeMarker, bool, ITextOffsetRange> highlightRange, Action<ITextCodeMarker> updateHighlightMarkersIndex)
		{
			// Only the delegates are checked; a null settings manager is accepted here and reaches
			// GetBrushForColor on the first add.
			Verifier.VerifyArgumentIsNotNull(highlightRange, "highlightRange");
			Verifier.VerifyArgumentIsNotNull(updateHighlightMarkersIndex, "updateHighlightMarkersIndex");

			// Position and size are set through the private setters here and cannot change after
			// creation.
			return new TextCodeMarker(classIndex, editorUserSettingsManager, highlightRange, updateHighlightMarkersIndex)
			{
				Left = left,
				Top = top,
				Width = width,
				Height = height,
			};
		}

		internal EditorUserSettingsManager EditorUserSettingsManager
		{
			get
			{
				return _editorUserSettingsManager;
			}
		}

		internal Action<ITextCodeMarker, bool, ITextOffsetRange> DoHighlightRange
		{
			get
			{
				return _doHighlightRange;
			}
		}

		internal Action<ITextCodeMarker> DoUpdateHighlightMarkersIndex
		{
			get
			{
				return _doUpdateHighlightMarkersIndex;
			}
		}

		internal IEnumerable<ITextCodeMarkerInfo> MarkerInfos
		{
			get
			{
				return _markerInfos;
			}
		}

		internal int HighlightMarkerInfoIndex { get; private set; }

		/// <summary>
		/// HighestMarkerType only ever rises, compared by the enum's numeric value, so the enum
		/// order sets the ranking of severity.
		/// </summary>
		private void CheckAndSetHighestMarkerType(ITextCodeMarkerInfo markerInfo)
		{
			var thisMarkerType = markerInfo.TextCodeMarkerType;
			var currentMarkerType = (int)HighestMarkerType;
			if ((int)thisMarkerType > currentMarkerType)
			{
				HighestMarkerType = markerInfo.TextCodeMarkerType;
			}
		}

		private void RefreshProperties(TextCodeMarkerInfo markerInfo)
		{
			CheckAndSetHighestMarkerType(markerInfo);
			// The brush is recomputed after every add, so Background always matches the most
			// severe info added so far.
			Background = HighestMarkerType.GetBrushForColor(EditorUserSettingsManager);
		}

		/// <summary>
		/// The distance between the owner's inner top edge of the gutter and this marker.
		/// </summary>
		public double Top { get; private set; }

		/// <summary>
		/// The distance between the owner's inner left edge of the gutter and this marker.
		/// </summary>
		public double Left { get; private set; }

		/// <summary>
		/// Width of the marker. Default value is the width set in resources.
		/// </summary>
		public double Width { get; private set; }

		/// <summary>
		/// Height of the marker. Default value is the height set in resources.
		/// </summary>
		public double Height { get; private set; }

		/// <summary>
		/// Specifies the color of the marker. Default value comes from the resources.
		/// </summary>
		public Brush Background { get; private set; }

		/// <summary>
		/// The User Editor Class that this marker is for.
		/// </summary>
		public int ClassIndex
		{
			get
			{
				return _classIndex;
			}
		}

		/// <summary>
		/// The highest marker type among all markers on this line.
		/// </summary>
		public TextCodeMarkerType HighestMarkerType { get; private set; }

		/// <summary>
		/// Adds the message to the marker.
		/// </summary>
		/// <param name="line">The number of the line that contains the message.</param>
		/// <param name="message">The message.</param>
		/// <param name="textOffsetRange">The text offset range.</param>
		public void AddMessage(int line, IMessage message, ITextOffsetRange textOffsetRange)
		{
			var markerInfo = new TextCodeMarkerInfo(line, message, textOffsetRange);
			_markerInfos.Add(markerInfo);
			RefreshProperties(markerInfo);
		}

		/// <summary>
		/// Adds the marker for a location.
		/// </summary>
		/// <param name="line">The number of the line that contains the message.</param>
		/// <param name="textCodeMarkerType">The type of the marker.</param>
		/// <param name="textOffsetRange">The text offset range.</param>
		/// <param name="message">The message.</param>
		public void AddMarker(int line, TextCodeMarkerType textCodeMarkerType, ITextOffsetRange textOffsetRange, string message)
		{
			var markerInfo = new TextCodeMarkerInfo(line, textCodeMarkerType, textOffsetRange, message);
			_markerInfos.Add(markerInfo);
			RefreshProperties(markerInfo);
		}

		/// <summary>
		/// Does the highlight by calling the passed in delegate.
		/// </summary>
		public void HighlightCurrentLocation()
		{
			// Only infos of the current highest type take part in the cycle, so a line with one
			// error and two warnings cycles through the error alone.
			var actualMarkerInfos = _markerInfos.Where(mi => mi.TextCodeMarkerType == HighestMarkerType);
			var infoCount = actualMarkerInfos.Count();
			// The index can lie past the filtered set if it was advanced while fewer infos of the
			// new highest type existed; this click then only rewinds to zero and highlights
			// nothing.
			if (HighlightMarkerInfoIndex >= infoCount)
			{
				ResetHighlightMarkerInfoIndex();
				return;
			}
			// The update delegate runs before the index advances, so it sees the index of the
			// range about to be highlighted.
			DoUpdateHighlightMarkersIndex(this);
			var markerInfo = actualMarkerInfos.ElementAt(HighlightMarkerInfoIndex);
			bool resetMarker = false;
			// The index advances before the highlight, so the next click takes the next range.
			// Once the last range has been taken it wraps to zero and resetMarker reports that the
			// cycle has closed.
			if (++HighlightMarkerInfoIndex >= infoCount)
			{
				ResetHighlightMarkerInfoIndex();
				resetMarker = true;
			}

			// Infos without a range still consume a step of the cycle but highlight nothing.
			if (markerInfo.TextOffsetRange == null)
			{
				return;
			}
			DoHighlightRange(this, resetMarker, markerInfo.TextOffsetRange);
		}

		/// <summary>
		/// Resets HighlightMarkerInfoIndex to zero.
		/// </summary>
		public void ResetHighlightMarkerInfoIndex()
		{
			HighlightMarkerInfoIndex = 0;
		}

		/// <summary>
		/// Gets the ToolTip string combined with all ToolTip strings.
		/// </summary>
		/// <returns>The string combined with all ToolTip strings of this marker.</returns>
		public string GetToolTip()
		{
			var resultString = new StringBuilder();
			var counter = 0;
			// Messages are joined in the order they were added, one per line, with no trailing
			// newline; an empty marker gives an empty string.
			foreach (var markerInfo in _markerInfos)
			{
				if (counter > 0)
				{
					resultString.Append(Environment.NewLine);
				}
				resultString.Append(markerInfo.MessageText);
				counter++;
			}
			return resultString.ToString();
		}
	}
}
