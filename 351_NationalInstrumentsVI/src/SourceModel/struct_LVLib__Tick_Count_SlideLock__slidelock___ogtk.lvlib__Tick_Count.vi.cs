/*
 * Models a timing node with a single output terminal and turns it into a TickCountNode for
 * compilation. The XML parser's Create factory builds the node, whose constructor makes the
 * terminal list and icon layout, and then calls Initialize. BuildDfirNode later copies the node's
 * Units and CounterSize onto the new DFIR node.
 */
namespace NationalInstruments.VI.SourceModel
{
   public sealed class TickCount : NationalInstruments.VI.SourceModel.TimingOperation, NationalInstruments.Compiler.IDfirBuilderNodeProvider
   {
      private const string ElementName = "TickCount";
      private readonly System.Collections.Generic.IReadOnlyList<NationalInstruments.SourceModel.NodeTerminal> _terminals;
      public override System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Element> Components
      {
         get { return this._terminals; }
      }
      public override System.Xml.Linq.XName XmlElementName
      {
         get { return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
      }
      [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod("TickCount", "http://www.ni.com/LabVIEW.VI")]
      public static NationalInstruments.VI.SourceModel.TickCount Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
      {
         NationalInstruments.VI.SourceModel.TickCount tickCount = new NationalInstruments.VI.SourceModel.TickCount();
         tickCount.Initialize(elementCreateInfo);
         return tickCount;
      }
      private TickCount()
      {
         // A one-element read-only list, so Components yields just this output terminal.
         this._terminals = NationalInstruments.Core.ReadOnlyList.ToReadOnlyList<NationalInstruments.SourceModel.NodeTerminal>(this.CreateOutputTerminal());
         this.SetIconViewGeometry();
      }
      public NationalInstruments.Dfir.Node BuildDfirNode(
        NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo,
        NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
      {
         // The DFIR node is created with no diagram, and only Units and CounterSize are carried
         // over from this element.
         return new NationalInstruments.Dfir.TickCountNode((NationalInstruments.Dfir.Diagram) null)
         {
            Units = this.Units,
            CounterSize = this.CounterSize
         };
      }
   }
}
