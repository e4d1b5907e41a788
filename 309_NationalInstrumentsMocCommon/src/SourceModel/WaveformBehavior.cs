/*
 * Literal behavior for waveform constants, saved as a WaveformBehavior element in the MocCommon
 * namespace. It uses the "Waveform" facade and a 305 by 110 minimum size, and always sets Data
 * from the data type.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.SourceModel
{
  public class WaveformBehavior : LiteralBehavior, IWaveformBehavior
  {
    protected WaveformBehavior()
    {
    }

    /// <summary>
    /// Value used to determine what Data value should be used with constructor literal behavior
    /// </summary>
    public override bool ShouldSetDataFromDataType
    {
      get { return true; }
    }

    public override XName XmlElementName
    {
      get { return XName.Get(ElementName, "http://www.ni.com/MocCommon"); }
    }

    /// <summary>
    /// The attribute repeats the literal "WaveformBehavior" rather than using ElementName. The two
    /// must stay equal so that an element written under XmlElementName parses back through Create.
    /// </summary>
    [XmlParserFactoryMethod("WaveformBehavior", "http://www.ni.com/MocCommon")]
    public static WaveformBehavior Create(IElementCreateInfo elementCreateInfo)
    {
      var waveformBehavior = new WaveformBehavior();
      waveformBehavior.Initialize(elementCreateInfo);
      return waveformBehavior;
    }

    private const string ElementName = "WaveformBehavior";

    public override string Facade
    {
      get { return "Waveform"; }
    }

    public override SMSize MinimumSize
    {
      get { return new SMSize(305, 110); }
    }
  }
}
