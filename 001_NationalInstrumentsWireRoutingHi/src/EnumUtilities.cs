using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.WireRouting.HighTowerRouting
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    public enum FaceList
    {
        Left,

        Right,

        Top,

        Bottom
    }

    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    public enum LineListType
    {
        /// <summary>
        /// Set to -1 so that the four valid values run 0 to 3, which are used directly as indexes
        /// into the line-list array.
        /// </summary>
        InvalidDirection = -1,

        SourceHorizontal,

        SourceVertical,

        DestinationHorizontal,

        DestinationVertical,

        /// <summary>
        /// The east and west sides of a box, named by X3's routing algorithm (077) (numbers not in the tree: next free values).
        /// </summary>
        EastBox,

        WestBox
    }

    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal enum PointLocation
    {
        OutSide,

        OnWireJoint,

        OnWire,

        OnTerminal
    }
}
