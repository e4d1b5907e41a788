namespace NationalInstruments.MocCommon
{
    /// <summary>
    /// CEIP constant values.
    /// </summary>
    internal sealed class CeipConstants
    {
        // The ceip logging id to use for class creations.
        public const string CreateClassCeipLoggingIdentifier = "NG_NewClassGTypeCreated";
        
        // The ceip logging id to use for change to class commands.
        public const string ChangeToClassCeipLoggingIdentifier = "NG_ChangeToClass";
    }
}
