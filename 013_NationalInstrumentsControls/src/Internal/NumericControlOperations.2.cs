/*
 * Binds the generic numeric control operations to double and to int, each paired with its
 * descriptor type.
 */
using NationalInstruments.DataInfrastructure.Primitives;

namespace NationalInstruments.Controls.Internal
{
    internal class NumericControlOperationsDouble : NumericControlOperations<double, double, DoubleDescriptor>
    {
        
    }

    internal class NumericControlOperationsInt32 : NumericControlOperations<int, int, Int32Descriptor>
    {
        
    }
}
