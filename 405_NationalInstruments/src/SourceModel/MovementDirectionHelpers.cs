namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Helpers of <see cref="MovementDirection"/>.
    /// </summary>
    public static class MovementDirectionHelpers
    {
        /// <summary>Gets whether the direction is along the horizontal axis.</summary>
        public static bool IsLeftRight(MovementDirection direction)
        {
            return direction == MovementDirection.LeftRight;
        }
    }
}
