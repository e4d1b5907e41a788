namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// This interface is a processService that validates the new name against it's parent.
    /// </summary>
    public interface IValidateNameService
    {
        /// <summary>
        /// Validates the name.
        /// </summary>
        bool ValidateName(string requestedNewName, IProcess process, out string errorMessage);
    }
}
