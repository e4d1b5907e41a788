namespace NationalInstruments.DynamicProperties
{
  /// <summary>
  /// An interface used to declare that a given object supports registering an unknown model.
  /// </summary>
  public interface IRegisterUnknownModel
  {
    /// <summary>
    /// Registers an unknown model.
    /// </summary>
    /// <param name="unknownModel">The unknown model.</param>
    /// <param name="owner">The owning element for this unknown model.</param>
    /// <param name="errorReporter">An optional error reporter that is used to track any errors that occur while processing the model.</param>
    void RegisterUnknownModel(object unknownModel, object owner, IErrorReporter errorReporter);
  }
}
