/*
 * Delegate that maps one channel model to its processing element controllers.
 * ITaskController.TryAddControllers takes it to create those controllers.
 */
using System.Collections.Generic;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    public delegate IEnumerable<IProcessingElementCommonController> GetControllersForChannel(IChannelModel channel);
}
