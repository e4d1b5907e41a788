/*
 * Names the states a configuration selection can take, including automatic.
 */
namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis
{
    public enum ConfigurationSelection
    {
        Incomplete,
        Pruned,
        Complete,
        Auto
    }
}
