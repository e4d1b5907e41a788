/*
 * Models a diagram node with four fixed terminals and places them on a 40 by 40 icon: one double
 * output and three inputs (an Int32 start index, a double threshold and a 1D double array). The
 * private constructor builds the terminal list and the icon layout. The XML parser's Create
 * factory then runs Initialize, and EnsureView later re-lays the node out from view hints. The
 * terminal accessors and the icon hotspots both rely on the fixed order of that list.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
   public class Threshold1DArray : NationalInstruments.VI.SourceModel.Primitive
   {
      private const string ElementName = "Threshold1DArray";
      /// <summary>
      /// Fixed list in the order output, start index, threshold, array. The accessors below and
      /// SetIconViewGeometry index into it by position, so reordering the constructor arguments
      /// changes which terminal each one returns.
      /// </summary>
      private readonly System.Collections.Generic.IReadOnlyList<NationalInstruments.SourceModel.NodeTerminal> _terminals;
      public NationalInstruments.SourceModel.NodeTerminal IndexOutTerminal
      {
         get { return this._terminals[0]; }
      }
      public NationalInstruments.SourceModel.NodeTerminal IndexInTerminal
      {
         get { return this._terminals[1]; }
      }
      public NationalInstruments.SourceModel.NodeTerminal ValueInTerminal
      {
         get { return this._terminals[2]; }
      }
      public NationalInstruments.SourceModel.NodeTerminal ArrayInTerminal
      {
         get { return this._terminals[3]; }
      }
      public override System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Element> Components
      {
         get { return this._terminals; }
      }
      public override System.Xml.Linq.XName XmlElementName
      {
         get { return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
      }
      private Threshold1DArray()
      {
         NationalInstruments.SourceModel.NodeTerminal nodeTerminal1 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.SolvaNia.Double, "fractional index or x");
         NationalInstruments.SourceModel.NodeTerminal nodeTerminal2 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.SolvaNia.Int32, "start index (0)");
         NationalInstruments.SourceModel.NodeTerminal nodeTerminal3 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.SolvaNia.Double, "threshold y");
         NationalInstruments.SourceModel.NodeTerminal nodeTerminal4 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.SolvaNia.DoubleArray1D, "array of numbers or points");
         this._terminals = NationalInstruments.Core.ReadOnlyList.Create<NationalInstruments.SourceModel.NodeTerminal>(nodeTerminal1, nodeTerminal2, nodeTerminal3, nodeTerminal4);
         // The icon is laid out at construction, so a new node has bounds and hotspots before any
         // view hint arrives.
         this.SetIconViewGeometry();
      }
      [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod("Threshold1DArray", "http://www.ni.com/LabVIEW.VI")]
      public static NationalInstruments.VI.SourceModel.Threshold1DArray Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
      {
         // The constructor fills the terminals first, so Initialize runs on a node whose terminals
         // already exist.
         NationalInstruments.VI.SourceModel.Threshold1DArray threshold1Darray = new NationalInstruments.VI.SourceModel.Threshold1DArray();
         threshold1Darray.Initialize(elementCreateInfo);
         return threshold1Darray;
      }
      public override void AcceptVisitor(NationalInstruments.SourceModel.IElementVisitor visitor)
      {
         // Double dispatch: a VI-aware visitor gets the typed callback, and any other visitor
         // falls back to the base handling.
         IVirtualInstrumentVisitor instrumentVisitor = visitor as IVirtualInstrumentVisitor;
         if ( instrumentVisitor != null )
            instrumentVisitor.VisitThreshold1DArray(this);
         else
            base.AcceptVisitor(visitor);
      }
      public override void EnsureView(NationalInstruments.SourceModel.EnsureViewHints hints)
      {
         // A template hint re-lays the whole node: the icon template gets the fixed 40 by 40
         // geometry, and any other template gets the list layout.
         if ( hints.HasTemplateHint() )
         {
            if ( this.Template == NationalInstruments.SourceModel.ViewElementTemplate.Icon )
               this.SetIconViewGeometry();
            else
               this.ArrangeListView();
         }
         else
         { 
            // With neither hint there is nothing to redo; a bounds hint alone only re-arranges the
            // outputs of the list layout.
            if ( !hints.HasBoundsHint() ) return;

            this.ArrangeListViewOutputs();
         } 
      }
      private void SetIconViewGeometry()
      {
         // Keeps the current Left and Top and forces the size to 40 by 40, so the hotspots below
         // are relative to that box.
         this.Bounds = new NationalInstruments.Core.SMRect(this.Left, this.Top, 40f, 40f);
         // OfType keeps every entry because all four are NodeTerminal, so the array indexes match
         // _terminals.
         NationalInstruments.SourceModel.NodeTerminal[] array = System.Linq.Enumerable.ToArray<NationalInstruments.SourceModel.NodeTerminal>(System.Linq.Enumerable.OfType<NationalInstruments.SourceModel.NodeTerminal>(this._terminals));
         // The output sits on the right edge at x 40. The three inputs follow on the left edge at
         // x 0: start index lowest at y 35, threshold at 25 and the array at the top at 5.
         array[0].Hotspot = new NationalInstruments.Core.SMPoint(40f, 15f);
         array[1].Hotspot = new NationalInstruments.Core.SMPoint(0.0f, 35f);
         array[2].Hotspot = new NationalInstruments.Core.SMPoint(0.0f, 25f);
         array[3].Hotspot = new NationalInstruments.Core.SMPoint(0.0f, 5f);
      }
   }
}
