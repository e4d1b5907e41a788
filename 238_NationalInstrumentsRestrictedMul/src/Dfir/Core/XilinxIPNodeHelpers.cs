using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Fpga.IP;
using NationalInstruments.Fpga.Structures.Netlist;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
  /// <summary>
  /// Helpers that fill XCO parameter dictionaries, where every value is stored as a string, and
  /// build port lists.
  /// </summary>
  public static class XilinxIPNodeHelpers
  {
    /// <summary>
    /// These are shared instances. HighLevelDataType has a public setter, so a change made through
    /// one user is seen by all of them.
    /// </summary>
    public static readonly XilinxIPComponentPort DefaultClockPort = new XilinxIPComponentPort("clk", PFTypes.Boolean, Direction.Input, IPXactPortClass.Clock);
    public static readonly XilinxIPComponentPort DefaultClockEnablePort = new XilinxIPComponentPort("ce", PFTypes.Boolean, Direction.Input, IPXactPortClass.ClockEnable);

    public static void SetString(Dictionary<string, string> dictionary, string key, string value)
    {
      // The indexer overwrites an existing key, so the last write wins.
      dictionary[key] = value;
    }

    public static void SetInt(Dictionary<string, string> dictionary, string key, int value)
    {
      // The invariant culture keeps XCO values independent of the machine locale; for example, 1.5
      // is never written as "1,5".
      dictionary[key] = value.ToString(CultureInfo.InvariantCulture);
    }

    public static void SetUInt(Dictionary<string, string> dictionary, string key, uint value)
    {
      dictionary[key] = value.ToString(CultureInfo.InvariantCulture);
    }

    public static void SetDouble(Dictionary<string, string> dictionary, string key, double value)
    {
      dictionary[key] = value.ToString(CultureInfo.InvariantCulture);
    }

    public static void SetBool(Dictionary<string, string> dictionary, string key, bool value)
    {
      // Produces "True" or "False", with a capital first letter.
      dictionary[key] = value.ToString(CultureInfo.InvariantCulture);
    }

    public static void SetEnum(Dictionary<string, string> dictionary, string key, System.Enum value)
    {
      // Writes the member name. A value with no named member is written as its number.
      dictionary[key] = value.ToString();
    }

    public static void AddDataPort(this IList<XilinxIPComponentPort> ports, string name, ValriTor dataType, Direction direction)
    {
      ports.Add(new XilinxIPComponentPort(name, dataType, direction, IPXactPortClass.Data));
    }

    /// <summary>
    /// Builds the mapping of port name to terminal on the XILINX node
    /// This method treats the IP terminal like the XCO generic terminals with all the IP terminals following the XCO generic terminals in the terminal list.
    /// </summary>
    /// <param name="xilinxNode">The Xilinx Node</param>
    /// <param name="xcoLength">The # of XCO generic parameters</param>
    /// <param name="componentPorts">The IP component ports</param>
    /// <returns>A mapping from port name to Terminal</returns>
    public static Dictionary<string, Terminal> BuildTerminalDictionary(this XilinxIPComponentNode xilinxNode, int xcoLength,
      IEnumerable<XilinxIPComponentPort> componentPorts
      )
    {
      // Terminal layout: the xcoLength generic terminals come first, then one terminal per port in
      // componentPorts order. With xcoLength 3, the first port maps to Terminals[3]. A duplicate
      // port name overwrites the earlier entry.
      var dictionary = new Dictionary<string, Terminal>();

      var index = 0;
      foreach (var port in componentPorts)
      {
        dictionary[port.Name] = xilinxNode.Terminals[xcoLength + index];
        index++;
      }

      return dictionary;
    }
  }
  
  /// <summary>
  /// FFT settings kept as a sparse attribute on the DfirRoot, keyed by DefaultTokenName.
  /// </summary>
  [ExcludeFromCodeCoverage]
  public class FFTParameters : IAttributeCopier<FFTParameters>
  {
    /// <summary>
    /// Get the dfir root level attribute token if hasAttribute is true.  Return null otherwise.
    /// </summary>
    public static SparseAttributeToken<FFTParameters> GetToken(DfirRoot vi)
    {
      // Returns null when no node in this root has allocated the attribute.
      if (!vi.HasNamedBaseAttributeToken(DefaultTokenName))
        return null;

      return vi.GetNamedSparseAttributeToken<FFTParameters>(DefaultTokenName);
    }

    public static void CopyAttributesIfAllocated(Node oldNode, Node newNode)
    {
      var token = GetToken(oldNode.DfirRoot);
      if (token == null)
        return; // no nodes have this attribute allocated

      // Storage is created on the new node only if the old node had it, so copies never allocate
      // it needlessly.
      if (!oldNode.HasAttributeStorage(token))
        return; // old node doesn't have this attribute allocated, don't allocate for the new node

      // The new node may belong to a different root, so the token is looked up or created there.
      var newToken = GetOrCreateToken(newNode.DfirRoot);
      token[oldNode].CopyAttributeFieldsTo(newToken[newNode], new NodeCopyInfo());
    }

    /// <summary>
    /// Get the dfir root level attribute token or allocate it if it doesn't already exist.
    /// </summary>
    public static SparseAttributeToken<FFTParameters> GetOrCreateToken(DfirRoot vi)
    {
      return vi.GetOrCreateNamedSparseAttributeToken<FFTParameters>(DefaultTokenName);
    }

    /// <summary>
    /// string used as the key if there is only 1 attribute on this node.
    /// Generally, use this value if this is the only attribute on this node,
    /// otherwise specify another key.
    /// </summary>
    public static AttributeDescriptor DefaultTokenName
    {
      get { return new AttributeDescriptor(typeof(FFTParameters).Name, true); }
    }

    public void CopyAttributeFieldsTo(FFTParameters destination, NodeCopyInfo copyInfo)
    {
      // Every property must be listed here; one left out would not carry over to the copied node.
      destination.Architecture = Architecture;
      destination.CoreInterface = CoreInterface;
      destination.Direction = Direction;
      destination.HasScaling = HasScaling;
      destination.InputDataWidth = InputDataWidth;
      destination.MaximumTransformLength = MaximumTransformLength;
      destination.PhaseFactorWidth = PhaseFactorWidth;
      destination.RoundingType = RoundingType;
      destination.RuntimeConfigurableLength = RuntimeConfigurableLength;
      destination.ScalingType = ScalingType;
    }

    public FFTParameters()
    {
      // MaximumTransformLength is a power-of-two exponent: 10 means 1024 samples.
      MaximumTransformLength = 10;
      Architecture = 1; // pipelined
      RuntimeConfigurableLength = 0; // false
      CoreInterface = 0; // Cartesian
      InputDataWidth = 16;
      PhaseFactorWidth = 16;
      HasScaling = 1; // Scaled
      ScalingType = 0; // Block
      RoundingType = 0; // Truncate
      Direction = 1; // Forward
    }

    public int MaximumNumberOfSamples
    {
      // 1 << n. For example, 10 gives 1024. The result is only meaningful for 0 to 30: 31 gives a
      // negative number, and int shifts use only the low five bits of the count.
      get { return 1 << MaximumTransformLength; }
    }

    public int MaximumTransformLength { get; set; }
    public int Architecture { get; set; }
    public int RuntimeConfigurableLength { get; set; }
    public int CoreInterface { get; set; }
    public int InputDataWidth { get; set; }
    public int PhaseFactorWidth { get; set; }
    public int HasScaling { get; set; }
    public int ScalingType { get; set; }
    public int RoundingType { get; set; }
    public int Direction { get; set; }
  }
}
