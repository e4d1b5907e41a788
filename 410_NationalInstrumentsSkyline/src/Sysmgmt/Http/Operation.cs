// Written new (the generated API model has no file for it): an operation of the API, whether the caller may use it
// and in which version.
namespace NationalInstruments.Skyline.Sysmgmt.Http
{
    [System.CodeDom.Compiler.GeneratedCode("niwsamqp-openapi-generator", "2.0.0")]
    public class Operation
    {
        /// <summary>
        /// Gets or Sets Available
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "available")]
        public bool Available { get; set; }

        /// <summary>
        /// Gets or Sets Version
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "version")]
        public int Version { get; set; }
    }
}
