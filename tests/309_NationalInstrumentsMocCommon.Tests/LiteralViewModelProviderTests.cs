/*
 * Places a literal with a string facade in a minimal definition and asks a designer view model for
 * the literal's view model. The catalog holds CommonViewModelProvider beside CompositionHost. Both
 * edits happen inside one top-level transaction, and the designer is linked to the definition
 * before the lookup.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.MocCommon.Tests
{
    // A literal placed in an editor gets its view model from the common view model provider exported for every editor:
    // the literal's facade (its behavior) picks the view model, and the provider attaches the type definition helper to it.
    public class LiteralViewModelProviderTests
    {
        /// <summary>
        /// Minimal Definition for the test: it owns a component collection and declares its own
        /// binding keyword and XML element name.
        /// </summary>
        private sealed class LiteralTestDefinition : Definition
        {
            private readonly OwnerComponentCollection _components;

            public LiteralTestDefinition()
            {
                // The collection is created with the definition as its owner, so components added
                // to it belong to this definition.
                _components = new OwnerComponentCollection(this);
            }

            public override IEnumerable<Element> Components => _components;

            public override BindingKeyword ModelDefinitionType => (BindingKeyword)"LiteralTestDefinition";

            public override XName XmlElementName => XName.Get("LiteralTestDefinition", "http://tests.example/MocCommon");
        }

        [Fact]
        public void AStringLiteralGetsTheStringLiteralViewModelWithTheTypeDefinitionHelper()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(CommonViewModelProvider)));
            var definition = new LiteralTestDefinition();
            var file = SourceFile.Create(host, definition);
            var literal = Literal.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Place", TransactionPurpose.User, () =>
            {
                // The facade is attached before the literal joins the definition, and both edits
                // run in the same transaction.
                literal.AddLiteralFacade(StringBehavior.Create(ElementCreateInfo.ForNew));
                definition.AddComponent(literal);
            });
            // The designer gets a null argument, and setting Definition links it to the definition
            // that holds the literal.
            var designer = new DesignerEditControlViewModel(null) { Definition = definition };

            // IsType requires the exact type and returns the view model typed, so its services can
            // be queried.
            var viewModel = Assert.IsType<StringLiteralViewModel>(designer.FindOrCreateViewModelForModel(null, literal));
            // Exactly one type definition literal helper is attached to the view model.
            Assert.Single(viewModel.QueryService<TypeDefinitionLiteralViewModel>());
        }
    }
}
