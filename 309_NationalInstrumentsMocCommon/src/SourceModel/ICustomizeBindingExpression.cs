using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Customizes how global variables are bound on the block diagram
    /// </summary>
    public interface ICustomizeBindingExpression
    {
        /// <summary>
        /// Generates the default property source binding expression for the item's data accessor control
        /// </summary>
        /// <param name="propertyPath">The name of the data accessor property being bound</param>
        /// <param name="hints">The generation location hints</param>
        /// <returns>The declaration text for the custom global variable binding expression</returns>
        string CreateBindingExpression(string propertyPath, XamlGeneratingHints hints);
    }
}
