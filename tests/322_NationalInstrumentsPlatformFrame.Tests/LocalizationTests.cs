/*
 * Defines two small definitions for the localization code to work on. One has a localizable
 * caption and a non-localizable note; the other is a panel holding two of the first in
 * element-valued properties. Both answer the localizable content service. The tests check how the
 * localization provider reads dictionary languages from folders and how it marks a project's
 * definitions to be localized inside an undoable transaction. They also check how it copies
 * dictionary strings onto properties by resource key, where a child's key is built from the key of
 * the property that holds it.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PlatformFramework.Diagnostics.Localization;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Diagnostics
{
    /// <summary>A definition with a localizable caption and a plain note, keyed by its element name.</summary>
    public sealed class LocalizedTestDefinition : Definition
    {
        /// <summary>
        /// The Localizable attribute marks Caption as a target for dictionary strings. NoteSymbol
        /// below is registered without it, so a dictionary entry for Note is ignored.
        /// </summary>
        public static readonly PropertySymbol CaptionSymbol = ExposeStaticProperty<LocalizedTestDefinition>(
            "Caption", d => d.Caption, (d, v) => d.Caption = (string)v, PropertySerializers.StringSerializer, null, PropertySymbolAttributes.Localizable);

        public static readonly PropertySymbol NoteSymbol = ExposeStaticProperty<LocalizedTestDefinition>(
            "Note", d => d.Note, (d, v) => d.Note = (string)v, PropertySerializers.StringSerializer, null);

        public string Caption { get; set; }

        public string Note { get; set; }

        public override XName XmlElementName => XName.Get("LocalizedTest", "http://tests.example/Localization");

        /// <summary>
        /// Answers the localizable content service with an ElementLocalizableContentService built
        /// on a delegate that returns null for every element, and passes every other service
        /// request to the base definition.
        /// </summary>
        public override QueryResult<T> QueryService<T>()
        {
            return typeof(T) == typeof(ILocalizableContentService)
                ? new QueryResult<T>(new ElementLocalizableContentService(e => null) as T)
                : base.QueryService<T>();
        }
    }

    /// <summary>A definition holding two localizable definitions in element-valued properties.</summary>
    public sealed class LocalizedTestPanel : Definition
    {
        /// <summary>
        /// Registered with no serializer and with the child's type, so the property holds a
        /// LocalizedTestDefinition element instead of a string.
        /// </summary>
        public static readonly PropertySymbol FirstSymbol = ExposeStaticProperty<LocalizedTestPanel>(
            "First", p => p.First, (p, v) => p.First = (LocalizedTestDefinition)v, null, null, typeof(LocalizedTestDefinition), PropertySymbolAttributes.None, null);

        public static readonly PropertySymbol SecondSymbol = ExposeStaticProperty<LocalizedTestPanel>(
            "Second", p => p.Second, (p, v) => p.Second = (LocalizedTestDefinition)v, null, null, typeof(LocalizedTestDefinition), PropertySymbolAttributes.None, null);

        public LocalizedTestDefinition First { get; set; }

        public LocalizedTestDefinition Second { get; set; }

        public override XName XmlElementName => XName.Get("LocalizedTestPanel", "http://tests.example/Localization");

        public override QueryResult<T> QueryService<T>()
        {
            return typeof(T) == typeof(ILocalizableContentService)
                ? new QueryResult<T>(new ElementLocalizableContentService(e => null) as T)
                : base.QueryService<T>();
        }
    }

    /// <summary>
    /// The localization menu's rules: the project's dictionary languages are its folders named after cultures (the
    /// Localize command is enabled by them), and a dictionary's strings replace only the localizable properties it holds
    /// keys for.
    /// </summary>
    public class LocalizationTests
    {
        [Fact]
        public void OnlyFoldersNamedAfterCulturesAreDictionaryLanguages()
        {
            // A random folder under the temp path keeps these folders apart from other runs, and
            // the finally block deletes it recursively.
            var directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            foreach (var name in new[] { "de-DE", "fr", "Source", "builds" })
            {
                Directory.CreateDirectory(Path.Combine(directory, name));
            }
            try
            {
                // The names are sorted so the assertion does not depend on the order in which
                // cultures are returned. Source and builds are dropped because they are not
                // culture names.
                var languages = LocalizationContentProvider.GetAvailableDictionaryLanguages(directory).Select(c => c.Name).OrderBy(n => n);
                Assert.Equal(new[] { "de-DE", "fr" }, languages);
            }
            finally
            {
                Directory.Delete(directory, true);
            }
        }

        [Fact]
        public async Task MarkingAProjectSetsEachPersistentEnvoysDefinitionsToLocalize()
        {
            // The definition is embedded in an envoy that is added within one top-level
            // transaction, so the project has exactly one envoy to visit.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost)));
            var project = new Project(host, null, null);
            var definition = new LocalizedTestDefinition();
            var envoy = new EmbeddedDefinitionReference { Name = new QualifiedName("Panel.tdoc") };
            project.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
            {
                project.AddEnvoy(envoy);
                envoy.SetEmbeddedDefinition(definition);
            });
            var progress = new List<string>();

            // The progress callback collects every message, and the last one reports the number of
            // envoys visited.
            await LocalizationContentProvider.MakeAllDefinitionsInProjectLocalizableAsync(project, progress.Add);

            Assert.Equal(LocalizationPolicy.Localize, definition.LocalizationPolicy);
            Assert.Equal("DONE! Visited 1 envoys.", progress.Last());
            // Undo restores the Default policy, which shows that the marking was recorded as an
            // undoable transaction.
            project.TransactionManager.Undo();
            Assert.Equal(LocalizationPolicy.Default, definition.LocalizationPolicy);
        }

        [Fact]
        public void ADictionaryReplacesOnlyTheLocalizablePropertiesItHoldsKeysFor()
        {
            var definition = new LocalizedTestDefinition { Caption = "Caption", Note = "Note" };
            // Both keys come from the definition itself, so they match the keys
            // ApplyLocalizedStrings looks up.
            var dictionary = new LocalizedStringsDictionary
            {
                { definition.GetLocalizedAttributeResourceKey(LocalizedTestDefinition.CaptionSymbol), "Beschriftung" },
                { definition.GetLocalizedAttributeResourceKey(LocalizedTestDefinition.NoteSymbol), "Notiz" },
            };

            LocalizationContentProvider.ApplyLocalizedStrings(definition, dictionary);

            Assert.Equal("Beschriftung", definition.Caption);
            // Note keeps its value despite having an entry, because its symbol is not localizable.
            Assert.Equal("Note", definition.Note);

            var other = new LocalizedTestDefinition { Caption = "Kept" };
            // A key that does not match this definition's caption key leaves the caption as it
            // was.
            LocalizationContentProvider.ApplyLocalizedStrings(other, new LocalizedStringsDictionary { { "Other.Caption", "x" } });
            Assert.Equal("Kept", other.Caption);
        }

        [Fact]
        public void EachChildElementIsLocalizedUnderTheKeyOfThePropertyHoldingIt()
        {
            var panel = new LocalizedTestPanel
            {
                First = new LocalizedTestDefinition { Caption = "First" },
                Second = new LocalizedTestDefinition { Caption = "Second" },
            };
            // Each child's key takes the panel's key for the property holding it as a parent.
            // First and Second therefore get different keys, although both hold a Caption.
            var dictionary = new LocalizedStringsDictionary
            {
                { panel.First.GetLocalizedAttributeResourceKey(LocalizedTestDefinition.CaptionSymbol, panel.GetLocalizedAttributeResourceKey(LocalizedTestPanel.FirstSymbol)), "Erste" },
                { panel.Second.GetLocalizedAttributeResourceKey(LocalizedTestDefinition.CaptionSymbol, panel.GetLocalizedAttributeResourceKey(LocalizedTestPanel.SecondSymbol)), "Zweite" },
            };

            // Applying to the panel alone reaches both children, so ApplyLocalizedStrings descends
            // into element-valued properties.
            LocalizationContentProvider.ApplyLocalizedStrings(panel, dictionary);

            Assert.Equal("Erste", panel.First.Caption);
            Assert.Equal("Zweite", panel.Second.Caption);
        }
    }
}
