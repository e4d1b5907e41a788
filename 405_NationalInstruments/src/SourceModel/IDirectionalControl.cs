namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A control whose data flows one way: a control the user writes (<see cref="Directionality.Control"/>) or an
    /// indicator the program writes (<see cref="Directionality.Indicator"/>).
    /// </summary>
    public interface IDirectionalControl
    {
        /// <summary>
        /// Gets or sets the direction of the control's data.
        /// </summary>
        Directionality Directionality { get; set; }
    }

    /// <summary>
    /// The names of <see cref="IDirectionalControl"/>'s properties (the property changes that its implementers enlist).
    /// </summary>
    public static class IDirectionalControlConstants
    {
        /// <summary>
        /// The name of <see cref="IDirectionalControl.Directionality"/>.
        /// </summary>
        public const string DirectionalityName = nameof(IDirectionalControl.Directionality);
    }
}
