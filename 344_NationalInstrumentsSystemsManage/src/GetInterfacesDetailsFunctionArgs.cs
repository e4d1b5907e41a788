/*
 * Always serializes to an empty JSON array, because the function is called without arguments.
 */
namespace NationalInstruments.SystemsManagement.Ip
{
    internal sealed class GetInterfacesDetailsFunctionArgs : IFunctionArgs
    {
        private static readonly string SerializedValue = "[]";

        public string SerializedArgs => SerializedValue;
    }
}
