namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it; 079's cache names it in NationalInstruments.SourceModel among the interfaces of the
    // function signature cache services): the unit annotations of a callee's parameters, which 351's function definition
    // signature cache service gives from its cached data items.

    /// <summary>
    /// Gives the unit annotation of a parameter of the callee's signature.
    /// </summary>
    public interface IParameterUnitAnnotationProvider
    {
        /// <summary>
        /// Gets the unit annotation of a parameter.
        /// </summary>
        /// <param name="parameterName">The parameter's name.</param>
        /// <param name="unitAnnotation">The unit annotation, or null.</param>
        /// <returns>Whether the parameter was found.</returns>
        bool TryGetUnitAnnotation(string parameterName, out string unitAnnotation);
    }
}
