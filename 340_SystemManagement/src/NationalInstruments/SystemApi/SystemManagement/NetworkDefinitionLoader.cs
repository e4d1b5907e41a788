/*
 * Builds MEF part and export definitions for a cached catalog from static tables, without
 * reflecting over the part types. GetCatalogIndex maps each contract name to pointers to
 * parameterless part constructors in PartDefinitions0. Each constructor builds nested metadata
 * with StandardDictionaryGeneratorStub and passes it to CachingStub0.CreatePartDefinition,
 * together with pointers to an import builder and an export builder. CreatePartDefinition wraps
 * those pointers in Func delegates and hands everything to PartDefinitionFactory. The export
 * builders in ExportsDefinitions0 then call back through ExportDefinitionFactory, so the three
 * public static factory fields are shared state and must be assigned before any part definition is
 * built or expanded.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.SystemApi.SystemManagement
{
#pragma warning disable 696
    /// <summary>
    /// This is auto-generated caching infrastructure stub for eliding composition.
    /// </summary>
    internal abstract class StandardDictionaryGeneratorStub
    {
        /// <summary>
        /// Returns a empty dictionary.
        /// </summary>
        internal static Dictionary<string, object> GetDictionary()
        {
            // A capacity of zero allocates no bucket storage until something is added, so the
            // empty case stays cheap.
            return new Dictionary<string, object>(0);
        }

        /// <summary>
        /// Returns a dictionary containing a single key/value pair.
        /// </summary>
        internal static Dictionary<string, object> GetDictionary(string text0, object value0)
        {
            // Every overload sizes the dictionary to exactly its pair count, so filling it never
            // triggers a resize.
            var dictionary = new Dictionary<string, object>(1);
            // Add throws ArgumentNullException for a null key and ArgumentException for a repeated
            // key. A call such as GetDictionary("a", 1, "a", 2) therefore fails instead of
            // overwriting, and callers must pass distinct, non-null keys.
            dictionary.Add(text0, value0);
            return dictionary;
        }

        /// <summary>
        /// Returns a dictionary containing two key/value pairs.
        /// </summary>
        internal static Dictionary<string, object> GetDictionary(string text0, object value0, string text1, object value1)
        {
            var dictionary = new Dictionary<string, object>(2);
            dictionary.Add(text0, value0);
            dictionary.Add(text1, value1);
            return dictionary;
        }

        /// <summary>
        /// Returns a dictionary containing three key/value pairs.
        /// </summary>
        internal static Dictionary<string, object> GetDictionary(string text0, object value0, string text1, object value1, string text2, object value2)
        {
            var dictionary = new Dictionary<string, object>(3);
            dictionary.Add(text0, value0);
            dictionary.Add(text1, value1);
            dictionary.Add(text2, value2);
            return dictionary;
        }

        /// <summary>
        /// Returns a dictionary containing four key/value pairs.
        /// </summary>
        internal static Dictionary<string, object> GetDictionary(string text0, object value0, string text1, object value1, string text2, object value2, string text3, object value3)
        {
            // The four-pair form is the one the part and export builders use for their inner
            // "Metadata" dictionaries when they carry two extra entries besides type identity and
            // creation policy.
            var dictionary = new Dictionary<string, object>(4);
            dictionary.Add(text0, value0);
            dictionary.Add(text1, value1);
            dictionary.Add(text2, value2);
            dictionary.Add(text3, value3);
            return dictionary;
        }

        /// <summary>
        /// Returns a dictionary containing five key/value pairs.
        /// </summary>
        internal static Dictionary<string, object> GetDictionary(string text0, object value0, string text1, object value1, string text2, object value2, string text3, object value3, string text4, object value4)
        {
            var dictionary = new Dictionary<string, object>(5);
            dictionary.Add(text0, value0);
            dictionary.Add(text1, value1);
            dictionary.Add(text2, value2);
            dictionary.Add(text3, value3);
            dictionary.Add(text4, value4);
            return dictionary;
        }

        /// <summary>
        /// Returns a dictionary containing six key/value pairs.
        /// </summary>
        internal static Dictionary<string, object> GetDictionary(string text0, object value0, string text1, object value1, string text2, object value2, string text3, object value3, string text4, object value4, string text5, object value5)
        {
            var dictionary = new Dictionary<string, object>(6);
            dictionary.Add(text0, value0);
            dictionary.Add(text1, value1);
            dictionary.Add(text2, value2);
            dictionary.Add(text3, value3);
            dictionary.Add(text4, value4);
            dictionary.Add(text5, value5);
            return dictionary;
        }

        /// <summary>
        /// Returns a dictionary containing seven key/value pairs.
        /// </summary>
        internal static Dictionary<string, object> GetDictionary(string text0, object value0, string text1, object value1, string text2, object value2, string text3, object value3, string text4, object value4, string text5, object value5, string text6, object value6)
        {
            var dictionary = new Dictionary<string, object>(7);
            dictionary.Add(text0, value0);
            dictionary.Add(text1, value1);
            dictionary.Add(text2, value2);
            dictionary.Add(text3, value3);
            dictionary.Add(text4, value4);
            dictionary.Add(text5, value5);
            dictionary.Add(text6, value6);
            return dictionary;
        }

        /// <summary>
        /// Returns a dictionary containing eight key/value pairs.
        /// </summary>
        internal static Dictionary<string, object> GetDictionary(string text0, object value0, string text1, object value1, string text2, object value2, string text3, object value3, string text4, object value4, string text5, object value5, string text6, object value6, string text7, object value7)
        {
            var dictionary = new Dictionary<string, object>(8);
            dictionary.Add(text0, value0);
            dictionary.Add(text1, value1);
            dictionary.Add(text2, value2);
            dictionary.Add(text3, value3);
            dictionary.Add(text4, value4);
            dictionary.Add(text5, value5);
            dictionary.Add(text6, value6);
            dictionary.Add(text7, value7);
            return dictionary;
        }

        /// <summary>
        /// Returns a dictionary containing nine key/value pairs.
        /// </summary>
        internal static Dictionary<string, object> GetDictionary(string text0, object value0, string text1, object value1, string text2, object value2, string text3, object value3, string text4, object value4, string text5, object value5, string text6, object value6, string text7, object value7, string text8, object value8)
        {
            var dictionary = new Dictionary<string, object>(9);
            dictionary.Add(text0, value0);
            dictionary.Add(text1, value1);
            dictionary.Add(text2, value2);
            dictionary.Add(text3, value3);
            dictionary.Add(text4, value4);
            dictionary.Add(text5, value5);
            dictionary.Add(text6, value6);
            dictionary.Add(text7, value7);
            dictionary.Add(text8, value8);
            return dictionary;
        }
    }

#pragma warning disable 162 // stub file doesn't see if name generation requires adding more methods.
#pragma warning disable 1591 // stub file doesn't generate XML docs
#pragma warning disable 649
    #region Caching stubs

    /// <summary>
    /// This is an auto-generated factory for creating ComposablePartDefinitions.
    /// </summary>
    public static class CachingStub0
    {
        /// <summary>
        /// Passes the arguments straight to ExportDefinitionFactory and adds no behaviour of its
        /// own. The field must be set before an export builder runs; a null field makes this call
        /// throw NullReferenceException.
        /// </summary>
        internal static System.ComponentModel.Composition.Primitives.ExportDefinition CreateExportDefinition(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition, System.Collections.Generic.IDictionary<string, object> metadata)
        {
            return ExportDefinitionFactory(partDefinition, metadata);
        }

        /// <summary>
        /// Public, static and writable, so whatever host assigns it controls how every export in
        /// this file is materialised. It is shared by all parts here.
        /// </summary>
        public static System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IDictionary<string, object>, System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitionFactory;

        /// <summary>
        /// Same forwarding pattern as CreateExportDefinition, but for imports. It depends on
        /// ImportDefinitionFactory being assigned first.
        /// </summary>
        internal static System.ComponentModel.Composition.Primitives.ImportDefinition CreateImportDefinition(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition, System.Collections.Generic.IDictionary<string, object> metadata)
        {
            return ImportDefinitionFactory(partDefinition, metadata);
        }

        public static System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IDictionary<string, object>, System.ComponentModel.Composition.Primitives.ImportDefinition> ImportDefinitionFactory;

        /// <summary>
        /// IntPtr.Zero marks a part with no imports or no exports, and that side becomes a null
        /// Func. Otherwise the pointer is cast back to a managed function pointer with the exact
        /// builder signature and called inside a lambda, so the builder runs only when the factory
        /// invokes it. For example, LocalHardwareManager_ProcessServiceBuilder passes Zero for
        /// imports, so the factory receives null for its import function and a live function for
        /// its exports.
        /// </summary>
        internal static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition CreatePartDefinition(System.Collections.Generic.IDictionary<string, object> metadata, System.IntPtr imports, System.IntPtr exports)
        {
            return PartDefinitionFactory(
                metadata,
                imports != System.IntPtr.Zero
                    ? (System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(cpd => ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)imports)(cpd))
                    : null,
                exports != System.IntPtr.Zero
                    ? (System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(cpd => ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)exports)(cpd))
                    : null);
        }

        /// <summary>
        /// Takes the part metadata plus the two lazy builders from CreatePartDefinition and returns
        /// the finished part definition. Either builder argument may be null, as described above.
        /// </summary>
        public static System.Func<System.Collections.Generic.IDictionary<string, object>, System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>, System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>, System.ComponentModel.Composition.Primitives.ComposablePartDefinition> PartDefinitionFactory;

        /// <summary>
        /// This method is used internally by MEF for generating dependencies between cached MEF parts. Do not call this method directly.
        /// </summary>
        public static System.Collections.Generic.IDictionary<string, object> GetCatalogMetadata()
        {
            // Returns a two-entry dictionary. "Assembly" holds a nested dictionary with the
            // location, a tick timestamp and the full assembly name, and the catalog-type key
            // holds the CachedAssemblyCatalog type object rather than a string.
            return StandardDictionaryGeneratorStub.GetDictionary("Assembly", StandardDictionaryGeneratorStub.GetDictionary("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\SystemApi.SystemManagement\\Distribution\\NationalInstruments.SystemApi.SystemManagement.dll", "TimeStamp", 637334587984894880L, "FullName", "NationalInstruments.SystemApi.SystemManagement, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null"), "System.ComponentModel.Composition.Caching.CatalogType", typeof(System.ComponentModel.Composition.Hosting.CachedAssemblyCatalog));
        }

        /// <summary>
        /// This method is used internally by MEF for generating the catalog index for cached MEF parts. Do not call this method directly.
        /// </summary>
        public static unsafe System.Collections.Generic.IDictionary<string, System.Collections.Generic.IEnumerable<System.IntPtr>> GetCatalogIndex()
        {
            // Each key is a contract name, and each value lists the part constructors that export
            // it. The pointers target parameterless static methods, so they are cast through
            // delegate* before being stored as IntPtr.
            var index = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<System.IntPtr>>();
            index.Add("NationalInstruments.SourceModel.IProcessServiceBuilder", new System.IntPtr[] { (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.LocalHardwareManager, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.LocalHardwareManager_ProcessServiceBuilder });
            // Two parts export this contract: ResourceStatusService_System_ and
            // LoadBalancedResourceStatusService_System. Both are listed under the one key, because
            // a second Add with the same key would throw.
            index.Add("NationalInstruments.SystemManagement.ResourceStatusService(NationalInstruments.SystemApi.SystemManagement.ISystemApiBackEnd)", new System.IntPtr[] { (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.ResourceStatusService_System_, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.LoadBalancedResourceStatusService_System });
            // LocalHardwareManager0 appears here and again under the next key, matching the two
            // export definitions its builder returns.
            index.Add("NationalInstruments.SystemApi.SystemManagement.IReadOnlyLocalHardwareManager", new System.IntPtr[] { (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.LocalHardwareManager0 });
            index.Add("NationalInstruments.SystemApi.SystemManagement.LocalHardwareManager", new System.IntPtr[] { (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.LocalHardwareManager0 });
            index.Add("NationalInstruments.SystemManagement.IDiscoveryBackEnd", new System.IntPtr[] { (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.LocalHardwareManager1 });
            // The key's part list must hold every part whose export builder returns this contract
            // name. Here that is DiscoveryBackEnd and NullDiscoveryCreationService_System_, which
            // differ only in their SupportedTags metadata.
            index.Add("NationalInstruments.SystemManagement.IDiscoveryCreationService(NationalInstruments.SystemApi.SystemManagement.ISystemApiBackEnd)", new System.IntPtr[] { (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.DiscoveryBackEnd, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.NullDiscoveryCreationService_System_ });
            index.Add("NationalInstruments.SystemManagement.IProductDeploymentOperations", new System.IntPtr[] { (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.NiSyscfgDiscoveryCreationService });
            index.Add("NationalInstruments.SystemManagement.ISystemDeploymentOperations", new System.IntPtr[] { (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.NullDiscoveryCreationService_System });
            return index;
        }

        /// <summary>
        /// This method is used internally by MEF for generating catalog identity. Do not call this method directly.
        /// </summary>
        public static string GetCatalogIdentifier()
        {
            // A fixed string, so the identifier is the same on every call.
            return "0";
        }
    }

    /// <summary>
    /// This is an auto-generated dictionary of part constructors, which are used to create ComposablePartDefinitions with minimal cost.
    /// </summary>
    public static class PartDefinitions0
    {
        /// <summary>
        /// Each part constructor follows one pattern. The outer metadata holds "Metadata", an inner
        /// dictionary with the Shared creation policy, and "PartType". The same PartType number
        /// reappears as "Accessors" in that part's export definitions; here 33554435 appears in
        /// both places. Keep the two in step when editing.
        /// </summary>
        public unsafe static System.ComponentModel.Composition.Primitives.ComposablePartDefinition LocalHardwareManager()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.GetDictionary("Metadata", StandardDictionaryGeneratorStub.GetDictionary(System.ComponentModel.Composition.Hosting.CompositionConstants.PartCreationPolicyMetadataName, System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33554435), (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)&ImportsDefinitions0._130503dbaf654eb0ba5f23def995c965, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.LocalHardwareManager);
        }

        /// <summary>
        /// Passes IntPtr.Zero for imports, so this part gets a null import function and only an
        /// export builder.
        /// </summary>
        public unsafe static System.ComponentModel.Composition.Primitives.ComposablePartDefinition LocalHardwareManager_ProcessServiceBuilder()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.GetDictionary("Metadata", StandardDictionaryGeneratorStub.GetDictionary(System.ComponentModel.Composition.Hosting.CompositionConstants.PartCreationPolicyMetadataName, System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33554443), System.IntPtr.Zero, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.LocalHardwareManager_ProcessServiceBuilder);
        }

        public unsafe static System.ComponentModel.Composition.Primitives.ComposablePartDefinition ResourceStatusService_System_()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.GetDictionary("Metadata", StandardDictionaryGeneratorStub.GetDictionary(System.ComponentModel.Composition.Hosting.CompositionConstants.PartCreationPolicyMetadataName, System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33554441), System.IntPtr.Zero, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.ResourceStatusService_System_);
        }

        /// <summary>
        /// Differs from the other parts in two ways. Its inner metadata adds a "RootContainer"
        /// entry, which uses the four-pair overload. Its outer metadata adds "IsDisposalRequired"
        /// set to true, which uses the three-pair overload.
        /// </summary>
        public unsafe static System.ComponentModel.Composition.Primitives.ComposablePartDefinition LocalHardwareManager0()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.GetDictionary("Metadata", StandardDictionaryGeneratorStub.GetDictionary(System.ComponentModel.Composition.Hosting.CompositionConstants.PartCreationPolicyMetadataName, System.ComponentModel.Composition.CreationPolicy.Shared, "RootContainer", ""), "PartType", 33554445, "IsDisposalRequired", true), (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)&ImportsDefinitions0._a977a52944fe4fedb51472fbd1f48ed6, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.LocalHardwareManager0);
        }

        /// <summary>
        /// Also sets "IsDisposalRequired" to true, but its inner metadata carries only the creation
        /// policy.
        /// </summary>
        public unsafe static System.ComponentModel.Composition.Primitives.ComposablePartDefinition LocalHardwareManager1()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.GetDictionary("Metadata", StandardDictionaryGeneratorStub.GetDictionary(System.ComponentModel.Composition.Hosting.CompositionConstants.PartCreationPolicyMetadataName, System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33554446, "IsDisposalRequired", true), (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)&ImportsDefinitions0._dad90b4e43de417ab12025d993e1b5d2, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.LocalHardwareManager1);
        }

        /// <summary>
        /// Its export builder returns the discovery-creation contract with an empty SupportedTags
        /// array, and GetCatalogIndex lists it under that contract.
        /// </summary>
        public unsafe static System.ComponentModel.Composition.Primitives.ComposablePartDefinition DiscoveryBackEnd()
        {
            // Imports come from ImportsDefinitions0._30abbb3d3d3941b99d8c2a831d3597a9. Each part that has imports points at a
            // different import method.
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.GetDictionary("Metadata", StandardDictionaryGeneratorStub.GetDictionary(System.ComponentModel.Composition.Hosting.CompositionConstants.PartCreationPolicyMetadataName, System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33554450), (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)&ImportsDefinitions0._30abbb3d3d3941b99d8c2a831d3597a9, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.DiscoveryBackEnd);
        }

        /// <summary>
        /// Has no imports, and it exports the same discovery-creation contract as DiscoveryBackEnd.
        /// Its PartType is 33554452, matching the Accessors value in
        /// ExportsDefinitions0.NullDiscoveryCreationService_System_.
        /// </summary>
        public unsafe static System.ComponentModel.Composition.Primitives.ComposablePartDefinition NullDiscoveryCreationService_System_()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.GetDictionary("Metadata", StandardDictionaryGeneratorStub.GetDictionary(System.ComponentModel.Composition.Hosting.CompositionConstants.PartCreationPolicyMetadataName, System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33554452), System.IntPtr.Zero, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.NullDiscoveryCreationService_System_);
        }

        /// <summary>
        /// Exports the same contract as ResourceStatusService_System_. It differs only in
        /// PartType/Accessors and in the Weight value of its export metadata, 0.1 instead of 0.25.
        /// </summary>
        public unsafe static System.ComponentModel.Composition.Primitives.ComposablePartDefinition LoadBalancedResourceStatusService_System()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.GetDictionary("Metadata", StandardDictionaryGeneratorStub.GetDictionary(System.ComponentModel.Composition.Hosting.CompositionConstants.PartCreationPolicyMetadataName, System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33554461), System.IntPtr.Zero, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.LoadBalancedResourceStatusService_System_);
        }

        /// <summary>
        /// Its export builder returns the IProductDeploymentOperations contract, and
        /// GetCatalogIndex lists this part under that key.
        /// </summary>
        public unsafe static System.ComponentModel.Composition.Primitives.ComposablePartDefinition NiSyscfgDiscoveryCreationService()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.GetDictionary("Metadata", StandardDictionaryGeneratorStub.GetDictionary(System.ComponentModel.Composition.Hosting.CompositionConstants.PartCreationPolicyMetadataName, System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33554459), System.IntPtr.Zero, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.NiSyscfgDiscoveryCreationService);
        }

        /// <summary>
        /// Points at ExportsDefinitions0.NullDiscoveryCreationService_System__1, not at a method of
        /// its own name. That builder returns the ISystemDeploymentOperations contract, so renaming
        /// either method means updating this pointer.
        /// </summary>
        public unsafe static System.ComponentModel.Composition.Primitives.ComposablePartDefinition NullDiscoveryCreationService_System()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.GetDictionary("Metadata", StandardDictionaryGeneratorStub.GetDictionary(System.ComponentModel.Composition.Hosting.CompositionConstants.PartCreationPolicyMetadataName, System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33554462), System.IntPtr.Zero, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.NullDiscoveryCreationService_System__1);
        }
    }

    /// <summary>
    /// This is an auto-generated dictionary of Export definition constructors, which are used to create ExportDefinitions with minimal cost.
    /// </summary>
    static class ExportsDefinitions0
    {
        /// <summary>
        /// Every export builder returns a collection expression of export definitions, one per
        /// exported contract. Each definition's metadata has "ContractName", an inner "Metadata"
        /// dictionary that always includes type identity and creation policy, and "Accessors". Here
        /// the inner dictionary also carries a one-entry AssociatedNamespaces array and
        /// IsRestrictedToInternalNamespaces set to false.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> LocalHardwareManager(System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
        {
            return [
                CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.GetDictionary("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.GetDictionary("AssociatedNamespaces", new string[] { "http://www.ni.com/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", false, System.ComponentModel.Composition.Hosting.CompositionConstants.ExportTypeIdentityMetadataName, "NationalInstruments.SourceModel.IProcessServiceBuilder", System.ComponentModel.Composition.Hosting.CompositionConstants.PartCreationPolicyMetadataName, System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554435))];
        }

        /// <summary>
        /// Carries a Weight of 0.25 in its inner metadata.
        /// LoadBalancedResourceStatusService_System_ exports the same contract name with 0.1, and
        /// Weight is the only metadata value besides Accessors that separates the two.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ResourceStatusService_System_(System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
        {
            return [
                CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.GetDictionary("ContractName", "NationalInstruments.SystemManagement.ResourceStatusService(NationalInstruments.SystemApi.SystemManagement.ISystemApiBackEnd)", "Metadata", StandardDictionaryGeneratorStub.GetDictionary("Weight", 0.25, System.ComponentModel.Composition.Hosting.CompositionConstants.ExportTypeIdentityMetadataName, "NationalInstruments.SystemManagement.ResourceStatusService(NationalInstruments.SystemApi.SystemManagement.ISystemApiBackEnd)", System.ComponentModel.Composition.Hosting.CompositionConstants.PartCreationPolicyMetadataName, System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554441))];
        }

        /// <summary>
        /// Same contract and keys as LocalHardwareManager above, but its AssociatedNamespaces array
        /// has two entries instead of one, and its Accessors value is 33554443.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> LocalHardwareManager_ProcessServiceBuilder(System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
        {
            return [
                CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.GetDictionary("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.GetDictionary("AssociatedNamespaces", new string[] { "http://www.ni.com/SystemDesigner/SystemModel", "http://www.ni.com/SystemDesigner/Common/SystemModel" }, "IsRestrictedToInternalNamespaces", false, System.ComponentModel.Composition.Hosting.CompositionConstants.ExportTypeIdentityMetadataName, "NationalInstruments.SourceModel.IProcessServiceBuilder", System.ComponentModel.Composition.Hosting.CompositionConstants.PartCreationPolicyMetadataName, System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554443))];
        }

        /// <summary>
        /// Returns two export definitions from one part, for IReadOnlyLocalHardwareManager and
        /// LocalHardwareManager. Both carry Accessors 33554445, which is why GetCatalogIndex lists
        /// LocalHardwareManager0 under both contract names.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> LocalHardwareManager0(System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
        {
            return [
                CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.GetDictionary("ContractName", "NationalInstruments.SystemApi.SystemManagement.IReadOnlyLocalHardwareManager", "Metadata", StandardDictionaryGeneratorStub.GetDictionary(System.ComponentModel.Composition.Hosting.CompositionConstants.ExportTypeIdentityMetadataName, "NationalInstruments.SystemApi.SystemManagement.IReadOnlyLocalHardwareManager", System.ComponentModel.Composition.Hosting.CompositionConstants.PartCreationPolicyMetadataName, System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554445)),
                CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.GetDictionary("ContractName", "NationalInstruments.SystemApi.SystemManagement.LocalHardwareManager", "Metadata", StandardDictionaryGeneratorStub.GetDictionary(System.ComponentModel.Composition.Hosting.CompositionConstants.ExportTypeIdentityMetadataName, "NationalInstruments.SystemApi.SystemManagement.LocalHardwareManager", System.ComponentModel.Composition.Hosting.CompositionConstants.PartCreationPolicyMetadataName, System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554445))];
        }

        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> LocalHardwareManager1(System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
        {
            return [
                CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.GetDictionary("ContractName", "NationalInstruments.SystemManagement.IDiscoveryBackEnd", "Metadata", StandardDictionaryGeneratorStub.GetDictionary(System.ComponentModel.Composition.Hosting.CompositionConstants.ExportTypeIdentityMetadataName, "NationalInstruments.SystemManagement.IDiscoveryBackEnd", System.ComponentModel.Composition.Hosting.CompositionConstants.PartCreationPolicyMetadataName, System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554446))];
        }

        /// <summary>
        /// SupportedTags is an empty array here. NullDiscoveryCreationService_System_ below exports
        /// the same contract with a single tag, so the tags are what tell the two exports apart.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> DiscoveryBackEnd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
        {
            return [
                CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.GetDictionary("ContractName", "NationalInstruments.SystemManagement.IDiscoveryCreationService(NationalInstruments.SystemApi.SystemManagement.ISystemApiBackEnd)", "Metadata", StandardDictionaryGeneratorStub.GetDictionary("SupportedTags", new string[] {  }, System.ComponentModel.Composition.Hosting.CompositionConstants.ExportTypeIdentityMetadataName, "NationalInstruments.SystemManagement.IDiscoveryCreationService(NationalInstruments.SystemApi.SystemManagement.ISystemApiBackEnd)", System.ComponentModel.Composition.Hosting.CompositionConstants.PartCreationPolicyMetadataName, System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554450))];
        }

        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> NullDiscoveryCreationService_System_(System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
        {
            return [
                CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.GetDictionary("ContractName", "NationalInstruments.SystemManagement.IDiscoveryCreationService(NationalInstruments.SystemApi.SystemManagement.ISystemApiBackEnd)", "Metadata", StandardDictionaryGeneratorStub.GetDictionary("SupportedTags", new string[] { "nisyscfg" }, System.ComponentModel.Composition.Hosting.CompositionConstants.ExportTypeIdentityMetadataName, "NationalInstruments.SystemManagement.IDiscoveryCreationService(NationalInstruments.SystemApi.SystemManagement.ISystemApiBackEnd)", System.ComponentModel.Composition.Hosting.CompositionConstants.PartCreationPolicyMetadataName, System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554452))];
        }

        /// <summary>
        /// Same contract as ResourceStatusService_System_, with Weight 0.1 and Accessors 33554461,
        /// matching the PartType of LoadBalancedResourceStatusService_System.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> LoadBalancedResourceStatusService_System_(System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
        {
            return [
                CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.GetDictionary("ContractName", "NationalInstruments.SystemManagement.ResourceStatusService(NationalInstruments.SystemApi.SystemManagement.ISystemApiBackEnd)", "Metadata", StandardDictionaryGeneratorStub.GetDictionary("Weight", 0.1, System.ComponentModel.Composition.Hosting.CompositionConstants.ExportTypeIdentityMetadataName, "NationalInstruments.SystemManagement.ResourceStatusService(NationalInstruments.SystemApi.SystemManagement.ISystemApiBackEnd)", System.ComponentModel.Composition.Hosting.CompositionConstants.PartCreationPolicyMetadataName, System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554461))];
        }

        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> NiSyscfgDiscoveryCreationService(System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
        {
            return [
                CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.GetDictionary("ContractName", "NationalInstruments.SystemManagement.IProductDeploymentOperations", "Metadata", StandardDictionaryGeneratorStub.GetDictionary(System.ComponentModel.Composition.Hosting.CompositionConstants.ExportTypeIdentityMetadataName, "NationalInstruments.SystemManagement.IProductDeploymentOperations", System.ComponentModel.Composition.Hosting.CompositionConstants.PartCreationPolicyMetadataName, System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554459))];
        }

        /// <summary>
        /// The "__1" suffix keeps this name distinct from NullDiscoveryCreationService_System_
        /// above. This one returns the ISystemDeploymentOperations contract, with Accessors
        /// 33554462, matching PartDefinitions0.NullDiscoveryCreationService_System.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> NullDiscoveryCreationService_System__1(System.ComponentModel.Composition.Primitives.ComposablePartDefinition cpd)
        {
            return [
                CachingStub0.CreateExportDefinition(cpd, StandardDictionaryGeneratorStub.GetDictionary("ContractName", "NationalInstruments.SystemManagement.ISystemDeploymentOperations", "Metadata", StandardDictionaryGeneratorStub.GetDictionary(System.ComponentModel.Composition.Hosting.CompositionConstants.ExportTypeIdentityMetadataName, "NationalInstruments.SystemManagement.ISystemDeploymentOperations", System.ComponentModel.Composition.Hosting.CompositionConstants.PartCreationPolicyMetadataName, System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554462))];
        }
    }
    #endregion

#pragma warning restore 1591 // stub file doesn't generate XML docs
#pragma warning restore 162 // stub file doesn't see if name generation requires adding more methods.
#pragma warning restore 696
#pragma warning restore 649
}
