using NationalInstruments.LabVIEW.DFIR;

namespace NationalInstruments.LabVIEW.Compiler.Interfaces
{
    /// <summary>
    /// Implemented by a source model node that a plug-in compiles itself: the DFIR builder (178) makes a
    /// <see cref="PluginNode"/> of it with the plug-in's decomposition and type propagation.
    /// </summary>
    public interface IDFIRPlugInProvider
    {
        /// <summary>Returns how the node's plug-in node is decomposed into DFIR.</summary>
        IDecomposeImplementation GetDecomposeImplementation();

        /// <summary>Returns how the node's plug-in node propagates types, or null when it is typed only once decomposed.</summary>
        ITypePropagationImplementation GetTypePropagationImplementation();
    }
}
