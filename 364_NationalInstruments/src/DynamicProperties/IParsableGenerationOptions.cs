namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// Options for generating the persisted form of a parsable object.
    /// </summary>
    public interface IParsableGenerationOptions
    {
    }
}
