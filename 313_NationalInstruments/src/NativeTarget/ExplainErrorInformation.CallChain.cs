using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// The call-chain form of an error's source (protocol 2). No file of the tree gives its keys; this reads it in its
    /// plainest form, with the keys of the location form (protocol 3): "desc" is the description and "loc" the call
    /// chain, innermost call first, as <see cref="CallChainToString"/> writes it out.
    /// </summary>
    public partial class ExplainErrorInformation
    {
        private string UnflattenErrorCallChain(string source, out string description)
        {
            try
            {
                if (JsonConvert.DeserializeObject(source) is JObject callChain)
                {
                    description = (string)callChain["desc"];
                    var calls = callChain["loc"] as JArray;
                    return CallChainToString(calls?.Select(call => (string)call).ToArray());
                }
            }
            catch (JsonReaderException)
            {
            }

            description = string.Empty;
            return string.Empty;
        }
    }
}
