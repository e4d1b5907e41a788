/*
 * Plain data classes whose snake_case member names are the JSON keys that Utilities reads and
 * writes with JavaScriptSerializer; argument classes derive from ArgsJson, and result classes
 * derive from FunctionResultJson, which carries status_code.
 */
namespace NationalInstruments.SystemsManagement.Sms.Json
{
    internal class ArgsJson
    {
        /// <summary>
        /// Getter-only, so every serialized argument object gets "__kwarg__": true, while
        /// deserialization finds no setter and skips it.
        /// </summary>
        public bool __kwarg__
        {
            get
            {
                return true;
            }
        }
    }

    internal class CreateResourceArgsJson : SetPropsArgsJson
    {
        public string resource_uri { get; set; }
        public bool validate_only { get; set; }
    }
    internal class CreateResourceResultJson : GetPropsResultJson
    {
        /// <summary>
        /// Declared here because this class derives from GetPropsResultJson, not
        /// DetailedStringResultJson.
        /// </summary>
        public string details { get; set; }
    }

    internal class DependentsDeletedResultJson : DetailedStringResultJson
    {
        public bool dependent_resources_deleted { get; set; }
    }

    internal class DetailedStringResultJson : FunctionResultJson
    {
        public string details { get; set; }
    }

    internal class FunctionResultJson
    {
        public int status_code { get; set; }
    }

    internal class GetPropsResultJson : FunctionResultJson
    {
        public object[] resources { get; set; }
    }

    internal class PopulateOrRefreshArgsJson : ArgsJson
    {
        public ResourceTagsJson[] resource_tags { get; set; }
    }

    internal class ResourceTagsJson
    {
        public string resource_uri { get; set; }
        public int[] tags { get; set; }
    }

    internal class ResourceUriAndModeArgsJson : ResourceUriArgsJson
    {
        public int mode { get; set; }
    }

    internal class ResourceUriArgsJson : ArgsJson
    {
        /// <summary>
        /// Serialized inside a one-element array; parsing reads back only entry zero.
        /// </summary>
        public string resource_uri { get; set; }
    }

}
