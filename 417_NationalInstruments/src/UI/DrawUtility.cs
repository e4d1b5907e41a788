using System;
using System.Drawing;

using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
	///<summary>
	///Provides methods which expose utility drawing functionalities.
	///</summary>
	public sealed class DrawUtility
	{
		/// <summary>
		/// The private constructor stops instances being made, since every member is static.
		/// </summary>
		private DrawUtility()
		{
		}

		///<summary>
		///Return an array of PointF which piece-wise approximates a section of a curve with the steps given by the parameter linestep.
		///</summary>
		///<param name="points">The PointF array of points.</param>
		///<param name="lineStep">Type of the Line Step Option.</param>
		///<returns>
		///<para>Returns an array of PointF which piece-wise approximates a section of a curve.</para>
		///</returns>
		public static PointF[] GetLineStepPoints(PointF[] points, LineStep lineStep)
		{
			if(points == null)
	            throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("points");
			// A LineStep cast from an undefined integer would otherwise reach the conversion
			// below, so it is rejected with an enum-specific error.
			if(!Enum.IsDefined(typeof(LineStep), lineStep))
                            throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidEnumArgument("lineStep", (int)lineStep, typeof(LineStep));

			return NationalInstruments.UI.Internal.LineStepInternal.ToLineStepInternal(lineStep).GetLinePoints(points);
		}


        /// <summary>
        /// lineLength here is the signed delta along one axis, not the whole line length. Its sign
        /// decides which way the offset moves the coordinate. A delta of zero takes the else
        /// branch, but the offset on that axis is then also zero, so the coordinate is unchanged.
        /// </summary>
        private static float AdjustX(float lineLength, float lineX, float offset, bool isStart)
		{
			if (lineLength > 0)
			{
                if (isStart)
                    return lineX - offset;
                return lineX + offset;
			}
			else
			{
                if (isStart)
                    return lineX + offset;
                return lineX - offset;
			}
		}


        ///<summary>
        ///Shortens a line at both it's start and end.
        ///</summary>
        ///<param name="lineStart">Start point.</param>
        ///<param name="lineEnd">End point.</param>
        ///<param name="startOffset">Amount to remove from line start.</param>
        ///<param name="endOffset">Amount to remove from line end</param>
        ///<param name="offsetLineStart">Place result start here.</param>
        ///<param name="offsetLineEnd">Place result end here.</param>
        public static void OffsetLine(PointF lineStart, PointF lineEnd, float startOffset, float endOffset, out PointF offsetLineStart,
            out PointF offsetLineEnd)
        {
            // With equal points the length is zero, and the divisions below would give NaN or
            // infinity.
            if (lineStart == lineEnd)
            {
                throw ExceptionBuilder.PointsEqual("lineStart", "lineEnd");
            }

            // Out parameters must be definitely assigned before their X and Y fields can be set
            // individually.
            offsetLineStart = PointF.Empty;
            offsetLineEnd = PointF.Empty;

            //Pythagorean
            float lineLength = (float)Math.Sqrt(Math.Pow(lineStart.X - lineEnd.X, 2) + Math.Pow(lineStart.Y - lineEnd.Y, 2));

            //Set line offset widths to the requested offsets.
            float lineOffsetWidthStart = startOffset;
            float lineOffsetWidthEnd = endOffset;

            //Find line X distance
            float lineDistanceX = Math.Abs(lineEnd.X - lineStart.X);

            //Find line Y distance
            float lineDistanceY = Math.Abs(lineEnd.Y - lineStart.Y);

            //Calculate for changes to X and Y; line offset width X/Y compared to the X/Y distance as compared to the length of the line
            float lineOffsetStartX = (lineDistanceX) * (lineOffsetWidthStart / lineLength);
            float lineOffsetStartY = (lineDistanceY) * (lineOffsetWidthStart / lineLength);
            float lineOffsetEndX = (lineDistanceX) * (lineOffsetWidthEnd / lineLength);
            float lineOffsetEndY = (lineDistanceY) * (lineOffsetWidthEnd / lineLength);

            // Start and end use the same axis delta, with isStart reversing the direction, so the
            // two ends move opposite ways along the line.
            offsetLineStart.X = AdjustX(lineEnd.X - lineStart.X, lineStart.X, lineOffsetStartX, true);
            offsetLineStart.Y = AdjustX(lineEnd.Y - lineStart.Y, lineStart.Y, lineOffsetStartY, true);
            offsetLineEnd.X = AdjustX(lineEnd.X - lineStart.X, lineEnd.X, lineOffsetEndX, false);
            offsetLineEnd.Y = AdjustX(lineEnd.Y - lineStart.Y, lineEnd.Y, lineOffsetEndY, false);
        }

        /// <overloads>
        /// Shortens a line at both it's start and end by a ratio.
        /// </overloads>
        /// 
        ///<summary>
        ///Shortens a line at both it's start and end by a ratio.
        ///</summary>
        ///<param name="lineStart">Start point.</param>
        ///<param name="lineEnd">End point.</param>
        ///<param name="startOffsetRatio">Amount to remove from line start.</param>
        ///<param name="endOffsetRatio">Amount to remove from line end.</param>
        /// <param name="offsetLineStart">Place result start here.</param>
        /// <param name="offsetLineEnd">Place result end here.</param>
        public static void OffsetLineByRatio(PointF lineStart, PointF lineEnd, float startOffsetRatio, float endOffsetRatio,
            out PointF offsetLineStart, out PointF offsetLineEnd)
        {
            // This check runs before the length is computed, so equal points fail here with the
            // same error as in OffsetLine.
            if (lineStart == lineEnd)
            {
                throw ExceptionBuilder.PointsEqual("lineStart", "lineEnd");
            }

            //Pythagorean
            float lineLength = (float)Math.Sqrt(Math.Pow(lineStart.X - lineEnd.X, 2) + Math.Pow(lineStart.Y - lineEnd.Y, 2));
            // Ratios are relative to the full length. For a length of 10 with ratios 0.1 and 0.2,
            // the offsets are 1 and 2.
            OffsetLine(lineStart, lineEnd, lineLength * startOffsetRatio, lineLength * endOffsetRatio, out offsetLineStart, out offsetLineEnd);
        }

        /// <summary>
        /// Provides the angle at a specified point relative to the origin point on the coordinate plane.
        /// </summary>
        /// <param name="referencePoint">The origin point of the coordinate plane</param>
        /// <param name="point">The point on the coordinate plane</param>
        /// <returns>
        /// Returns the angle at a specified point relative to the 
        /// origin point on the coordinate plane.
        /// </returns>
        public static float GetAngleAt(PointF referencePoint, PointF point)
        {
            double angle;
            float absoluteX = point.X;
            float absoluteY = point.Y;
            // Horizontal and vertical cases are handled first, because the slope below would
            // divide by zero when X values match.
            if (absoluteY == referencePoint.Y)
            {
                angle = (absoluteX >= referencePoint.X) ? 0 : 180;
            }
            else if (absoluteX == referencePoint.X)
            {
                // A point with a larger Y gives 270. This is consistent with screen coordinates,
                // where Y grows downward and angles run counterclockwise as seen on screen.
                angle = (absoluteY >= referencePoint.Y) ? 270 : 90;
            }
            else
            {
                double slope = (absoluteY - referencePoint.Y) / (absoluteX - referencePoint.X);
                // Atan returns only -90 to 90 degrees, so the quadrant adjustment below maps the
                // result into the full 0 to 360 range.
                angle = MathInternal.ToDegrees(Math.Atan(slope));
                switch (MathInternal.GetQuadrant(referencePoint, point))
                {
                    case NationalInstruments.UI.Internal.Quadrant.One:
                        angle = -angle;
                        break;
                    case NationalInstruments.UI.Internal.Quadrant.Two:
                    case NationalInstruments.UI.Internal.Quadrant.Three:
                        angle = 180 - angle;
                        break;
                    case NationalInstruments.UI.Internal.Quadrant.Four:
                        angle = 360 - angle;
                        break;
                }
            }

            return Convert.ToSingle(angle);
        }
	}
}
