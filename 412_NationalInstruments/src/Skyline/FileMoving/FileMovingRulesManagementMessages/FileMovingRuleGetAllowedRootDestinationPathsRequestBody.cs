/*
 * Declares an empty request body, which Newtonsoft serializes as an empty JSON object.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.Skyline.FileMoving.FileMovingRulesManagementMessages
{
    public class FileMovingRuleGetAllowedRootDestinationPathsRequestBody
    {
    }
}
