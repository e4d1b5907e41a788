/*
 * Holds one settable boolean flag and has no other state or behavior.
 */
namespace NationalInstruments.PanelCommon.SourceModel
{
    public class DynamicControlGenerationOptions
    {
        public bool IsGeneratingForDynamicControl { get; set; }
    }
}
