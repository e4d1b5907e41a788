/*
 * Describes one resource's outcome in a save result; SaveResourcesFunctionResult maps each entry
 * to and from a SaveResourceDetail, so these names must match the JSON keys exactly.
 */
namespace NationalInstruments.SystemsManagement.Sms.Json
{
    internal class SetPropsResourceDetailJson
    {
        public string original_resource_uri { get; set; }
        public string updated_resource_uri { get; set; }
        public string details { get; set; }
        public int status { get; set; }
        public string source_item_uri { get; set; }
        public string destination_item_uri { get; set; }
        public string[] possible_destination_item_uris { get; set; }
        public int possible_create_new_modes { get; set; }

        // validate results can be in property format instead of resourcedetail format
        public object[] properties { get; set; }
    }
}
