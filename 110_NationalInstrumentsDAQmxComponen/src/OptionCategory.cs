/*
 * Two category titles; unlike other constants here, their values contain spaces.
 */
namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    internal static class OptionCategory
    {
        public const string CodeGeneration    = "Code Generation";
        public const string UserInterface     = "User Interface";
    }
}
