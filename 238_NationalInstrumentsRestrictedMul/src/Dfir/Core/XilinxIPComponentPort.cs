/*
 * Describes one port of a generated IP core, deriving its hardware type and bit width from the
 * high-level data type given to the constructor. Only HighLevelDataType can change afterwards, and
 * changing it leaves HardwareDataType and BitWidth as first computed.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Fpga.IP;
using NationalInstruments.Fpga.Structures.Netlist;
using NationalInstruments.Restricted.Fpga.DataTypes;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
  public class XilinxIPComponentPort : IPort, IParameter
  {
    public XilinxIPComponentPort(string name, ValriTor dataType, Direction direction, IPXactPortClass portClass)
    {
      ValriTor hardwareType;
      int bitWidth;

      // A Boolean becomes a single std_logic bit; any other type uses its equivalent std_logic
      // type and its vector width.
      if (dataType.IsBoolean())
      {
        hardwareType = NationalInstruments.Fpga.DataTypes.StdLogic.Type;
        bitWidth = 1;
      }
      else
      {
        hardwareType = dataType.GetEquivalentStdLogicType();
        bitWidth = dataType.VectorWidth();
      }

      Classification = portClass;
      Name = name;
      Direction = direction;
      HighLevelDataType = dataType;
      HardwareDataType = hardwareType;
      BitWidth = bitWidth;
    }

    public IAssociatedClock AssociatedClock
    {
      get { return null; }
    }

    public Direction Direction { get; private set; }

    public ValriTor HardwareDataType { get; private set; }

    public ValriTor HighLevelDataType { get; set; }

    public string Name { get; private set; }

    public int BitWidth { get; private set; }
    
    public IPXactPortClass Classification { get; private set; }

    public ResetLogicLevel ResetLogicLevel
    {
      get { return ResetLogicLevel.NA; }
    }
  }
}
