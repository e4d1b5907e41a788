using System.CodeDom.Compiler;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.SkylineUtilities.WebServices;

namespace NationalInstruments.Skyline.Sysmgmt.Http
{
    [GeneratedCode("niwsamqp-openapi-generator", "2.0.0")]
    internal class SysmgmtHttpHandler : HttpHandler<ISysmgmtWebService>
    {
        public SysmgmtHttpHandler(
            MessageService messageService,
            MessageSubscriber workSubscriber,
            MessageSubscriber instanceSubscriber,
            ISysmgmtWebService target) :
            base(messageService, workSubscriber, instanceSubscriber, target)
        {
        }
    }
}
