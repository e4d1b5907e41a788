using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.CompilerServices;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// Attribute that when added to a class and its base, causes all 
    /// <see cref="PropertySymbol"/>s declared in that class to be exported. Also
    /// exports metadata describing which <see cref="PropertySymbol"/>s have been
    /// exported. This allows any MEF client to import the exported
    /// <see cref="PropertySymbol"/>s via a custom filter.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    [Foundation.Preserve(AllMembers = true)]
    public class ExposeExportedPropertySymbolsAttribute : ExportAttribute, IExposeExportedPropertySymbols
    {
        /// <summary>
        /// Only strings are stored, not the Type, so that MEF can expose these values as export
        /// metadata.
        /// </summary>
        private readonly string _bindingKeyword;
        private readonly string _assemblyQualifiedName;

        /// <summary>
        /// Initializes a new instance of the ExposeExportedPropertySymbolsAttribute class.
        /// </summary>
        /// <param name="declaringType">Type type that declares the exported <see cref="PropertySymbol"/>.</param>
        /// <param name="bindingKeyword">String identifying the corresponding <see cref="IPropertyModelBinder"/>.</param>
        public ExposeExportedPropertySymbolsAttribute(Type declaringType, string bindingKeyword) : base(ExposeExportedPropertySymbolsHelpers.ExportContract)
        {
            _bindingKeyword = bindingKeyword;
            // Stored as an assembly-qualified name so that AwakenMatchingTypes can resolve it with
            // Type.GetType. A null declaringType throws NullReferenceException here.
            _assemblyQualifiedName = declaringType.AssemblyQualifiedName;
        }

        /// <summary>
        /// Binding keyword of the corresponding ViewModel to bind to.
        /// </summary>
        public string BindingKeyword => _bindingKeyword;

        ///<summary>
        /// The assembly qualified name of type that owns the exported property symbol.
        /// </summary>
        public string AssemblyQualifiedTypeName => _assemblyQualifiedName;
    }

    /// <summary>
    /// Attribute that when added to a class causes all
    /// <see cref="PropertySymbol"/>s declared in that class to be exported. Unlike conventional
    /// MEF Export attributes, this attribute will also export inherited properties.
    /// Also exports metadata describing which <see cref="PropertySymbol"/>s have been
    /// exported. This allows any MEF client to import the exported
    /// <see cref="PropertySymbol"/>s via a custom filter.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    [Foundation.Preserve(AllMembers = true)]
    public class InheritedExposeExportedPropertySymbolsAttribute : InheritedExportAttribute, IExposeExportedPropertySymbols
    {
        private readonly string _bindingKeyword;
        private readonly string _assemblyQualifiedName;

        /// <summary>
        /// Initializes a new instance of the InheritedExposeExportedPropertySymbolsAttribute class.
        /// </summary>
        /// <param name="declaringType">Type type that declares the exported <see cref="PropertySymbol"/>.</param>
        /// <param name="bindingKeyword">String identifying the corresponding <see cref="IPropertyModelBinder"/>.</param>
        public InheritedExposeExportedPropertySymbolsAttribute(Type declaringType, string bindingKeyword) : base(ExposeExportedPropertySymbolsHelpers.ExportContract)
        {
            _bindingKeyword = bindingKeyword;
            _assemblyQualifiedName = declaringType.AssemblyQualifiedName;
        }

        /// <summary>
        /// Binding keyword of the corresponding ViewModel to bind to.
        /// </summary>
        public string BindingKeyword => _bindingKeyword;

        ///<summary>
        /// The assembly qualified name of type that owns the exported property symbol.
        /// </summary>
        public string AssemblyQualifiedTypeName => _assemblyQualifiedName;
    }

    /// <summary>
    /// Metadata attribute describing how many and which <see cref="PropertySymbol"/>s
    /// have been exported.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    public sealed class ExposeExportedPropertySymbolMetadata : IExposeExportedPropertySymbolsMetadata
    {
        private readonly ISet<string> _keywords;
        private readonly string _assemblyQualifiedName;

        /// <summary>
        /// Dictionary of ExportMetadata describing the exported <see cref="PropertySymbol"/>.
        /// </summary>
        /// <param name="metadata">Dictionary of ExportMetadata to read <see cref="PropertySymbol"/> metadata from.</param>
        public ExposeExportedPropertySymbolMetadata(IDictionary<string,object> metadata)
        {
            foreach (var item in metadata)
            {
                switch (item.Key)
                {
                    case ExposeExportedPropertySymbolsHelpers.BindingKeywordsMetadataName:
                        // MEF gives a single string when one attribute set the value, or a
                        // collection when AllowMultiple attributes on a type each set it, so both
                        // shapes are accepted.
                        IEnumerable<string> keywords = item.Value is string ? new[] { (string)item.Value } : item.Value as IEnumerable<string>;
                        if (keywords != null)
                        {
                            // A keyword may be comma-joined, for example "A,B" and "C" give the
                            // set {A, B, C}. Empty pieces are dropped, and the HashSet removes
                            // duplicates.
                            var split = keywords.SelectMany(s => s.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries));
                            _keywords = new HashSet<string>(split);
                        }
                        // When this key is missing or has an unexpected shape, BindingKeywords
                        // stays null.
                        break;
                    case ExposeExportedPropertySymbolsHelpers.AssemblyQualifiedTypeNameMetadataName:
                        IEnumerable<string> name = item.Value is string ? new[] { (string)item.Value } : item.Value as IEnumerable<string>;
                        if (name != null)
                        {
                            // Several attributes on the same type all carry the same declaring
                            // type name, so duplicates fold into one entry. Only the first
                            // distinct name is kept.
                            var unique = name.ToHashSet();
                            Log.Assert(3612724167, unique.Count == 1, "We should have exactly one assembly qualified name");
                            _assemblyQualifiedName = unique.First();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// String defining the corresponding <see cref="IPropertyModelBinder"/>.
        /// </summary>
        public ISet<string> BindingKeywords => _keywords;

        ///<summary>
        /// The assembly qualified name of type that owns the exported property symbol.
        /// </summary>
        public string AssemblyQualifiedTypeName => _assemblyQualifiedName;
    }

    /// <summary>
    /// Helper class for the <see cref="ExposeExportedPropertySymbolsAttribute"/> and <see cref="InheritedExposeExportedPropertySymbolsAttribute"/>.
    /// </summary>
    public static class ExposeExportedPropertySymbolsHelpers
    {
        /// <summary>
        /// Contract used in assembling the symbol-service pairs by the PropertyModelBinders. If the name
        /// of the above attribute changes, this must change, as well.
        /// </summary>
        public static readonly string ExportContract = typeof(ExposeExportedPropertySymbolsAttribute).FullName;

        /// <summary>
        /// Binding keywords metadata name.
        /// </summary>
        public const string BindingKeywordsMetadataName = "BindingKeyword";

        /// <summary>
        /// The assembly qualified name of the type metadata name.
        /// </summary>
        public const string AssemblyQualifiedTypeNameMetadataName = "AssemblyQualifiedTypeName";

        /// <summary>
        /// Used to awaken Providers of <see cref="PropertySymbol"/>s that return
        /// multiple keywords with the specified binding keywords.
        /// </summary>
        /// <param name="host">The composition host to resolve the providers from.</param>
        /// <param name="bindingKeyword">The binding keyword that must match exactly. All additional keywords awakened will not be applied.</param>
        public static void AwakenMatchingTypes(ICompositionHost host, string bindingKeyword)
        {
            AwakenMatchingTypes(host, bindingKeyword.ToEnumerable());
        }

        /// <summary>
        /// Used to awaken Providers of <see cref="PropertySymbol"/>s that return
        /// multiple keywords with the specified binding keywords.
        /// </summary>
        /// <param name="host">The composition host to resolve the providers from.</param>
        /// <param name="bindingKeyword">The first binding keyword that must match exactly. All additional keywords awakened will not be applied.</param>
        /// <param name="additionalKeywords">Additional optional keywords.</param>
        public static void AwakenMatchingTypes(ICompositionHost host, string bindingKeyword, params string[] additionalKeywords)
        {
            // Slot 0 holds the required keyword and the extra keywords follow it. A null params
            // array gives a length of 1.
            var keywords = new string[(additionalKeywords?.Length ?? 0) + 1];
            additionalKeywords?.CopyTo(keywords, 1);
            keywords[0] = bindingKeyword;

            AwakenMatchingTypes(host, keywords);
        }

        /// <summary>
        /// Used to awaken Providers of <see cref="PropertySymbol"/>s that return
        /// multiple keywords with the specified binding keywords.
        /// </summary>
        /// <param name="host">The composition host to resolve the providers from.</param>
        /// <param name="bindingKeywords">The keywords to match that must be subset of the entire list of keywords retrieved.</param>
        public static void AwakenMatchingTypes(ICompositionHost host, IEnumerable<string> bindingKeywords)
        {
            foreach (var export in host.GetExports<object,ExposeExportedPropertySymbolMetadata>(ExportContract))
            {
                // An export matches only when it carries every requested keyword. An export whose
                // keyword metadata was missing has null BindingKeywords, and this call would throw
                // on it.
                if (export.Metadata.BindingKeywords.IsSupersetOf(bindingKeywords))
                {
                    // Returns null instead of throwing when the type cannot be loaded, so such
                    // exports are skipped.
                    var type = Type.GetType(export.Metadata.AssemblyQualifiedTypeName);
                    if (type != null)
                    {
                        // Running the static constructor is what makes the declaring type create
                        // its symbols and, through the factories, add them to the service map.
                        RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                    }
                }
            }
        }
    }
}
