/*
 * Pairs the horizontal and vertical RangeData of a plot, and the pair is valid only when both axes
 * are. Create passes a unit only to X, so only the X range can get the radian conversion, and it
 * builds both ranges without a threshold.
 */
using NationalInstruments.Controls.Data;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.Controls.Direct3D.Shaders.Internal
{
    internal struct RangeDataPair
    {
        public RangeData X { get; }

        public RangeData Y { get; }

        private RangeDataPair(RangeData x, RangeData y)
        {
            X = x;
            Y = y;
        }

        public bool IsValid { get { return X.IsValid && Y.IsValid; } }

        public static readonly RangeDataPair Relative = new RangeDataPair(RangeData.Relative, RangeData.Relative);

        internal static readonly RangeDataPair Invalid = new RangeDataPair(RangeData.Invalid, RangeData.Invalid);

        public static RangeDataPair Create(IDataMapper xMapper, IDataMapper yMapper, Unit xUnit)
        {
            return new RangeDataPair(RangeData.Create(xMapper, xUnit), RangeData.Create(yMapper));
        }

        public override string ToString()
        {
            return string.Format("X={0}, Y={1}", X, Y);
        }
    }
}
