/*
 * Declares paired calls that register and unregister a UdrClass with the implementer.
 */
using NationalInstruments.Tools;

namespace NationalInstruments.VI.SourceModel
{
    public interface IUdrTargetRegistration
    {
        void RegisterUdrClass(UdrClass udrClass);
        void UnregisterUdrClass(UdrClass udrClass);
        
    }
}
