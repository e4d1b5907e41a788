using System.Drawing;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
   /// <summary>
   /// This class represents the LabVIEW 'dio:ConnectorPaneConnectionClass' class.
   /// </summary>
   public class ConnectorPaneConnection
   {
      /// <summary>
      /// The FrontPanelController object.
      /// </summary>
      [HeapTagName(HeapTagName.None)]
      [TagDataType(TagDataType.ScopedObjectNoOwner)]
      public FrontPanelController FrontPanelController { get; set; }

      /// <summary>
      /// Connection number.
      /// </summary>
      [HeapTagName(HeapTagName.ActiveDiagram)]
      [TagDataType(TagDataType.Int16)]
      public short ConnectionNumber { get; set; }

      /// <summary>
      /// Connection flags.
      /// </summary>
      [HeapTagName(HeapTagName.ActiveMarker)]
      [TagDataType(TagDataType.Int16)]
      public short ConnectionFlags { get; set; }

      /// <summary>
      /// The terminal rectangle.
      /// </summary>
      [HeapTagName(HeapTagName.ActivePlot)]
      [TagDataType(TagDataType.Rectangle)]
      public Rectangle TerminalRect { get; set; }
   }
}
