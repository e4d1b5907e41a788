/*
 * Save result body; a null resource_details leaves the parsed ResourceDetails empty.
 */
namespace NationalInstruments.SystemsManagement.Sms.Json
{
    internal class SetPropsResultJson : FunctionResultJson
    {
        public bool requires_restart { get; set; }
        public SetPropsResourceDetailJson[] resource_details { get; set; }
    }

}
