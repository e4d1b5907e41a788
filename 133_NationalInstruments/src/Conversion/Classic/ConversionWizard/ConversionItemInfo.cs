/*
 * Describes one item picked for conversion. Its file type, icon path and display name are all
 * derived from its path when it is constructed.
 */
using NationalInstruments.Conversion.Classic.ConversionWizard;
using NationalInstruments.Core.IO;
using System;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
   /// <summary>
   /// When the user selects files to Convert, list of this type is prepared.
   /// Each instance is bound to the list box on the list view.
   /// </summary>
   public class ConversionItemInfo : IEquatable<ConversionItemInfo>
   {
      private FileType _fileType;
      public string Source { get; set; }

      public string Name { get; set; }

      public LVPath FilePath { get; set; }

      public ConversionItemInfo(string filePath)
         : this(LVPathHelper.CreateLVPath(filePath))
      { }

      /// <summary>
      /// The constructor indexes this array by the numeric FileType value. The entries must
      /// therefore stay in the same order as the FileType members, and a new member needs its icon
      /// at the matching position.
      /// </summary>
      private readonly string[] _iconPaths = { ConversionWizardHelpers.CGProjectIcon, ConversionWizardHelpers.VirtualInstrumentIcon, ConversionWizardHelpers.CGFolderIcon, ConversionWizardHelpers.LLBImage, ConversionWizardHelpers.ControlImage,  ConversionWizardHelpers.LVClassImage, ConversionWizardHelpers.LVLibImage, ConversionWizardHelpers.MenuImage, ConversionWizardHelpers.RuntimeMenuImage,
                                               ConversionWizardHelpers.VITemplateImage, ConversionWizardHelpers.NGProjectIcon, ConversionWizardHelpers.UndefinedImage};

      public ConversionItemInfo(LVPath filePath)
      {
         FilePath = filePath;
         // GetFileType checks for a folder first, so an existing directory gets the folder icon
         // whatever its extension.
         _fileType = ConversionWizardHelpers.GetFileType(FilePath);
         Source = _iconPaths[(int)_fileType];
         Name = LVPathHelper.GetFileName(FilePath);
      }

      /// <summary>
      /// Equality compares name, icon source and path, and this is how ConversionInfo.AddFileInfo
      /// detects a duplicate.
      /// </summary>
      public bool Equals(ConversionItemInfo other)
      {
         return Name == other.Name && Source == other.Source && FilePath == other.FilePath;
      }
   }
}
