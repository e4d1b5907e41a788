/*
 * Collects mapping sources produced during a conversion and writes them to a single mapping file
 * next to the converted project. InitializeMappingSourceGenerator is called per conversion entry
 * and reuses one generator per classic file. GenerateMappingAsync must follow once all entries are
 * initialized: it asks each cached generator for a mapping, keeps the non-null ones and serializes
 * them. The generator cache and the mapping list are instance state shared across these calls.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Conversion.SourceMapping
{
    internal class MappingGeneratorManager
    {
        public void InitializeMappingSourceGenerator(ConversionEntry entry)
        {
            GetOrCreateMappingSourceGenerator(entry.ClassicFile)?.InitializeMappingSourceGenerator(entry);
        }

        private MappingSourceGenerator GetOrCreateMappingSourceGenerator(ClassicFile classicFile)
        {
            // A generator is cached only when the file returns one. A file that returns null is
            // asked again on every later call.
            if (!_topLevelMappingSourceGenerators.TryGetValue(classicFile, out var mappingSourceGenerator))
            {
                mappingSourceGenerator = classicFile.CreateMappingSourceGenerator();
                if (mappingSourceGenerator != null)
                {
                    _topLevelMappingSourceGenerators[classicFile] = mappingSourceGenerator;
                }
            }

            return mappingSourceGenerator;
        }

        public async Task GenerateMappingAsync(ICompositionHost host, LVPath nextGenProjectPath)
        {
            // Mappings are appended to the shared list. Calling this twice adds them a second time
            // before writing.
            GenerateMappings(host);
            await WriteMappingFileAsync(host, nextGenProjectPath);
        }

        private void GenerateMappings(ICompositionHost host)
        {
            _mappings.AddRange(_topLevelMappingSourceGenerators.Values.Select(mappingGenerator => mappingGenerator.CreateMapping(host)).WhereNotNull());
        }

        private async Task WriteMappingFileAsync(ICompositionHost host, LVPath nextGenProjectPath)
        {
            // Runs the write on the caller's synchronization context, for example a UI thread.
            // FromCurrentSynchronizationContext throws InvalidOperationException when the calling
            // thread has none.
            await Task.Factory.StartNew(() => WriteMappingFile(host, nextGenProjectPath),
                CancellationToken.None,
                TaskCreationOptions.None,
                TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void WriteMappingFile(ICompositionHost host, LVPath nextGenProjectPath)
        {
            // With no mappings, nothing is created and no file is written.
            if (!_mappings.Any())
            {
                return;
            }

            var sourceFile = SourceFile.Create(new ElementCreateInfo(host));
            var mappingDefinition = MappingDefinition.Create(new ElementCreateInfo(host));

            sourceFile.TransactionManager.DiscardTransactionsOnCommit = true;
            sourceFile.TransactionManager.TransactUser("Add definition to mapping file",
                () => sourceFile.AddDefinition(mappingDefinition));

            using (var transaction = sourceFile.TransactionManager.BeginTransaction("Add type mapping", TransactionPurpose.UserModified))
            {
                // All mappings are added inside one transaction and committed together.
                _mappings.ForEach(mapping => mappingDefinition.AddMapping(mapping));
                transaction.Commit();
            }

            // The extension is swapped, so "Demo.lvproj" becomes "Demo.gconversion" in the same
            // folder. FileMode.CreateNew throws IOException if that file already exists.
            using (var fileStream = LongPathFile.Open(LongPath.ChangeExtension(nextGenProjectPath.ToString(), ".gconversion"), FileMode.CreateNew,
                FileAccess.Write))
            {
                new NationalInstruments.SourceModel.Persistence.UniversalGenerator().WriteSourceFile(sourceFile, fileStream);
            }
        }

        private readonly Dictionary<ClassicFile, MappingSourceGenerator> _topLevelMappingSourceGenerators = new Dictionary<ClassicFile, MappingSourceGenerator>();
        private readonly List<MappingSource> _mappings = new List<MappingSource>();
    }
}
