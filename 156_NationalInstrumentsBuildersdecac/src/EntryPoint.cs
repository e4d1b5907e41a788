/*
 * Returns the fixed root stub string "0" from a single static method.
 */
namespace NationalInstruments.Builders.de.cache
{
    public static class EntryPoint
    {
        public static string GetRootStub()
        {
            return @"0";
        }
    }
}
