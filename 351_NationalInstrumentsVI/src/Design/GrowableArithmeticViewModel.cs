namespace NationalInstruments.VI.Design
{
    using NationalInstruments.Core;
    using NationalInstruments.Design;
    using NationalInstruments.SourceModel;
    using NationalInstruments.PlatformFramework;
    using NationalInstruments.VI.SourceModel;

    /// <summary>
    /// This abstract class encapsulates all the functionality for arithmetic nodes that can grow
    /// in the horzontal and/or vertical directions.
    /// </summary>
    public abstract class GrowableArithmeticViewModel : GrowNodeViewModel
    {
        /// <summary>
        /// Creates the view model for the given element
        /// </summary>
        /// <param name="element">The growable arithmetic node</param>
        protected GrowableArithmeticViewModel(GrowableArithmeticNode element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets the position where items will be placed into blank space on the diagram
        /// </summary>
        public override PlacementPosition PlacementPosition => PlacementPosition.ToTheLeft;

        /// <summary>
        /// Gets the underlying model abstraction of a <see cref="GrowableArithmeticNode"/>
        /// </summary>
        public GrowableArithmeticNode GrowableArithmeticNode => (GrowableArithmeticNode)Element;
    }
}
