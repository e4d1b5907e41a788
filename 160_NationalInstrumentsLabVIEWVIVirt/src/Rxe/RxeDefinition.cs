/*
 * Holds the Rxe runtime name as a single string constant.
 */
namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Rxe
{
    public static class RxeDefinition
    {

        public const string RuntimeName = "NXT"; // maximum four characters
    }
}
