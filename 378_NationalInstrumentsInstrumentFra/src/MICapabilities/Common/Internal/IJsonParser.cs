/*
 * Declares JSON lookup by key path: validity and emptiness checks, array length, and typed reads
 * with or without a fallback default.
 */
namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    internal interface IJsonParser
    {
        bool IsKeyPathValid(string keyPath);

        T GetValueForKey<T>(string keyPath);

        T TryGetValueForKeyOrDefault<T>(string keyPath, T defaultValue);

        int GetArrayLength(string arrayPath);

        bool IsObjectEmpty(string keyPath);
    }
}
