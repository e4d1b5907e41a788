namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Written new (no part declares it): the name under which 362's and 381's models give the helper that generates
    /// their XAML; the same contract as <see cref="IXamlGeneratorProvider"/>, whose askers (the skin and XAML
    /// helpers) so find these models' helpers too.
    /// </summary>
    public interface IXamlGenerable : IXamlGeneratorProvider
    {
    }
}
