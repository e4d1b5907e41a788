using Newtonsoft.Json;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    // Written new (declared in no file): the base of one scale in a channel's chain of scales
    // (StrainScaleJsonConfiguration derives from it, ScaleCollectionJsonConfiguration holds them).

    /// <summary>
    /// One scale of a channel's scaling configuration: its type and its properties as JSON text.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    internal abstract class ScaleJsonConfiguration
    {
        public abstract ScaleType ScaleType { get; }

        public abstract string ScaleProperties { get; set; }
    }
}
