/*
 * Shared MEF part, exported as both ClassicFileType and ClassicProjectType, that claims the
 * .lvproj extension. Matching files are neither copied nor added to the project, have an empty
 * model definition type, and are wrapped as ProjectFile by CreateFile.
 */
using NationalInstruments.Conversion.Classic.Runner;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.FileTypes.ProjectFiles
   {
   [Export(typeof(ClassicFileType))]
   [Export(typeof(ClassicProjectType))]
   [PartCreationPolicy(CreationPolicy.Shared)]
   public class ClassicProjectType : ConvertibleFileType
      {         
      public override IEnumerable<string> SupportedFileExtensions => ".lvproj".ToEnumerable();
      public override bool DoNotCopyFile => true;
      public override bool AddToProject => false;
      /// <summary>
      /// An empty keyword means no model definition type is associated with project files.
      /// </summary>
      public override BindingKeyword NextGenModelDefinitionType { get { return NationalInstruments.Core.BindingKeyword.Empty; } }

      public override ClassicFile CreateFile(ICompositionHost host, LVPath path)
         {
         return new ProjectFile(host, path);
         }
      }
   }
