namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// The part of a parser that registers fix-ups to run after parsing.
    /// </summary>
    public interface IParserRegisterFixupCore
    {
    }
}
