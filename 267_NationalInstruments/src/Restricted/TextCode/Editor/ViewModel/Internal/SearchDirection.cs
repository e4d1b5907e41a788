namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal
{
    /// <summary>
    /// Specifies search direction.
    /// </summary>
    internal enum SearchDirection
    {
        /// <summary> up</summary>
        Up = 0,

        /// <summary> down </summary>
        Down = 1,
    }
}
