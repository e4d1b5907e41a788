/*
 * Declares a sealed config type that adds nothing to its base.
 */
namespace NationalInstruments.DotNET.IIOAssistantWizards
{
    internal sealed class Config : NationalInstruments.DotNET.Common.Config
    {
        private Config()
        {
        }
    }
}
