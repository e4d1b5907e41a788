namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Specifies the state of a <see cref="MediaPresenter"/> control.
    /// </summary>
    public enum MediaPresenterState
    {
        /// <summary>
        /// Specifies that a MediaPresenter control is currently closed.
        /// </summary>
        Closed = 0,

        /// <summary>
        /// Specifies that a MediaPresenter control is currently stopped.
        /// </summary>
        Stopped = 1,

        /// <summary>
        /// Specifies that a MediaPresenter control is currently paused.
        /// </summary>
        Paused = 2,
        
        /// <summary>
        /// Specifies that a MediaPresenter control is currently playing content.
        /// </summary>
        Playing = 3
    }
}
