using System;
using System.ComponentModel;
using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
	/// <summary>
	/// How a digital signal plot draws one state of its signal (written new: declared nowhere in the tree; built
	/// like <see cref="DigitalWaveformSampleStyle"/>): a line at the top for a high state, at the bottom for a low
	/// one and in the middle for an off or unknown one, in the line color and width of the signal's waveform plot.
	/// Enhanced draws the lines at the signal's emphasis locations with the emphasis width.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(NationalInstruments.UI.Converters.DigitalSignalStateStyleConverter))]
	public abstract class DigitalStateStyle : EnumObject
	{
		private static readonly DigitalStateStyle simple = new LineImpl("Simple", false);
		private static readonly DigitalStateStyle enhanced = new LineImpl("Enhanced", true);

		public static DigitalStateStyle Simple
		{
			get { return simple; }
		}

		public static DigitalStateStyle Enhanced
		{
			get { return enhanced; }
		}

		public sealed override Type UnderlyingType
		{
			get { return typeof(DigitalStateStyle); }
		}

		public abstract void Draw(object context, DigitalStateStyleDrawArgs args);

		private sealed class LineImpl : DigitalStateStyle
		{
			private readonly string name;
			private readonly bool emphasize;

			public LineImpl(string name, bool emphasize)
			{
				this.name = name;
				this.emphasize = emphasize;
			}

			public override string Name
			{
				get { return name; }
			}

			public override void Draw(object context, DigitalStateStyleDrawArgs args)
			{
				if (args == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("args");
				}
				Rectangle bounds = RectangleInternal.Contract(args.StateBounds);
				DigitalEmphasisLocations location;
				float y;
				switch (args.SignalState)
				{
					case DigitalState.ForceUp:
					case DigitalState.CompareHigh:
						location = DigitalEmphasisLocations.Top;
						y = bounds.Top;
						break;
					case DigitalState.ForceOff:
					case DigitalState.CompareUnknown:
						location = DigitalEmphasisLocations.None;
						y = bounds.Top + bounds.Height / 2;
						break;
					default:
						location = DigitalEmphasisLocations.Bottom;
						y = bounds.Bottom;
						break;
				}
				DigitalWaveformPlot waveformPlot = args.SignalPlot.WaveformPlot;
				Color color = waveformPlot == null ? Color.Yellow : waveformPlot.LineColor;
				float width = waveformPlot == null ? 1f : waveformPlot.LineWidth;
				if (emphasize && location != DigitalEmphasisLocations.None && (args.SignalPlot.EmphasisLocation & location) == location)
				{
					width = args.SignalPlot.EmphasisWidth;
				}
				PointF[] previous = new PointF[] { new PointF(bounds.Left, y) };
				PointF[] next = new PointF[] { new PointF(bounds.Right, y) };
				using (Pen pen = new Pen(color, width))
				{
					args.Graphics.DrawLine(pen, previous[0], next[0]);
				}
				args.SetTransitionInfo(previous, next);
			}
		}
	}
}
