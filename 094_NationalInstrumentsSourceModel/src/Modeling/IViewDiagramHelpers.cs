using NationalInstruments.Core;
using NationalInstruments.Layout;
using System;
using System.Windows;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Extension and helper methods for <see cref="IViewDiagram"/>.
	/// </summary>
	public static class IViewDiagramHelpers
	{
		/// <summary>
		/// Looks for open space on the diagram in the specified relative location.
		/// </summary>
		/// <param name="diagram">The diagram in which to find space.</param>
		/// <param name="element">The element used to determine the bounds of space needed.</param>
		/// <param name="toLook">General direction to look for the open space.</param>
		/// <returns>Location of the open space in diagram coordinates.</returns>
		[SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "Iwantdiagram.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
		public static Point FindOpenSpace(this IViewDiagram diagram, IViewElement element, RelativeLocation toLook)
		{
			// Start with the top-left corner of the element.
			double ix = element.Bounds.X;
			double iy = element.Bounds.Y;
			Rect location = element.Bounds;
			// Each move shifts the candidate by 14 units on one axis.
			double steps = 14;
			int spiralGrowth = 0;
			// This is the leg length in steps. It grows by one after every two turns, giving legs
			// of 1, 1, 2, 2, 3, 3 steps.
			int spiralGrowthStart = 1;
			int spiralTurns = 0;

			// Decide which direction I am going from here.
			bool left = ((toLook & RelativeLocation.Left) != 0);
			bool right = ((toLook & RelativeLocation.Right) != 0);
			bool above = ((toLook & RelativeLocation.Above) != 0);
			bool below = ((toLook & RelativeLocation.Below) != 0);

			// The spiral starts upward when Above is requested, otherwise Below, then Left. It
			// goes Right when no flag is set.
			RelativeLocation currSpiralDirection = RelativeLocation.Above;
			if (!above)
			{
				if (below)
				{
					currSpiralDirection = RelativeLocation.Below;
				}
				else if (left)
				{
					currSpiralDirection = RelativeLocation.Left;
				}
				else
				{
					currSpiralDirection = RelativeLocation.Right;
				}
			}
			// Spiral outward until a free spot in the searched direction is found.
			while (true)
			{
				// Each side without its flag pins the candidate to the start on that side. For
				// example, Right alone accepts only X >= start X with Y equal to start Y. With no
				// flag set, any spot qualifies.
				bool inSearchArea = !(left || right || above || below)
					|| ((left || location.X >= ix)
					&& (right || location.X <= ix)
					&& (above || location.Y >= iy)
					&& (below || location.Y <= iy));
				// The start spot itself can qualify. Overlaps with the element being placed are
				// ignored.
				if (inSearchArea && diagram.HitTest(location).Any(other => ((other != element) && other.Bounds.Overlaps(location)) == true) == false)
				{
					// We are done, get out of here!
					break;
				}

				spiralGrowth += 1;
				bool nextTurn = spiralGrowth == spiralGrowthStart;
				if (nextTurn)
				{
					spiralGrowth = 0;
					spiralTurns += 1;
				}

				if (spiralTurns == 2)
				{
					spiralGrowthStart += 1;
					spiralTurns = 0;
				}

				// The direction cycles Left, Above, Right, Below. The loop ends only when a spot
				// passes the test above.
				if (currSpiralDirection == RelativeLocation.Left)
				{
					location.X -= steps;
					if (nextTurn)
					{
						currSpiralDirection = RelativeLocation.Above;
					}
				}
				else if (currSpiralDirection == RelativeLocation.Above)
				{
					location.Y -= steps;
					if (nextTurn)
					{
						currSpiralDirection = RelativeLocation.Right;
					}
				}
				else if (currSpiralDirection == RelativeLocation.Right)
				{
					location.X += steps;
					if (nextTurn)
					{
						currSpiralDirection = RelativeLocation.Below;
					}
				}
				else if (currSpiralDirection == RelativeLocation.Below)
				{
					location.Y += steps;
					if (nextTurn)
					{
						currSpiralDirection = RelativeLocation.Left;
					}
				}
			}
			return new Point(location.X, location.Y);
		}
	}
}
