using System.Collections.Generic;

namespace NationalInstruments.Skyline.MessageBus.Interfaces
{
    /// <summary>
    /// A MEF-exported table of LabVIEW conversions, keyed by message name.
    /// </summary>
    public interface ILvConversion
    {
        IEnumerable<KeyValuePair<string, MessageConversion>> Conversions { get; }
    }
}
