// Written new: 351's tunnels ask a direction for its opposite as an extension; Terminal holds the rule.
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Extensions of <see cref="Direction"/>.
    /// </summary>
    public static class DirectionExtensions
    {
        /// <summary>Gets the direction opposite to a direction (input for output and back; the others stay).</summary>
        /// <param name="direction">The direction.</param>
        /// <returns>The opposite direction.</returns>
        public static Direction GetOppositeDirection(this Direction direction) => Terminal.GetOppositeDirection(direction);
    }
}
