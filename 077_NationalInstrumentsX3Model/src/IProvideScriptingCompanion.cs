using NationalInstruments.LabVIEW.VI.SourceModel;

namespace NationalInstruments.X3.Model
{
    /// <summary>
    /// Markup interface for Exposing the method to the scripting of the VI which will be used to
    /// run scripted wires. This way the interface can be decoupled from the DataPlugin(VI is part of LabVIEWBlocks).
    /// E.g. DataViewFunctionOptions
    /// </summary>
    public interface IProvideScriptingCompanion
    {
        /// <summary>
        /// Get VI to be used for scripting.
        /// </summary>
        VirtualInstrument ScriptingCompanion { get; }

        /// <summary>
        /// Ensures that scripting companion VI exists. If not then create one.
        /// </summary>
        void EnsureScriptingCompanionExists();

        /// <summary>
        /// Scripts the companion front panel for the given block.
        /// It opens a VI created for the scripted wires and scripts wires.
        /// Needs to be called after the changes to block diagram and before saving.
        /// </summary>
        void ScriptCompanionVI();
    }
}
