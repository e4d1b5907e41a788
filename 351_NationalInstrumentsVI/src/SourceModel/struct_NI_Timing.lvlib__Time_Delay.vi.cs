/*
 * Models a dialog node with nine fixed terminals: one output for the chosen button and eight
 * inputs for close permission, justification, keyboard shortcuts, window title, three button texts
 * and the message. The private constructor fills an owned terminal collection and lays out a 40 by
 * 40 icon, and the XML parser's Create factory then calls Initialize. GetDefaultValueForTerminal
 * supplies values for inputs by matching terminal identifiers, and BuildDfirNode hands the
 * terminal information to a ThreeButtonDialogNode. The accessors and icon hotspots all depend on
 * the fixed terminal order.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
   public class ThreeButtonDialog : NationalInstruments.SourceModel.Node, NationalInstruments.Compiler.IDfirBuilderNodeProvider
   {
      private const string ElementName = "ThreeButtonDialog";
      /// <summary>
      /// Owned by this node: position 0 is the output and positions 1 to 8 are the inputs in
      /// constructor order. The typed accessors and SetIconViewGeometry both index into it by
      /// number.
      /// </summary>
      private readonly NationalInstruments.SourceModel.OwnerComponentCollection _terminals;
      /// <summary>
      /// Exposes the fixed terminal set as a property, persisted with the serializer for connected
      /// fixed references.
      /// </summary>
      public static readonly NationalInstruments.DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol = NationalInstruments.SourceModel.Node.ExposeFixedNodeTerminalsProperty<NationalInstruments.VI.SourceModel.ThreeButtonDialog>(NationalInstruments.SourceModel.Persistence.PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
      public NationalInstruments.SourceModel.NodeTerminal OutputTerminal
      {
         // The cast is needed because the collection is read as general components; it holds only
         // the NodeTerminal entries added in the constructor.
         get { return (NationalInstruments.SourceModel.NodeTerminal)this._terminals[0]; }
      }
      public NationalInstruments.SourceModel.NodeTerminal AllowCloseTerminal
      {
         get { return (NationalInstruments.SourceModel.NodeTerminal)this._terminals[1]; }
      }
      public NationalInstruments.SourceModel.NodeTerminal JustificationTerminal
      {
         get { return (NationalInstruments.SourceModel.NodeTerminal)this._terminals[2]; }
      }
      public NationalInstruments.SourceModel.NodeTerminal KeyboardShortcutsTerminal
      {
         get { return (NationalInstruments.SourceModel.NodeTerminal)this._terminals[3]; }
      }
      public NationalInstruments.SourceModel.NodeTerminal WindowTitleTextTerminal
      {
         get { return (NationalInstruments.SourceModel.NodeTerminal)this._terminals[4]; }
      }
      public NationalInstruments.SourceModel.NodeTerminal RightButtonTextTerminal
      {
         get { return (NationalInstruments.SourceModel.NodeTerminal)this._terminals[5]; }
      }
      public NationalInstruments.SourceModel.NodeTerminal CenterButtonTextTerminal
      {
         get { return (NationalInstruments.SourceModel.NodeTerminal)this._terminals[6]; }
      }
      public NationalInstruments.SourceModel.NodeTerminal LeftButtonTextTerminal
      {
         get { return (NationalInstruments.SourceModel.NodeTerminal)this._terminals[7]; }
      }
      public NationalInstruments.SourceModel.NodeTerminal MessageTerminal
      {
         get { return (NationalInstruments.SourceModel.NodeTerminal)this._terminals[8]; }
      }
      public override System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Element> Components
      {
         get { return this._terminals; }
      }
      public override System.Xml.Linq.XName XmlElementName
      {
         get { return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
      }
      private ThreeButtonDialog()
      {
         this._terminals = new NationalInstruments.SourceModel.OwnerComponentCollection(this)
         {
            new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.VI.Dfir.ThreeButtonDialogNode.OutputType, "Which Button?"),
            new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.SolvaNia.Boolean, "Allow user to close window? (TRUE)"),
            new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.VI.Dfir.ThreeButtonDialogNode.JustificationType, "Justify Message (Left)"),
            new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.VI.Dfir.ThreeButtonDialogNode.KeyboardShortcutsType, "Keyboard Shortcuts (Left is <Enter>)"),
            new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.SolvaNia.String, "Window Title (\" \")"),
            new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.SolvaNia.String, "Right Button Text (\"Cancel\")"),
            new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.SolvaNia.String, "Center Button Text (\"No\")"),
            new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.SolvaNia.String, "Left Button Text (\"Yes\")"),
            new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.SolvaNia.String, "message")
         };
         // The icon layout is set at construction, so a new node has bounds and hotspots at once.
         this.SetIconViewGeometry();
      }
      public override object GetDefaultValueForTerminal(NationalInstruments.SourceModel.WireableTerminal terminal)
      {
         // Matches on terminal identifier strings, which must equal the labels given in the
         // constructor character for character. If a label is renamed without its case here, that
         // input falls through to the base default.
         switch ( terminal.TerminalIdentifier )
         { 
            // Defaults come back as nullable values: closing allowed is true, and justification is
            // 0 as an unsigned 16-bit value.
            case "Allow user to close window? (TRUE)": return (bool?)true;
            case "Justify Message (Left)": return (ushort?)0;
            case "Keyboard Shortcuts (Left is <Enter>)": return NationalInstruments.VI.Dfir.ThreeButtonDialogNode.DefaultKeyboardShortcutsValue;
            case "Window Title (\" \")": return "";
            case "Right Button Text (\"Cancel\")": return NationalInstruments.VI.Dfir.ThreeButtonDialogNode.DefaultRightButtonText;
            case "Center Button Text (\"No\")": return NationalInstruments.VI.Dfir.ThreeButtonDialogNode.DefaultCenterButtonText;
            case "Left Button Text (\"Yes\")": return NationalInstruments.VI.Dfir.ThreeButtonDialogNode.DefaultLeftButtonText;
        }            
         // The message input, the output and any unmatched identifier get the base default.
         return base.GetDefaultValueForTerminal(terminal);
      }
      [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod("ThreeButtonDialog", "http://www.ni.com/LabVIEW.VI")]
      public static NationalInstruments.VI.SourceModel.ThreeButtonDialog Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
      {
         NationalInstruments.VI.SourceModel.ThreeButtonDialog threeButtonDialog = new NationalInstruments.VI.SourceModel.ThreeButtonDialog();
         threeButtonDialog.Initialize(elementCreateInfo);
         return threeButtonDialog;
      }
      public override void EnsureView(NationalInstruments.SourceModel.EnsureViewHints hints)
      {
         // A template hint restores the 40 by 40 layout for the icon template and arranges the
         // list view for any other template. Otherwise only a bounds hint re-arranges the outputs,
         // and with no hint nothing changes.
         if ( hints.HasTemplateHint() )
         {
            if ( this.Template == NationalInstruments.SourceModel.ViewElementTemplate.Icon )
               this.SetIconViewGeometry();
            else
               this.ArrangeListView();
         }
         else
         { 
            if ( !hints.HasBoundsHint() ) return;

            this.ArrangeListViewOutputs();
         } 
      }
      private void SetIconViewGeometry()
      {
         // Position is kept and the size is forced to 40 by 40, the box the hotspots below are
         // measured in.
         this.Bounds = new NationalInstruments.Core.SMRect(this.Left, this.Top, 40f, 40f);
         NationalInstruments.SourceModel.NodeTerminal[] array = System.Linq.Enumerable.ToArray<NationalInstruments.SourceModel.NodeTerminal>(System.Linq.Enumerable.OfType<NationalInstruments.SourceModel.NodeTerminal>(this._terminals));
         // The output is on the right edge near the top. Allow close and keyboard shortcuts sit on
         // the bottom edge at x 25 and 15, and justification and window title on the top edge at
         // the same x values. The right, center and left button texts and the message run down the
         // left edge from y 35 to 5.
         array[0].Hotspot = new NationalInstruments.Core.SMPoint(40f, 5f);
         array[1].Hotspot = new NationalInstruments.Core.SMPoint(25f, 40f);
         array[2].Hotspot = new NationalInstruments.Core.SMPoint(25f, 0.0f);
         array[3].Hotspot = new NationalInstruments.Core.SMPoint(15f, 40f);
         array[4].Hotspot = new NationalInstruments.Core.SMPoint(15f, 0.0f);
         array[5].Hotspot = new NationalInstruments.Core.SMPoint(0.0f, 35f);
         array[6].Hotspot = new NationalInstruments.Core.SMPoint(0.0f, 25f);
         array[7].Hotspot = new NationalInstruments.Core.SMPoint(0.0f, 15f);
         array[8].Hotspot = new NationalInstruments.Core.SMPoint(0.0f, 5f);
      }
      public NationalInstruments.Dfir.Node BuildDfirNode(
        NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo,
        NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
      {
         // The DFIR node is built with a null parent node and the terminal infos from
         // terminalInfo; no other state of this element is passed on.
         return new NationalInstruments.VI.Dfir.ThreeButtonDialogNode((NationalInstruments.Dfir.Node) null, terminalInfo.TerminalInfos);
      }
   }
}
