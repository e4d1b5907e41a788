using System.Collections;
using System.Collections.Generic;
using NationalInstruments.Controls;
using Xunit;

namespace NationalInstruments.Core.Tests
{
    /// <summary>
    /// A drag's data found under the type it was stored with, a figure with no segments fitted,
    /// and a malformed name compared with a keyword.
    /// </summary>
    public class DataObjectBezierKeywordTests
    {
        [Fact]
        public void DataStoredUnderAnInterfaceIsFoundUnderThatInterface()
        {
            var list = new List<int> { 1 };
            var data = new DataObject();
            data.SetData(typeof(IList), list);

            Assert.True(data.GetDataPresent(typeof(IList)));
            Assert.Same(list, data.GetData(typeof(IList)));
        }

        [Fact]
        public void AFigureWithNoSegmentsFitsToAnEmptyFigureAtItsStart()
        {
            var figure = new SMPathFigure(new SMPoint(3, 4), new List<SMPathSegment>());

            var fitted = BezierInterpolationHelper.CreateBezierBestFit(figure, 1);

            Assert.Equal(new SMPoint(3, 4), fitted.StartPoint);
            Assert.Empty(fitted.Segments);
        }

        [Fact]
        public void AKeywordEqualsNoMalformedExpandedName()
        {
            var keyword = new BindingKeyword("k", "ns");

            Assert.True(keyword.Equals((object)"{ns}k"));
            Assert.False(keyword.Equals((object)"{ns"));
        }
    }
}
