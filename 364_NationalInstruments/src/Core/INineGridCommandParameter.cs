namespace NationalInstruments.Core
{
    /// <summary>
    /// A command parameter that carries nine-grid render data.
    /// </summary>
    public interface INineGridCommandParameter
    {
    }
}
