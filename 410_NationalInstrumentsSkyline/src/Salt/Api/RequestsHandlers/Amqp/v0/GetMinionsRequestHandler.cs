using NationalInstruments.Skyline.Salt.Core.Minions;
using NationalInstruments.Skyline.Salt.Repository.Conversion.Minions;
using NationalInstruments.Skyline.Salt.Repository.Model.v0;
using NationalInstruments.SystemsManagement.SystemsManagementMessages;
using Newtonsoft.Json;
using System.Linq;
using System.Text;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v0
{
    /// <summary>
    /// Class for handling messages of type <see cref="SystemsManagementGetMinionsRequest"/>
    /// </summary>
    internal static class GetMinionsRequestHandler
    {
        /// <summary>
        /// Handle method for the handler message type <see cref="SystemsManagementGetMinionsRequest"/>
        /// </summary>
        /// <param name="request">The handling message received by Salt</param>
        /// <param name="facade">The minions facade</param>
        /// <returns>The response message to be returned</returns>
        internal static SystemsManagementGetMinionsResponse Handle(SystemsManagementGetMinionsRequest request, IMinionsFacade facade)
        {
            string minionId = null;
            if (!string.IsNullOrEmpty(request.Id)) 
            {
                minionId = request.Id;
            }
            var data = facade.GetMinions(minionId).Select(x => x.ToMinionEntryV0());
            MethodResult result = new MethodResult
            {
                Result = data,
                StatusCode = 0
            };
            return new SystemsManagementGetMinionsResponse(request, 0, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(result)));
        }
    }
}
