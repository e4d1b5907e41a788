/*
 * In-memory file that collects resource conversions and named dependency paths. Callers add these
 * after construction instead of reading them from disk. Loading reads nothing and always succeeds,
 * and dependencies come from a DynamicFileDependenciesSet over this file.
 * RegisterLinkedQualifiedNames registers the base links plus every added name/path pair. Its file
 * type claims no extensions and refuses CreateFile, so instances come only from direct
 * construction with an InMemoryFilePath.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Conversion.Classic.FileTypes.ProjectFiles
   {
   public class SharedResourceCollectionFile : ClassicFile
      {         
      /// <summary>
      /// Created on the first AddDependencyPath; null until then.
      /// </summary>
      private Dictionary<QualifiedName, LVPath> _dependencyQualifiedNames;

      public SharedResourceCollectionFile(ICompositionHost host, InMemoryFilePath path) : base(host, path)
         { 
         // Runs before ResourceConversions is assigned, so anything it reaches on this instance
         // sees that list as null.
         PopulateDependencies();

         ResourceConversions = new List<ResourceConversion>();
         }

      internal List<ResourceConversion> ResourceConversions { get; }

      public override QualifiedName ComputeQualifiedName()
         {
         // The constructor accepts only an InMemoryFilePath, so this cast matches the path this
         // instance was built with.
         return ((InMemoryFilePath)Path).QualifiedName;
         }

      public override ClassicFileType FileType => Host.GetSharedExportedValue<SharedResourceCollectionFileType>();

      public override ConversionEntryConfiguration GetConversionEntryConfiguration(ConversionEntryBuilder conversionEntryBuilder)
         {
         return new SharedResourceCollectionConversionEntryConfiguration();
         }

      /// <summary>
      /// GetComponentDescriptor is not overridden, so the base rule applies: componentized only
      /// when the file's settings say so.
      /// </summary>
      private class SharedResourceCollectionConversionEntryConfiguration : ConversionEntryConfiguration
         {
         public override string NextGenExtension { get { return ".grsc"; } }
         public override IEnumerable<object> GetConversionEntryServices(ConversionEntry conversionEntry)
            {
            return new SharedResourceCollectionConverter(conversionEntry.Host, conversionEntry).ToEnumerable();
            }
         }

      protected override Task<LoadResult> LoadInternal(Stream stream)
         {
         // The stream is ignored; content comes from AddResourceConversion and AddDependencyPath.
         return Task.FromResult(LoadResult.Success);
         }

      protected override FileDependenciesSet DoPopulateDependencies()
         {
         return new DynamicFileDependenciesSet(this);
         }

      public void AddResourceConversion(ResourceConversion conversion)
         {
         ResourceConversions.Add(conversion);
         }

      public void AddDependencyPath(QualifiedName dependencyName, LVPath dependencyPath)
         {
         _dependencyQualifiedNames = _dependencyQualifiedNames ?? new Dictionary<QualifiedName, LVPath>();
         // Dictionary.Add throws ArgumentException when the same qualified name is added twice.
         _dependencyQualifiedNames.Add(dependencyName, dependencyPath);
         }

      public override void RegisterLinkedQualifiedNames(QualifiedNameMap qualifiedNameMap)
         {
         base.RegisterLinkedQualifiedNames(qualifiedNameMap);
         // With no AddDependencyPath call, only the base links are registered.
         if (_dependencyQualifiedNames != null)
            {
            foreach (var pair in _dependencyQualifiedNames)
               RegisterLinkedPathQualifiedName(qualifiedNameMap, pair.Value, pair.Key);
            }
         }

      protected override void UnloadInternal()
         { }
      }

   [Export(typeof(ClassicFileType))]
   [Export(typeof(SharedResourceCollectionFileType))]
   [PartCreationPolicy(CreationPolicy.Shared)]
   public class SharedResourceCollectionFileType : ConvertibleFileType
      {
      /// <summary>
      /// No extension is claimed, so this type is never chosen by file extension.
      /// </summary>
      public override IEnumerable<string> SupportedFileExtensions
         {
         get { return Enumerable.Empty<string>(); }
         }

      public override BindingKeyword NextGenModelDefinitionType
         {
         get { return (BindingKeyword)"SharedResourceCollection"; }
         }

      public override ClassicFile CreateFile(ICompositionHost host, LVPath path)
         {
         // Always throws; build a SharedResourceCollectionFile directly with an InMemoryFilePath
         // instead.
         throw new System.NotSupportedException("SharedResourceCollectionFiles cannot be created through their file type; they must be instantiated by a project target.");
         }
      }
   }
