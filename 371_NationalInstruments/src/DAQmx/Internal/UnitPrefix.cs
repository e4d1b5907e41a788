/*
 * The prefix codes rise by one from Yocto, 10404, to Yotta, 10419, in order of magnitude.
 */
namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies a unit prefix.
    /// </summary>
    internal enum UnitPrefix
    {
        Yocto = 10404,
        Zepto = 10405,
        Atto = 10406,
        Femto = 10407,
        Pico = 10408,
        Nano = 10409,
        Micro = 10410,
        Milli = 10411,
        /// <summary>
        /// Base, 10412, sits between Milli and Mega, and no other member lies between those two.
        /// </summary>
        Base = 10412,
        Mega = 10413,
        Giga = 10414,
        Tera = 10415,
        Peta = 10416,
        Exa = 10417,
        Zetta = 10418,
        Yotta = 10419
    }
}
