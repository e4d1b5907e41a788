// Written new: DescriptorHelper names the data type Empty (without it the name finds mscorlib's internal System.Empty) and no
// part declares it.
namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// The data type of the empty buffer that a value with no dimensions unwraps to.
    /// </summary>
    internal struct Empty
    {
    }
}
