using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// ViewModel for the sequence structure
	/// </summary>
	public class FlatSequenceDiagramViewModel : SequenceStructureDiagramViewModel
	{
		/// <summary>
		/// Initializes a new <see cref="FlatSequenceDiagramViewModel"/>
		/// </summary>
		/// <param name="diagram">SourceModel diagram for this diagram</param>
		public FlatSequenceDiagramViewModel(FlatSequenceDiagram diagram)
			: base(diagram)
		{
		}

		/// <summary>
		/// Builds the resource name from the element's runtime type name, a position infix and an
		/// optional "_holes" suffix; the frame image takes no suffix, the holes image takes
		/// "_holes".
		/// </summary>
		private string GetUriPath(bool forFrame)
		{
			string uriPath = "Design/Resources/" + Element.GetType().Name;

			string frameTypeInfix = string.Empty;
			// Any position not listed, including an unexpected value, falls back to the "_only"
			// images, so a resource name is always produced.
			switch (Position)
			{
				case DiagramPosition.Left:
					frameTypeInfix = "_left";
					break;
				case DiagramPosition.Right:
					frameTypeInfix = "_right";
					break;
				case DiagramPosition.Middle:
					frameTypeInfix = "_middle";
					break;
				case DiagramPosition.Only:
				default:
					frameTypeInfix = "_only";
					break;
			}

			// Example: a middle frame's holes image is
			// "Design/Resources/FlatSequenceDiagram_middle_holes".
			string holesToken = forFrame ? string.Empty : "_holes";

			// NOTE: For example, an 'only frame' uses the
			// "Design/Resources/FlatSequenceDiagram_only" resource.
			return string.Concat(uriPath, frameTypeInfix, holesToken);
		}

		/// <inheritdoc/>
		public override IEnumerable<RenderData> RenderData
		{
			// Yields two layers in order, frame first and then holes, so the holes image draws
			// over the frame. Both share the parent's border opacity and the same slicing. The
			// holes layer snaps its tiles so the repeated pattern is not stretched.
			get
			{
				// Flat sequence does not have text like Timed Loop.

				// Top (or bottom?) border
				yield return new ViewModelImageData(this)
				{
					ImageUri = new ResourceUri(GetType(), GetUriPath(true)),
					Opacity = ParentViewModel.BorderOpacity,
					Slicing = GetSlicing(),
					HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,
					VerticalAlignment = System.Windows.VerticalAlignment.Stretch,
					Stretch = System.Windows.Media.Stretch.Fill,
				};

				// Top (or bottom?) hole border
				yield return new ViewModelImageData(this)
				{
					ImageUri = new ResourceUri(GetType(), GetUriPath(false)),
					Opacity = ParentViewModel.BorderOpacity,
					Slicing = GetSlicing(),
					HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,
					VerticalAlignment = System.Windows.VerticalAlignment.Stretch,
					SlicingStretchMode = SlicingStretchMode.SnapTiles
				};
			}
		}
	}
}
