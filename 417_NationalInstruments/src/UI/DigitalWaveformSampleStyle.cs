using System;
using System.Xml.Serialization;
using System.Drawing;
using System.ComponentModel;

using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.UI;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Provides extensibility so that the <see cref="DigitalState"/>, <see cref="DigitalWaveformPlot"/>,
	/// and/or <see cref="DigitalWaveformPlot.Samples"/> rendering can be customized.
	/// </summary>
    [Serializable()]
    [TypeConverter(typeof(NationalInstruments.UI.Converters.DigitalWaveformStateStyleConverter))]
	public abstract class DigitalWaveformSampleStyle : EnumObject
	{
		#region Static Members

		/// <summary>
		/// One shared instance, returned by the Simple property, so every caller gets the same
		/// object.
		/// </summary>
		private static readonly DigitalWaveformSampleStyle SimpleStyle = new SimpleImpl();

		#endregion

		#region Virtual Instance Methods

        /// <summary>
        /// Draws the sample.
        /// </summary>
        /// <param name="context">An object describing the context of the operation</param>
        /// <param name="args">Style draw information.</param>
		public abstract void DrawSample(object context, DigitalWaveformSampleStyleDrawArgs args);

        /// <summary>
        /// Draws the sample and then its label.
        /// </summary>
        /// <param name="context">An object describing the context of the operation</param>
        /// <param name="args">Style draw information.</param>
        public void Draw(object context, DigitalWaveformSampleStyleDrawArgs args)
        {
            // The sample is drawn first so that the label and its background are painted over the
            // waveform lines.
            DrawSample(context, args);
            // DrawLabel is virtual, so a subclass can change or suppress the label without
            // touching DrawSample.
            DrawLabel(context, args);
        }

		/// <summary>
		/// Draws the label of the sample.
		/// </summary>
		/// <param name="context">An object describing the context of the operation</param>
		/// <param name="args">Style draw information.</param>
		public virtual void DrawLabel(
            object context, DigitalWaveformSampleStyleDrawArgs args)
		{			
            if (args == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("args");
            }

			// This value is needed to test that a label fits in the LabelBounds.
            string sampleLabelString = "1";
            Font labelFont = args.WaveformPlot.SampleLabelFont;
			// If even a one-character label does not fit in LabelBounds, nothing is drawn at all.
			SizeF labelStringSize = args.Graphics.MeasureString(sampleLabelString, labelFont);
            Rectangle validBounds = args.LabelBounds;
			// The fit test is strict: text exactly as wide or as tall as the bounds counts as not
			// fitting.
			if (SizeCanFit(validBounds.Size, labelStringSize))
			{
				// get the colors and create the brushes.
                Color foreColor = args.WaveformPlot.SampleLabelForeColor;
                Color backColor = args.WaveformPlot.SampleLabelBackColor;
                bool drawString = true;
                using (Brush backBrush = new SolidBrush(backColor))
                using (Brush foreBrush = new SolidBrush(foreColor))
                {
                    // Get sample maximum label text
                    String sampleMaxString = args.WaveformPlot.SampleLabelFormat.GetValidLabel(args.WaveformPlot, args.Sample);

                    // get string size
                    SizeF sampleMaxStringSize = args.Graphics.MeasureString(sampleMaxString, labelFont);

                    // find out how much text we can fit for a max label
                    if (!SizeCanFit(validBounds.Size, sampleMaxStringSize))
                    {
                        // decrement the sample label String, adding the ellipsis
                        sampleMaxString = sampleMaxString.Remove(sampleMaxString.Length - 1, 1) + "..";

                        // decrement until the case adjusted (with ellipsis) sample label String fits within bounds
                        while (sampleMaxString.Length > 2 && !SizeCanFit(validBounds.Size, sampleMaxStringSize))
                        {
                            // Removes the character just before the trailing "..", so "ABCDE" goes
                            // "ABCD..", "ABC..", "AB..", "A..", "..". The loop stops when the text
                            // fits or only ".." is left.
                            sampleMaxString = sampleMaxString.Remove(sampleMaxString.Length - 3, 1);
                            // The text is measured again after each step, so the centring below
                            // uses the size of the final shortened text.
                            sampleMaxStringSize = args.Graphics.MeasureString(sampleMaxString, labelFont);
                        }
                        // When only the ellipsis is left, the label is dropped entirely rather
                        // than drawn as "..". A one-character label that does not fit ends up here
                        // directly.
                        if (sampleMaxString.Length == 2)
                        {
                            drawString = false;
                        }
                    }

                    if (drawString)
                    {
                        // calculate the top left coordinates
                        float x = (validBounds.Width - sampleMaxStringSize.Width) / 2;
                        float y = (validBounds.Height - sampleMaxStringSize.Height) / 2;
                        PointF rectPoint = new PointF(validBounds.X + x, validBounds.Y + y);
                        
                        // Only fill a rectangle if we know the Element has a different BackColor
                        if (args.WaveformPlot.Element.BackColor != backColor)
                        {
                            // The background box is rounded to whole pixels from the text's
                            // position and measured size.
                            args.Graphics.FillRectangle(backBrush, Rectangle.Round(new RectangleF(rectPoint, sampleMaxStringSize)));
                        }
                        args.Graphics.DrawString(sampleMaxString, labelFont, foreBrush, rectPoint);
                    }
				}
			}
		}
		#endregion

		#region Utility Methods

		/// <summary>
		/// TopBottom marks a sample whose states do not all map to the same line. It is drawn as
		/// two lines.
		/// </summary>
		private enum LineLocation
		{
			Top	= 0,
			Bottom = 1,
			Middle = 2,
			TopBottom = 3
		}

		/// <summary>
		/// Both dimensions must be strictly smaller than the base size.
		/// </summary>
		private static bool SizeCanFit(Size baseSize, SizeF testSize)
		{
			return (testSize.Width < baseSize.Width &&
				testSize.Height < baseSize.Height);
		}

		/// <summary>
		/// Returns points that are used to draw the sample.
		/// </summary>
		/// <param name="stateBounds">The pixel based bounds that the state should be drawn to.</param>
		/// <param name="sample">
		/// The sample whose points should be retrieved.
		/// </param>
		/// <param name="previousPoints">
		/// The points that approach the sample or the points leaving the previous sample.
		/// </param>
		/// <param name="nextPoints">
		/// The points after the ends of lines.
		/// </param>
		/// <param name="lineWidth">The width of the line to be drawn</param>
		public virtual void GetSamplePoints(
            Rectangle stateBounds, DigitalWaveformSample sample, float lineWidth, 
            out PointF[] previousPoints, out PointF[] nextPoints)
		{
            if (sample == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("sample");
            }
            if (lineWidth < 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("lineWidth");
            }

            // If the sample has no states, both arrays are empty, so nothing is drawn and the
            // lengths still match.
            previousPoints = new PointF[0];
            nextPoints = new PointF[0];

            if (sample.States.Count > 0)
			{
                LineLocation lineLocation = GetLineLocation(sample);
                stateBounds = RectangleInternal.Contract(stateBounds);
				int adjust;
				// Pens thinner than 2 pixels are not offset.
				if (lineWidth < 2)
				{
					adjust = 0;
				}
				else
				{
					// Fractional widths are truncated, so 3.5 becomes 3.
					adjust = (int)Math.Floor(lineWidth);
				}

				int topAdjust;
				int bottomAdjust;
				// The offset is split between the top and bottom edges, and an even width takes
				// one pixel off the bottom share. Width 4 gives top 2 and bottom 1. Width 3 gives
				// 1 and 1. Width 2 gives 1 and 0. This moves the top and bottom lines inward so a
				// thick pen stays within the state bounds.
				topAdjust = bottomAdjust = adjust / 2;
				if (adjust % 2 == 0 && topAdjust > 0)
				{
					bottomAdjust--;
				}

				// get dimensions
				switch (lineLocation)
				{
					case LineLocation.Bottom:
						previousPoints = new PointF[1];
						nextPoints = new PointF[1];

						previousPoints[0] = new PointF(stateBounds.Left, stateBounds.Bottom - bottomAdjust); 
						nextPoints[0] = new PointF(stateBounds.Right, stateBounds.Bottom - bottomAdjust);
						break;
					case LineLocation.Top:
						previousPoints = new PointF[1];
						nextPoints = new PointF[1];

						previousPoints[0] = new PointF(stateBounds.Left, stateBounds.Top + topAdjust);
						nextPoints[0] = new PointF(stateBounds.Right, stateBounds.Top + topAdjust);
						break;
					case LineLocation.Middle:
						previousPoints = new PointF[1];
						nextPoints = new PointF[1];
						
						// This is integer division, so a height of 7 puts the line 3 pixels below
						// Top. The middle line gets no pen-width offset.
						float middle = stateBounds.Height/2 + stateBounds.Top;
						previousPoints[0] = new PointF(stateBounds.Left, middle);
						nextPoints[0] = new PointF(stateBounds.Right, middle);
						break;
					// Index 0 is always the top line and index 1 the bottom line. DrawSample
					// relies on this pairing to draw the vertical edges.
					case LineLocation.TopBottom:
						previousPoints = new PointF[2];
						nextPoints = new PointF[2];

						previousPoints[0] = new PointF(stateBounds.Left, stateBounds.Top + topAdjust);
						nextPoints[0] = new PointF(stateBounds.Right, stateBounds.Top + topAdjust);
						
						previousPoints[1] = new PointF(stateBounds.Left, stateBounds.Bottom - bottomAdjust);
						nextPoints[1] = new PointF(stateBounds.Right, stateBounds.Bottom - bottomAdjust);
						break;
				}
			}
		}
        
		private static LineLocation GetLineLocation(DigitalState state)
		{
            // Any state not listed below falls back to the bottom line.
            LineLocation location = LineLocation.Bottom;

			switch (state)
			{
				case DigitalState.ForceDown:
				case DigitalState.CompareLow:
				case DigitalState.CompareOff:
				case DigitalState.CompareValid:
					location = LineLocation.Bottom;
					break;
				case DigitalState.ForceUp:
				case DigitalState.CompareHigh:
					location = LineLocation.Top;
					break;
				case DigitalState.ForceOff:
				case DigitalState.CompareUnknown:
					location = LineLocation.Middle;
					break;
			}
			return location;
		}

        /// <summary>
        /// Precondition: the sample has at least one state, because states[0] is read.
        /// GetSamplePoints only calls this after checking Count &gt; 0.
        /// </summary>
        private static LineLocation GetLineLocation(DigitalWaveformSample sample)
        {
            DigitalStateCollection states = sample.States;
            LineLocation baseLocation = GetLineLocation(states[0]);

            // A single state that maps to a different line from the first one makes the whole
            // sample TopBottom.
            foreach (DigitalState state in states)
            {
                if (baseLocation != GetLineLocation(state))
                {
                    baseLocation = LineLocation.TopBottom;
                    break;
                }
            }
            return baseLocation;
        }
		#endregion

		#region Styles

        private class SimpleImpl : DigitalWaveformSampleStyle
        {
            public override void DrawSample(object context, DigitalWaveformSampleStyleDrawArgs args)
            {
                if (args == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("args");
                }

                PointF[] nextPoints, previousPoints;
                GetSamplePoints(args.StateBounds, args.Sample, args.WaveformPlot.LineWidth, out previousPoints, out nextPoints);

                // GetSamplePoints is virtual. If an override returns arrays of different lengths,
                // nothing is drawn and no transition info is recorded.
                if (previousPoints.Length == nextPoints.Length)
                {
                    using (Pen pen = new Pen(args.WaveformPlot.LineColor, args.WaveformPlot.LineWidth))
                    {
                        DigitalWaveformSample firstSample = args.Sample.Owner.Samples[0];
                        DigitalWaveformSample lastSample = args.Sample.Owner.Samples[args.Sample.Owner.Samples.Count - args.SampleCount];

                        // For a TopBottom sample, a vertical line closes the left side, but only
                        // on the owner's first sample.
                        if (object.ReferenceEquals(args.Sample, firstSample) && previousPoints.Length == 2)
                        {
                            args.Graphics.DrawLine(pen, previousPoints[0], previousPoints[1]);
                        }
                        // The matching right-hand vertical edge is drawn only on the sample
                        // treated as last.
                        if (object.ReferenceEquals(args.Sample, lastSample) && nextPoints.Length == 2)
                        {
                            args.Graphics.DrawLine(pen, nextPoints[0], nextPoints[1]);
                        }

                        // Each horizontal line joins the entry point to the exit point with the
                        // same index.
                        for (int i = 0; i < previousPoints.Length; i++)
                        {
                            args.Graphics.DrawLine(pen, previousPoints[i], nextPoints[i]);
                        }
                    }
                    // Stores the end points so transitions to the neighbouring samples can connect
                    // to these lines.
                    args.SetTransitionInfo(previousPoints, nextPoints);
                }
            }

            public override string Name
            {
                get
                {
                    return "Simple";
                }
            }
        }

        /// <summary>
        /// Gets a simple <see cref="DigitalWaveformSampleStyle"/> where
        /// a <see cref="DigitalState.ForceUp"/> is drawn above a <see cref="DigitalState.ForceDown"/>.
        /// A <see cref="DigitalState.ForceOff"/> is drawn in between.
        /// </summary>
        public static DigitalWaveformSampleStyle Simple
        {
            get
            {
                return SimpleStyle;
            }
        }

        #endregion

        #region Micro EnumObject Overrides
        /// <summary>
        /// Gets the underlying type (<see cref="DigitalWaveformSampleStyle"/>) of the <see cref="DigitalWaveformSampleStyle"/>.
        /// </summary>
        public sealed override Type UnderlyingType
        {
            get
            {
                return typeof(DigitalWaveformSampleStyle);
            }
        }
        #endregion
    }
}
