namespace NationalInstruments.Cpp.IIOAssistantWizards
{
    /// <summary>
    /// This class marks all items in this assembly as part of a Measurement Studio
    /// component.
    /// </summary>
    internal sealed class Config : NationalInstruments.VSDesigner.Config
    {
        /// <summary>
        /// The private constructor keeps this marker class from being created.
        /// </summary>
        Config()
        {
        }
    }
}
