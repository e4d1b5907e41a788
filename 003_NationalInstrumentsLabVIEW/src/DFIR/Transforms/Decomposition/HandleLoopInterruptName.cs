using NationalInstruments.Core;

namespace NationalInstruments.LabVIEW.DFIR.Transforms.Decomposition
{
    /// <summary>
    /// Handles the need to convert a loop interrupt source VI name to a loop interrupt source index.
    /// </summary>
    /// <param name="name">Source VI name.</param>
    /// <returns>Loop interrupt source index</returns>
    public delegate int HandleLoopInterruptName(string name);
}
