/*
 * Converts a classic shared resource collection file by running each of its ResourceConversion
 * entries through staged steps. OnAddedToProject gives every entry the conversion entry, the
 * generated SharedResourceCollection definition and the project context. It must run first,
 * because each later step reports that definition to the log. Signature conversion runs before and
 * after linker updates, and ConvertInternalAsync converts the bodies. Entries are processed one at
 * a time in file order, and each step is wrapped in begin, content-created and end log calls.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.FileTypes.ProjectFiles;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.SharedResourceCollections.SourceModel;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
  /// <summary>
  /// Converts either global or datalog SRCs to next gen.
  /// </summary>
  internal class SharedResourceCollectionConverter : DefinitionGeneratingConverter, ISignatureDefinitionConverter
  {
    /// <inheritdoc />
    public SharedResourceCollectionConverter(ICompositionHost host, ConversionEntry entry)
      : base(host, entry)
    {
    }

    /// <inheritdoc />
    public override void OnAddedToProject()
    {
      // The cast throws InvalidCastException if ClassicFile is not a SharedResourceCollectionFile.
      var srcFile = (SharedResourceCollectionFile)ClassicFile;
      // Every entry receives the same definition instance.
      var definition = GetDefinition<SharedResourceCollection>();

      foreach (ResourceConversion resourceConversion in srcFile.ResourceConversions)
      {
        resourceConversion.SharedResourceCollectionEntry = ConversionEntry;
        resourceConversion.SharedResourceCollection = definition;
        resourceConversion.Context = ConversionEntry.ProjectConversionContext;
      }
    }

    /// <inheritdoc />
    public async Task ConvertSignatureDefinitionAfterLinkerUpdates()
    {
      foreach (ResourceConversion resourceConversion in ((SharedResourceCollectionFile)ClassicFile).ResourceConversions)
      {
        // Each step is awaited before the next entry starts, so entries never convert at the same
        // time.
        await DoReportedConversionStepAsync(
          resourceConversion, r => r.ConvertResourceSignatureAfterLinkerUpdatesAsync());
      }
    }

    /// <inheritdoc />
    public async Task ConvertSignatureDefinitionBeforeLinkerUpdates()
    {
      foreach (ResourceConversion resourceConversion in ((SharedResourceCollectionFile)ClassicFile).ResourceConversions)
      {
        await DoReportedConversionStepAsync(
          resourceConversion, r => r.ConvertResourceSignatureBeforeLinkerUpdatesAsync());
      }
    }

    /// <inheritdoc />
    protected override async Task ConvertInternalAsync()
    {
      foreach (ResourceConversion resourceConversion in ((SharedResourceCollectionFile)ClassicFile).ResourceConversions)
      {
        await DoReportedConversionStepAsync(
          resourceConversion, r => r.ConvertResourceBodyAsync());
      }
    }

    /// <inheritdoc />
    public override BindingKeyword NextGenModelDefinitionType =>
      (BindingKeyword)"SharedResourceCollection";

    /// <summary>
    /// If conversionStep throws, EndObjectConversion is not called and the calling loop stops, so
    /// later entries are left unconverted.
    /// </summary>
    private async Task DoReportedConversionStepAsync(ResourceConversion resourceConversion, Func<ResourceConversion, Task> conversionStep)
    {
      // The cast requires each entry's ErrorLog to be a BasicObjectConversionLog.
      var resourceConversionLog = (BasicObjectConversionLog)resourceConversion.ErrorLog;
      resourceConversionLog.BeginConversion();

      await conversionStep(resourceConversion);
      resourceConversionLog.NextGenContentCreated(resourceConversion.SharedResourceCollection);
      resourceConversionLog.EndObjectConversion(null);
    }
  }
}
