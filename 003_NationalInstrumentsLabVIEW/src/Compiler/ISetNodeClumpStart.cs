using NationalInstruments.Core;

namespace NationalInstruments.LabVIEW.Compiler
{
    using DFIR;

    /// <summary>
    /// Sets the Node Clump Start
    /// </summary>
    public interface ISetNodeClumpStart
    {
        /// <summary>
        /// Gets the set node clump start attributes.
        /// </summary>
        /// <param name="vi">The dfir vi.</param>
        AttributeToken<bool> SetNodeClumpStartAttributes(VirtualInstrument vi);
    }
}
