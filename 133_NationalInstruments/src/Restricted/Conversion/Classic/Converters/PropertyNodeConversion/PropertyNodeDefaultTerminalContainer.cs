using NationalInstruments.SourceModel;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters.PropertyNodeConversion
{
   /// <summary>
   /// Container for the default terminals of a property node, so it's passiblt to fetch them when the node is set to null
   /// </summary>
   class PropertyNodeDefaultTerminalContainer
   {
      /// <summary>
      /// Parameterless Constructor
      /// </summary>
      public PropertyNodeDefaultTerminalContainer()
      {
      }

      /// <summary>
      /// Constructor
      /// </summary>
      public PropertyNodeDefaultTerminalContainer(PropertyNode propertyNode)
      {
         // The terminals are copied here so they stay reachable after Node is later set to null;
         // the constructor reads them at once, so propertyNode must not be null.
         Node = propertyNode;
         InstanceInTerminal = propertyNode.InstanceInTerminal;
         InstanceOutTerminal = propertyNode.InstanceOutTerminal;
         ErrorInTerminal = propertyNode.ErrorInTerminal;
         ErrorOutTerminal = propertyNode.ErrorOutTerminal;
      }

      /// <summary>
      /// Property Node
      /// </summary>
      public Node Node { get; set; }

      /// <summary>
      /// InstanceInTerminal
      /// </summary>
      public WireableTerminal InstanceInTerminal { get; set; }

      /// <summary>
      /// InstanceOutTerminal
      /// </summary>
      public WireableTerminal InstanceOutTerminal { get; set; }

      /// <summary>
      /// ErrorInTerminal
      /// </summary>
      public WireableTerminal ErrorInTerminal { get; set; }

      /// <summary>
      /// ErrorOutTerminal
      /// </summary>
      public WireableTerminal ErrorOutTerminal { get; set; }
   }
}
