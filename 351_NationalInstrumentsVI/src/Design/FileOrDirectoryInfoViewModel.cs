using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
   /// <summary>
   /// The <see cref="FileOrDirectoryInfoViewModel"/> represents a view model of <see cref="FileOrDirectoryInfo"/> node
   /// </summary>
   public sealed class FileOrDirectoryInfoViewModel : NodeViewModel
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="FileOrDirectoryInfoViewModel"/> class.
      /// </summary>
      /// <param name="element">The underlying <see cref="FileOrDirectoryInfo"/> element.</param>
      public FileOrDirectoryInfoViewModel(FileOrDirectoryInfo element) : base(element)
      {
      }

      /// <inheritdoc />
      protected override ResourceUri ForegroundUri
      {
         // Icon path is resolved against VIModelResources, so the resource must live in that
         // assembly.
         get { return new ResourceUri(typeof(VIModelResources), "Design/Resources/FileOrDirectoryInfo"); }
      }
   }
}
