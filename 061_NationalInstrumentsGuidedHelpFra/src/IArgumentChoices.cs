using System.Collections.ObjectModel;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// Includes a collection of choices to be passed to MEF
    /// for HTMLDynamicData object creation help.
    /// </summary>
    public interface IArgumentChoices
    {
        /// <summary>
        /// Gets the argument choices.
        /// </summary>
        /// <returns>List of choices.</returns>
        ReadOnlyCollection<ArgumentChoice> ArgumentChoices { get; }
    }
}
