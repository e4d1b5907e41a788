using System;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
	/// <summary>
	/// A style that draws the transition between two samples of a digital waveform (the other piece of this class,
	/// written new: its members are those the nested styles override and the plot elements call). The code of a
	/// style is the width of its transition in pixels: 0 for a straight edge, 8 for a sloped one.
	/// </summary>
	public abstract partial class DigitalWaveformSampleTransitionStyle
	{
		private static readonly DigitalWaveformSampleTransitionStyle StraightEdgeStyle = new StraightEdgeSampleStyle();
		private static readonly DigitalWaveformSampleTransitionStyle SlopedEdgeStyle = new SlopedEdgeTransitionStyle();

		/// <summary>Initializes a transition style.</summary>
		protected DigitalWaveformSampleTransitionStyle()
		{
		}

		/// <summary>Draws the transition between the previous and the next points of the arguments.</summary>
		public abstract void Draw(object graphics, DigitalWaveformSampleTransitionStyleDrawArgs args);

		/// <summary>The code of the style: the width of its transition in pixels.</summary>
		public abstract int Code { get; }

		/// <summary>All transition styles are values of one enumeration.</summary>
		public sealed override Type UnderlyingType
		{
			get { return typeof(DigitalWaveformSampleTransitionStyle); }
		}

		/// <summary>The transition drawn as a vertical edge.</summary>
		public static DigitalWaveformSampleTransitionStyle StraightEdge
		{
			get { return StraightEdgeStyle; }
		}

		/// <summary>The transition drawn as sloped edges.</summary>
		public static DigitalWaveformSampleTransitionStyle SlopedEdge
		{
			get { return SlopedEdgeStyle; }
		}

		/// <summary>The width of the transition, checked to be non-negative (a derived style gives it).</summary>
		internal int GetValidTransitionWidth()
		{
			if (Code < 0)
			{
				throw ExceptionBuilder.ArgumentOutOfRangeNegative("Code");
			}
			return Code;
		}
	}
}
