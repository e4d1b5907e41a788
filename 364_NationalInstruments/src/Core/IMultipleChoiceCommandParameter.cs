namespace NationalInstruments.Core
{
    /// <summary>
    /// A command parameter that offers several values to choose from at once.
    /// </summary>
    public interface IMultipleChoiceCommandParameter
    {
        /// <summary>
        /// Gets or sets the choices offered.
        /// </summary>
        System.Collections.Generic.IEnumerable<ChoiceCommandParameterChoice> Choices { get; set; }

        /// <summary>
        /// Gets or sets the chosen values.
        /// </summary>
        System.Collections.Generic.IEnumerable<object> Chosen { get; set; }
    }
}
