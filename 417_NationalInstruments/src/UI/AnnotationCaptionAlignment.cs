using System;
using System.ComponentModel;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Converters;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Where the caption of an annotation stands: a bounds alignment in the plot area and the offsets from it
	/// (written new: declared nowhere in the tree; the members are those its converter and the annotation
	/// elements call).
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(AnnotationCaptionAlignmentConverter))]
	public class AnnotationCaptionAlignment
	{
		private readonly BoundsAlignment alignment;
		private readonly float xOffset;
		private readonly float yOffset;

		public AnnotationCaptionAlignment(BoundsAlignment alignment, float xOffset, float yOffset)
		{
			if (alignment == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("alignment");
			}
			this.alignment = alignment;
			this.xOffset = xOffset;
			this.yOffset = yOffset;
		}

		public BoundsAlignment Alignment
		{
			get { return alignment; }
		}

		public float XOffset
		{
			get { return xOffset; }
		}

		public float YOffset
		{
			get { return yOffset; }
		}

		public override bool Equals(object obj)
		{
			AnnotationCaptionAlignment other = obj as AnnotationCaptionAlignment;
			return other != null && other.alignment.Equals(alignment) && other.xOffset == xOffset && other.yOffset == yOffset;
		}

		public override int GetHashCode()
		{
			return alignment.GetHashCode() ^ xOffset.GetHashCode() ^ (yOffset.GetHashCode() << 1);
		}
	}
}
