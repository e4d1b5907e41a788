using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;

// Written new from its subclasses (351's VINewDocumentMethodCallPaletteItem, 238's NewMultirateDiagramPaletteItem) and from
// the palette item view models that drop it (405's CreateNewDocumentAndMethodCall*): no part holds it.
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A palette loader that gives one palette item: a call of a new document. The item drops the merge script of the
    /// call its subclass creates, aimed at <see cref="NewDocumentItemTargetPlaceholder"/>; the item's view model creates the
    /// document when the drag starts and puts the new document's name in place of the placeholder.
    /// </summary>
    public abstract class NewDocumentMethodCallPaletteItem : StaticPaletteLoader
    {
        /// <summary>The target the item's call names until the new document is created.</summary>
        public const string NewDocumentItemTargetPlaceholder = "NewDocumentMethodCallTargetDefault";

        /// <summary>Gets or sets the composition host the call is created in.</summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>Gets the unique identifier of the item.</summary>
        protected abstract string UniqueId { get; }

        /// <summary>Gets the path of the item's icon.</summary>
        protected abstract string Icon { get; }

        /// <summary>Gets the name the item shows.</summary>
        protected abstract string Name { get; }

        /// <summary>Gets the model definition type of the document the item creates.</summary>
        protected abstract BindingKeyword ModelDefinitionType { get; }

        /// <summary>Gets the model definition type that is created instead of <see cref="ModelDefinitionType"/>, or an empty keyword.</summary>
        protected abstract BindingKeyword OverridingModelDefinitionType { get; }

        /// <summary>Creates the call the item drops.</summary>
        /// <param name="createInfo">How the call is created.</param>
        /// <returns>The call.</returns>
        protected abstract Task<Element> CreateElementAsync(ElementCreateInfo createInfo);

        /// <inheritdoc />
        public override async Task<IEnumerable<PaletteElement>> GetPaletteElementsAsync(Palette palette)
        {
            var element = await CreateElementAsync(new ElementCreateInfo(Host));
            if (element is MethodCall methodCall)
            {
                methodCall.Target = new QualifiedName(NewDocumentItemTargetPlaceholder);
            }
            var mergeText = MergeScriptBuilder.Create(new[] { element }, Host).ToString();
            return new PaletteElement[]
            {
                new CreateNewDocumentAndMethodCallPaletteElementLeaf(Name, Icon, mergeText, UniqueId, ModelDefinitionType, OverridingModelDefinitionType)
            };
        }
    }

    /// <summary>
    /// The palette item of a <see cref="NewDocumentMethodCallPaletteItem"/>: its target is the merge script of a call of
    /// <see cref="NewDocumentMethodCallPaletteItem.NewDocumentItemTargetPlaceholder"/>, and it names the kind of document created.
    /// </summary>
    public class CreateNewDocumentAndMethodCallPaletteElementLeaf : PaletteElementLeaf
    {
        /// <summary>Initializes a new instance of the <see cref="CreateNewDocumentAndMethodCallPaletteElementLeaf"/> class.</summary>
        /// <param name="display">The name shown.</param>
        /// <param name="image">The path of its image.</param>
        /// <param name="target">The merge script of the call, with the placeholder as its target.</param>
        /// <param name="uniqueId">Its unique identifier.</param>
        /// <param name="modelDefinitionType">The model definition type of the document created.</param>
        /// <param name="overridingModelDefinitionType">The type created instead, or an empty keyword.</param>
        public CreateNewDocumentAndMethodCallPaletteElementLeaf(string display, string image, string target, string uniqueId, BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
            : base(display, image, target, uniqueId)
        {
            ModelDefinitionType = modelDefinitionType;
            OverridingModelDefinitionType = overridingModelDefinitionType;
        }

        /// <summary>Gets the model definition type of the document created.</summary>
        public BindingKeyword ModelDefinitionType { get; }

        /// <summary>Gets the model definition type created instead of <see cref="ModelDefinitionType"/>, or an empty keyword.</summary>
        public BindingKeyword OverridingModelDefinitionType { get; }
    }
}
