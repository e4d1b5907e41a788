using System.Collections.Generic;
using System.Linq;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.HtmlVI.SourceModel
{
    // Written new (no part declares it): the flex grow arithmetic of a flexible layout row, the two members the container
    // resize thumb (FlexibleResizeThumbManager) calls.

    /// <summary>
    /// The flex grow values of a flexible layout row's containers. A row shares its width among its wrappers by their flex
    /// grow: a wrapper of flex grow 1 takes an even share, the row's width over its number of wrappers (as 219's hierarchy
    /// creator sizes a row's containers: the even share times each wrapper's flex grow).
    /// </summary>
    public static class HtmlFlexibleLayoutBatchRule
    {
        /// <summary>Gets the width one unit of flex grow stands for in a row: its width shared evenly among its wrappers.</summary>
        /// <param name="numberOfChildren">The number of wrappers in the row.</param>
        /// <param name="flexPanelWidth">The row's width.</param>
        /// <returns>The width of one unit of flex grow.</returns>
        public static double CalculateValueOfOneFlexGrow(int numberOfChildren, double flexPanelWidth)
        {
            return flexPanelWidth / numberOfChildren;
        }

        /// <summary>Sets the flex grow of each wrapper so that it takes its desired width: the width over the width of one
        /// unit of flex grow.</summary>
        /// <param name="wrappers">The row's wrappers, in order.</param>
        /// <param name="desiredWidths">The desired width of each wrapper, in the same order.</param>
        /// <param name="valueOfOneFlexGrow">The width of one unit of flex grow (<see cref="CalculateValueOfOneFlexGrow"/>).</param>
        public static void UpdateContainerFlexGrowValues(IEnumerable<HtmlFlexibleLayoutWrapperModel> wrappers, IList<double> desiredWidths, double valueOfOneFlexGrow)
        {
            var index = 0;
            foreach (var wrapper in wrappers.ToList())
            {
                wrapper.FlexGrow = desiredWidths[index++] / valueOfOneFlexGrow;
            }
        }
    }
}
