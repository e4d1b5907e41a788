/*
 * Registers an image control type with MEF under the unique ID "Image", as one shared part
 * exported both as a simple control type and as a selector button type. The constructor sets its
 * localized name, help key, selector icon and weight.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using NationalInstruments.GuidedHelpFramework.Model.SimpleData;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using NationalInstruments.X3.Localization;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
   /// <summary>
   /// A simple control for images.
   /// </summary>
   [Export(typeof(ISimpleControlType))]
   [PartCreationPolicy(CreationPolicy.Shared)]
   [ExportMetadata("UniqueID", "Image")]
   [Export(typeof(ISimpleControlButtonSelectorsType))]
   public sealed class SimpleImageControlType : SimpleControlType<SimpleImageControl>, ISimpleControlButtonSelectorsType
   {
      /// <summary>
      /// Constructor
      /// </summary>
      public SimpleImageControlType()
      {
         Name = global::NationalInstruments.X3.Localization.ActivityEditor.SimpleControlNameImage;
         ContextHelpKey = "ContentEditorSlideTypePickerImage";
         SelectorImagePath = "Resources/simple-control-image.png";
         Weight = 1d;
      }

      /// <summary>
      /// Explicit implementation that hands selector consumers the Weight set in the constructor,
      /// so 1 for this type.
      /// </summary>
      double ISimpleControlButtonSelectorsType.Weight
      {
         get { return Weight; }
      }
   }
}
