namespace NationalInstruments.Core
{
    /// <summary>
    /// A command parameter that offers a choice among values.
    /// </summary>
    public interface IChoiceCommandParameter
    {
        /// <summary>
        /// Gets or sets the choices offered.
        /// </summary>
        System.Collections.Generic.IEnumerable<ChoiceCommandParameterChoice> Choices { get; set; }

        /// <summary>
        /// Gets or sets the chosen value.
        /// </summary>
        object Chosen { get; set; }

        /// <summary>
        /// Gets or sets the value of the parameter, which is the chosen value.
        /// </summary>
        object Value { get; set; }
    }
}
