using System.Collections.ObjectModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
   /// <summary>
   /// Contains the state for resolved text part, subpart or scale of indicator. This
   /// is used by both the decorator and the node presenter.
   /// </summary>
   public class ControlPartInfo
   {
      #region Constructors
      /// <summary>
      /// Creates an information for a text part.
      /// </summary>
      /// <param name="partName">Name of the part.</param>
      /// <param name="partImage">Render data corresponding to the border and surface.</param>
      /// <param name="partModified">Indicates if the customization exists.</param>
      public ControlPartInfo(string partName, RenderDataCollection partImage, bool partModified)
      {
         // Parts start visible; callers hide them explicitly.
         PartName = partName;
         PartImage = partImage;
         PartModified = partModified;
         Visible = true;
      }

      #endregion

      #region Public methods

      /// <summary>
      /// Gets or sets the name of the part.
      /// </summary>
      public string PartName { get; set; }

      /// <summary>
      /// Gets or sets the image of the partName.
      /// </summary>
      public RenderDataCollection PartImage { get; set; }

      /// <summary>
      /// Gets or sets whether the border part is assigned a model or not.
      /// </summary>
      public bool PartModified { get; set; }

      /// <summary>
      /// Gets the unsaved pieces.
      /// </summary>
      public Collection<VisualModel> Pieces
      {
         get
         {
            return _pieces;
         }
      }

      /// <summary>
      /// Gets or sets whether the part is visible.
      /// </summary>
      public bool Visible { get; set; }
      #endregion

      #region Private Members
      /// <summary>
      /// The collection is fixed per instance: callers can change its contents through Pieces but
      /// cannot replace it.
      /// </summary>
      private readonly Collection<VisualModel> _pieces = new Collection<VisualModel>();
      #endregion

   }
}
