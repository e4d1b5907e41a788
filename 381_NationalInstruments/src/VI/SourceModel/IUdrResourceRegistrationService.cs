/*
 * Declares calls that register a UdrClass, unregister a UdrClass and commit a
 * UdrResourceOperation. This interface does not fix the order of those calls.
 */
namespace NationalInstruments.VI.SourceModel
{
    public interface IUdrResourceRegistrationService
    {
        void CommitResourceOperation(UdrResourceOperation op);
        void RegisterUdr(UdrClass udrClass);
        void UnregisterUdr(UdrClass udrClass);
        
    }
}
