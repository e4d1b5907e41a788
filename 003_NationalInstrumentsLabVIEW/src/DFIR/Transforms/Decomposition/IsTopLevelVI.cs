using NationalInstruments.Core;

namespace NationalInstruments.LabVIEW.DFIR.Transforms.Decomposition
{
    /// <summary>
    /// Determines whether a VI name is a known top level VI name.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <returns>bool</returns>
    public delegate bool IsTopLevelVI(string name);
}
