namespace NationalInstruments.Core
{
    /// <summary>
    /// A command parameter that carries nine-grid render data.
    /// </summary>
    public interface INineGridCommandParameter
    {
        /// <summary>
        /// Gets or sets the nine-grid render data.
        /// </summary>
        RenderDataCollection Data { get; set; }
    }
}
