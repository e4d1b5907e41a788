using NationalInstruments.Config.ObjectModel;

namespace NationalInstruments.Internal.MAX.ObjectModel
{
    /// <summary>
    /// Interface implemented by objects that have choice options.  This interface does
    /// not require these objects to serve as their own source of choice options.
    /// </summary>
    public interface IHaveChoiceOptions
    {
        /// <summary>
        /// This is a separate type from the Config interface of the same name. The compiler treats
        /// the two as unrelated.
        /// </summary>
        ChoiceOptionList ChoiceOptions { get; set; }
    }
}
