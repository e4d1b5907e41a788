/*
 * Builds small composition hosts holding just the parts each test needs, creates a VI under a "Web
 * Server" scope in a new project, and checks two design services bound to web VIs. The clipboard
 * test builds diagram clipboard data by hand: a merge script naming the model definition type it
 * was copied from, optionally with a control reference element. It feeds that data to the
 * converter the web VI's envoy offers. The palette test finds the loader exported for "HtmlPanel",
 * puts an LED among the web VI's unplaced front panel items, and reads back the category the
 * loader lists.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.Restricted.HtmlVI.Design;
using NationalInstruments.Restricted.VI.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using Xunit;
using DataObject = NationalInstruments.Core.DataObject;

namespace NationalInstruments.HtmlVI.Tests
{
    /// <summary>
    /// Code dragged onto a web VI's diagram goes through the clipboard converter its envoy binds: code that holds a
    /// control reference and was copied from another kind of VI is refused with a message; the web VI's own code, and
    /// code without a control reference, are left to the usual paste.
    /// </summary>
    public class HtmlVIClipboardTests
    {
        /// <summary>
        /// Creates the file inside one top-level transaction of a fresh project; overridingType
        /// picks the kind of VI: the HTML VI model definition type gives a web VI,
        /// default(BindingKeyword) a plain one.
        /// </summary>
        private static Envoy CreateVI(ICompositionHost host, BindingKeyword overridingType)
        {
            var project = new Project(host, null, null);
            Envoy envoy = null;
            project.TransactionManager.TransactTopLevel("New VI", TransactionPurpose.User, () =>
            {
                var target = project.AddNewScope((BindingKeyword)"ScopingEnvoy", new QualifiedName("Web Server"));
                envoy = project.CreateNewFile(target.Envoy, EnvoyCreateInfo.CreateForNew(
                    VirtualInstrument.ModelDefinitionTypeKeyword, "Page.gviweb", NameUniqueness.LocalToScope, overridingType)).Envoy;
            });
            return envoy;
        }

        /// <summary>
        /// Builds what a drag from a diagram carries: merge script XML in the VI diagram clipboard
        /// format, tagged with the model definition type it was copied from. The converter's answer
        /// depends on that tag and on whether the control reference element is present.
        /// </summary>
        private static DataObject Drag(ICompositionHost host, BindingKeyword copiedFrom, bool withControlReference)
        {
            var builder = new MergeScriptBuilder(host);
            builder.AddData(SelectionToolViewModel.SourceModelDefinitionTypeTag, copiedFrom.ToString());
            // The builder's text is parsed so that an element can be appended before the script is
            // written out again.
            var script = XElement.Parse(builder.ToString());
            if (withControlReference)
            {
                // A copied reference's item, under the element name it is saved with (it is copied from within a VI).
                script.Add(new XElement(StaticControlReference.Create(ElementCreateInfo.ForNew).XmlElementName));
            }
            return new DataObject(VirtualInstrument.DiagramClipboardDataFormat, script.ToString());
        }

        [Fact]
        public void AControlReferenceFromAnotherKindOfVIIsRefusedOnAWebVIWhileItsOwnCodeAndPlainCodePaste()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost), typeof(FileTypeManager), typeof(VIDocumentType), typeof(VirtualInstrument), typeof(HtmlVIClipboardDataConverterServiceFactory),
                typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.TargetScopeServiceFactory")));
            BindingKeyword web = HtmlVirtualInstrumentHelpers.HtmlVIModelDefinitionType;
            // Single requires the web VI's envoy to bind exactly one clipboard converter in this
            // host.
            var converter = CreateVI(host, web).QueryService<IClipboardDataConverter>().Single();

            // Code from a plain VI with a control reference gets a result rather than null: it
            // carries no data object and holds the refusal message.
            var refused = converter.ConvertDataObject(host, Drag(host, VirtualInstrument.ModelDefinitionTypeKeyword, true));
            Assert.Null(refused.DataObject);
            Assert.Equal("Code with a control reference can't be pasted into this VI.", refused.ErrorMessage);

            // A null result means the converter takes no part, here in three cases: the web VI's
            // own code, code without a control reference, and data in another format.
            Assert.Null(converter.ConvertDataObject(host, Drag(host, web, true)));
            Assert.Null(converter.ConvertDataObject(host, Drag(host, VirtualInstrument.ModelDefinitionTypeKeyword, false)));
            Assert.Null(converter.ConvertDataObject(host, new DataObject("Text", "Add")));

            // A plain VI's envoy binds no web VI converter.
            Assert.Empty(CreateVI(host, default(BindingKeyword)).QueryService<IClipboardDataConverter>());
        }
    }

    /// <summary>
    /// A web VI's panel palette ("HtmlPanel") holds the unplaced items category of the VI's front panel; a file that is
    /// no VI gets none.
    /// </summary>
    public class HtmlVIUnplacedItemsPaletteTests
    {
        [Fact]
        public void TheHtmlPanelPaletteListsTheWebVIsUnplacedFrontPanelItemsCategoryOnlyForAVI()
        {
            // The unplaced items palette loader and the target scope service factory are reached
            // by their full names through reflection on their assemblies.
            var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost), typeof(FileTypeManager), typeof(VIDocumentType), typeof(VirtualInstrument), typeof(Shell.DocumentManager), typeof(PanelCommon.SourceModel.PanelPropertyBindingInfoServiceFactory),
                typeof(HtmlVIClipboardDataConverterServiceFactory).Assembly.GetType("NationalInstruments.Restricted.HtmlVI.Design.HtmlVIFrontPanelUnplacedItemsPaletteLoader"),
                typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.TargetScopeServiceFactory")));
            // The loader is picked by its PaletteIdentifier metadata; Single fails if no loader,
            // or more than one, claims "HtmlPanel".
            var loader = host.GetExports<IPaletteLoader, IDictionary<string, object>>().Single(export => (string)export.Metadata["PaletteIdentifier"] == "HtmlPanel").Value;
            var project = new Project(host, null, null);
            Envoy vi = null, scope = null;
            project.TransactionManager.TransactTopLevel("New web VI", TransactionPurpose.User, () =>
            {
                scope = project.AddNewScope((BindingKeyword)"ScopingEnvoy", new QualifiedName("Web Server")).Envoy;
                vi = project.CreateNewFile(scope, EnvoyCreateInfo.CreateForNew(VirtualInstrument.ModelDefinitionTypeKeyword, "Page.gviweb",
                    NameUniqueness.LocalToScope, HtmlVirtualInstrumentHelpers.HtmlVIModelDefinitionType)).Envoy;
            });

            var led = HtmlBooleanLEDModel.Create(ElementCreateInfo.ForNew);
            var definition = (VirtualInstrument)vi.ReferenceDefinition;
            // The LED goes into the unplaced items through the VI's own transaction manager; it is
            // never placed on the front panel.
            definition.TransactionManager.TransactTopLevel("Unplace", TransactionPurpose.User, () => definition.FrontPanelUnplacedItems.AddChild(led));

            // The loader gets the VI's envoy and null as first argument; .Result blocks until the
            // asynchronous load ends, and the one element it returns must be the front panel
            // unplaced items category.
            var category = Assert.IsType<FrontPanelUnplacedItemsPaletteCategory>(loader.GetPaletteElementsAsync(null, vi).Result.Single());
            Assert.Equal(UnplacedItemsPaletteCategory.UnplacedItemsUniqueId, category.UniqueId);
            // The category's only element is a leaf wrapping the very LED added above.
            Assert.Same(led, Assert.IsType<UnplacedItemsPaletteLeaf>(Assert.Single(category.Elements)).Element);
            // The scope's envoy is no VI, so the loader returns an empty list.
            Assert.Empty(loader.GetPaletteElementsAsync(null, scope).Result);
        }
    }
}
