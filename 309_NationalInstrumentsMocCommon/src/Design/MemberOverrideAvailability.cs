namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Interface constant for indicating whether a member within virtual inheritance can be overridden.
    /// </summary>
    internal enum MemberOverrideAvailability
    {
        /// <summary>
        /// Indicating that the member must be overridden.
        /// </summary>
        Required = 0,

        /// <summary>
        /// Indiciating the message can be overridden.
        /// </summary>
        Optional,

        /// <summary>
        /// Indicating the member cannot be overridden.
        /// </summary>
        Forbidden
    }
}
