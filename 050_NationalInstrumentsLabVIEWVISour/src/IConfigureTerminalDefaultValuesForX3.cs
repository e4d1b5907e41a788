using NationalInstruments.LabVIEW.VI.SourceModel;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Interface to expose events to configure configurable terminals for proper value generation for runtime 
    /// </summary>
    public interface IConfigureTerminalDefaultValuesForX3
    {
        /// <summary>
        /// Fires when configuring the terminals for runtime, in case there is a name configured we want to set the default name configured string
        /// </summary>
        /// <param name="configurableMethodCall">The configurable method call for editing</param>        
        void SetDefaultsForUnconfiguredTerminals(ConfigurableMethodCall configurableMethodCall);

        /// <summary>
        /// Fires when the ConfigurableMethodCall has gotten its diagram polymorphism type changed because of a paste to another VI-like VI, so we can fix file names.
        /// </summary>
        /// <param name="configurableMethodCall">The configurable method call which is getting pasted</param>
        void FixPastedBlocksWithFileNames(ConfigurableMethodCall configurableMethodCall);
    }
}
