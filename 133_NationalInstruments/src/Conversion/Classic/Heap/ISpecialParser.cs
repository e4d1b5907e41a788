using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic.Reporting;
using System.Text;

namespace NationalInstruments.Conversion.Classic.Heap
{
  /// <summary>
  /// Converts one piece of encoded tag data into a value. Implementations read strings with
  /// StringEncoding and report problems to ErrorLog, so both should be set before Parse is called.
  /// </summary>
  public interface ISpecialParser
  {
    /// <summary>
    /// IMessageLog for recording issue
    /// </summary>
    IMessageLog ErrorLog
    {
      get;
      set;
    }

    /// <summary>Get and set string encoding as passed by caller of parser.</summary>
    Encoding StringEncoding
    {
      get;
      set;
    }

    /// <summary>Take in encoded data and return parsed value.</summary>
    object Parse(object data, ITagParser heapParser);
  }
}
