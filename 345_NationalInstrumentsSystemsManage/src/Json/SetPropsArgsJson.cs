/*
 * Argument body carrying the resources to set, inherited by CreateResourceArgsJson.
 */
namespace NationalInstruments.SystemsManagement.Sms.Json
{
    internal class SetPropsArgsJson : ArgsJson
    {
        /// <summary>
        /// Public field, not a property; the serializer still writes it.
        /// </summary>
        public object[] resources;
    }
}
