using System;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Json;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// This is the binding expression for a data item.
    /// </summary>
    [Export(typeof(IMarkupExtensionExpression))]
    [ExportMetadata("Name", "DataItemBinding")]
    public class DataItemBindingExpression : ControlBindingExpression<DataItem>
    {
        /// <summary>
        /// Key of the markup extension property that holds the parsable data item identifier, as in
        /// "{DataItemBinding Id=...}".
        /// </summary>
        private static readonly string IdAttribute = "Id";
        private IdContainer _idContainer;
        private DataItem _dataItem;

        /// <summary>
        /// Creates a new instance of <see cref="DataItemBindingExpression" /> class used as a placeholder for a binding that is being parsed from XAML.
        /// </summary>
        public DataItemBindingExpression()
            : base(null)
        {
            // A parsed placeholder has no data item yet; the identifier is kept in the container
            // until the post-parse fixup resolves it.
            DataItem = null;
            _idContainer = new IdContainer();
        }

        /// <summary>
        /// Creates a new instance of <see cref="DataItemBindingExpression" /> to bind to the target <paramref name="dataItem"/> instance.
        /// </summary>
        /// <param name="dataItem">The <see cref="DataItem"/> on which the control should be bound.</param>
        public DataItemBindingExpression(DataItem dataItem)
            : base(dataItem)
        {
            // Setting DataItem also clears the id container and sets Target, so a resolved binding
            // never carries a stale identifier.
            this.DataItem = dataItem;
            _idContainer = null;
        }

        /// <summary>
        /// Initializes the <see cref="DataItemBindingExpression" /> instance based on a markup extension, for use during XML parsing.
        /// </summary>
        /// <param name="parsedMarkupExtension">The markup extension node containing the binding properties.</param>
        /// <param name="propertyParser">The context of the parsing.</param>
        /// <remarks>
        /// For a markup extension that looks like:
        /// <code>
        /// mc:Property="{DataItemBinding Id={x:Static dataItem:MathX.Id::ReadOnlyProperty}}"
        /// </code>
        /// this method will set the <see cref="DataItemIdentifier" /> property.
        /// </remarks>
        public override void Initialize(MarkupExtension parsedMarkupExtension, IElementPropertyParser propertyParser)
        {
            // Only the identifier is stored here; resolving it to a DataItem waits until the
            // owner's identifier dictionary is filled, in SetupBinding.
            _idContainer = new IdContainer(ContentId.Parse((string)parsedMarkupExtension.Properties[IdAttribute]));
        }

        /// <summary>
        /// Resolution is deferred to a post-parse fixup because the element and its data item owner
        /// may not exist while this property is parsed.
        /// </summary>
        public override void Register(MarkupExtension parsedMarkupExtension, IElementPropertyParser propertyParser)
        {
            XName propertyName = propertyParser.PropertyName;
            propertyParser.RegisterPostParseFixup(
                    (el, services) => SetupBinding((UIModel)el, el.GetSymbolForParsing(propertyName), propertyParser.ParseReason));
        }

        /// <inheritdoc/>
        public override MarkupExtension CreateBindingExpression(PropertySymbol propertySymbol, XamlGeneratingHints hints)
        {
            // Code names are used when generating compiled XAML; otherwise the user-visible name
            // is used.
            var dataItemReference = hints.AreFlagsSet(XamlGeneratingHints.UseCodeNames) ? DataItem.CompiledName : DataItem.Name;
            // If we are generating for a converted DataItem(preview mode), get the control binding using the accessor expression "[name].Value" and use provider to get bindingExpression.
            if (hints.AreFlagsSet(XamlGeneratingHints.GeneratingForPreview))
            {
                // A property's metadata may supply its own accessor expression; an empty result
                // falls back to the default "[name].Value" form.
                var bindingExpression = propertySymbol.DefaultMetadata.QueryService<ICustomizeBindingExpression>().FirstOrDefault()?.CreateBindingExpression(dataItemReference, hints) ?? string.Empty;
                if (!string.IsNullOrEmpty(bindingExpression))
                {
                    dataItemReference = bindingExpression;
                }
                else
                {
                    dataItemReference = $"[{dataItemReference}].Value";
                }
            }

            // For a data item named Foo in preview mode with no custom accessor, the reference
            // becomes "[Foo].Value".
            return XamlGenerationHelper.CreateDataBindingExtension(dataItemReference);
        }

        /// <summary>
        /// Gets the identifier of the data item or item spot this binding is bound to.
        /// </summary>
        public ContentId DataItemIdentifier => DataItem == null ? _idContainer?.Identifier ?? ContentId.EmptyId : this.DataItem.Identifier;

        /// <summary>
        /// Gets the <see cref="DataItem"/> that this class binds a property to.
        /// </summary>
        public DataItem DataItem
        {
            get { return _dataItem; }
            // Target is kept in step with the data item, so a null value also clears the base
            // binding target.
            private set
            {
                _dataItem = value;
                if (_dataItem != null)
                {
                    // Once resolved, the identifier comes from the data item itself, so
                    // DataItemIdentifier has one source only.
                    _idContainer = null;
                }

                Target = _dataItem;
            }
        }

        /// <inheritdoc />
        public override object CurrentValue
        {
            get
            {
                // An unresolved binding reports no value instead of throwing, so property reads
                // during loading still succeed.
                if (DataItem == null)
                {
                    return null;
                }

                return DataItem.CurrentValue;
            }

            set
            {
                // This is intentionally left blank. We want to silently ignore attempts to update the value
                // while in a "breaking" state without changing behavior for the "working" state.
                // We do _not_ want to throw an exception. This value is updated on property changes, which we don't want to break.
            }
        }

        /// <inheritdoc />
        public override bool HasImmediateValue
        {
            get
            {
                // A value is available only after the identifier has been resolved to a data item.
                return DataItem != null;
            }

            set
            {
                // This is intentionally left blank. We want to silently ignore attempts to update the value
                // while in a "breaking" state without changing behavior for the "working" state.
                // We do _not_ want to throw an exception. This value is updated on property changes, which we don't want to break.
            }
        }

        /// <inheritdoc />
        public override object ImmediateValue
        {
            get
            {
                if (DataItem == null)
                {
                    return null;
                }

                return DataItem.CurrentValue;
            }

            set
            {
                // This is intentionally left blank. We want to silently ignore attempts to update the value
                // while in a "breaking" state without changing behavior for the "working" state.
                // We do _not_ want to throw an exception. This value is updated on property changes, which we don't want to break.
            }
        }

        #region IBinding Implementation

        /// <inheritdoc />
        public override bool TryReplaceValue(object newValue, bool transacting)
        {
            // Outside a transaction the write is dropped but still reported as handled; inside
            // one, DataItem must already be resolved or this throws.
            if (transacting)
            {
                DataItem.CurrentValue = newValue;
            }

            return true;
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            // Unresolved bindings print "Unresolved" because there is no data item to take an
            // identifier from.
            return string.Format(CultureInfo.InvariantCulture, "{{DataItemBinding Id={0}}}", this.DataItem == null ? "Unresolved" : this.DataItem.Identifier.ToParsableString());
        }

        /// <inheritdoc/>
        public override PropertyValueSource ValueSource => PropertyValueSource.DataContext;

        #endregion IBinding Implementation

        /// <summary>
        /// Only valid before resolution: once DataItem is set the container is null and this
        /// throws.
        /// </summary>
        internal void UpdateDataItemIdentifier(ContentId newIdentifier)
        {
            _idContainer.Identifier = newIdentifier;
        }

        /// <summary>
        /// Resolves the parsed identifier to the DataItem and registers the binding with the
        /// owner's binding manager.
        /// </summary>
        private void SetupBinding(UIModel forModel, PropertySymbol property, ParseReason reason)
        {
            // For reconciliation, element may not have owner makeup yet. Let it parse normally to create the ItemBindingManager, the control will be updated when the data item is parsed.
            if (reason == ParseReason.Reconcile && forModel.Owner == null)
            {
                // Skipped during reconcile without an owner; the control is bound later, when the
                // data item itself is parsed.
                return;
            }
            // Try to get the data item owner if just created, or parsed (full deserialization).
            var dataItemOwner = forModel.GetDataItemOwner();
            // This could be null if we got to binding resolution too early. It's okay, we'll catch it later in the definition reconciliation.
            // If the DataItem was already created, just skip these steps.
            if (dataItemOwner != null && this.DataItem == null && DataItemIdentifier != ContentId.EmptyId)
            {
                // The lookup goes through the owner's transaction recruiter, so the data item must
                // share that owner's identifier dictionary.
                var itemId = DataItemIdentifier;
                Content itemContent;
                if (!dataItemOwner.TransactionRecruiter.IdentifierDictionary.TryGetValue(itemId, out itemContent))
                {
                    // An identifier that names no content means the markup is inconsistent, so
                    // parsing fails instead of leaving a dangling binding.
                    throw new InvalidParseException(string.Format(CultureInfo.InvariantCulture, "UIModel {0}, Id={1} failed to resolve to DataItem with Id={2}", forModel.GetType().Name, ((Content)forModel).Identifier, DataItemIdentifier));
                }

                // A found content item that is not a DataItem throws InvalidCastException here.
                DataItem = (DataItem)itemContent;

                // Set binding.
                dataItemOwner.BindingManager.SetBindingForLoadOrMerge(forModel.ToBindable(), property, this.DataItem);
            }
        }

        /// <inheritdoc/>
        public override void RemoveBinding(UIModel forModel, DynamicProperties.PropertySymbol symbol)
        {
            // Nothing is removed when the element has no owner or the binding was never resolved.
            var owner = forModel.GetDataItemOwner();
            if (owner != null && this.DataItem != null)
            {
                owner.BindingManager.RemoveBinding(forModel.ToBindable(), symbol);
            }

        }

        /// <summary>
        /// Builds the web panel description; DataItem must be resolved here or this throws.
        /// </summary>
        public override JsonValue GetJsonValue(UIModel model, PropertySymbol propertySymbol, IHtmlGenerationContext context)
        {
            var jsonObject = new JsonObject();
            // Like the XAML path, code names are chosen by a generation hint.
            jsonObject["dataItem"] = context.Hints.AreFlagsSet(HtmlGenerationHints.UseCodeIdentifiers) ? DataItem.CompiledName : DataItem.Name;
            jsonObject["accessMode"] = GetDataItemAccessMode(DataItem);
            jsonObject["isLatched"] = DataItem.IsLatched;
            // The "sync" field carries the data item's IsBuffered flag.
            jsonObject["sync"] = DataItem.IsBuffered;
            return jsonObject;
        }

        /// <inheritdoc />
        public override bool AreEqual(object target)
        {
            var dataItemBindingExpression = target as DataItemBindingExpression;
            // Equality is by identifier, so an unresolved placeholder equals a resolved binding
            // with the same id.
            return dataItemBindingExpression != null && DataItemIdentifier == dataItemBindingExpression.DataItemIdentifier;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // The hash uses the identifier, as Equals does.
            return DataItemIdentifier.GetHashCode();
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            var dataItemBindingExpression = obj as DataItemBindingExpression;
            return dataItemBindingExpression != null && DataItemIdentifier.Equals(dataItemBindingExpression.DataItemIdentifier);
        }

        /// <summary>
        /// Maps accessor directions to a web access mode: only Out gives writeOnly, only In gives
        /// readOnly; mixed directions or no accessors give readWrite.
        /// </summary>
        private static string GetDataItemAccessMode(DataItem dataItem)
        {
            var directions = dataItem.DataAccessors.Select(a => a.Direction).Distinct();
            Direction data;
            if (EnumerableHelper.TryGetSingleElement(directions, out data))
            {
                switch (data)
                {
                    case Direction.Output:
                        return "writeOnly";
                    case Direction.Input:
                        return "readOnly";
                }
            }

            return "readWrite";
        }

        public override ValriTor GetValriTorFromBinding(UIModel model)
        {
            var source = model as IQualifiedSource;
            if (source == null)
            {
                return ValriTor.Unset;
            }

            // Only the first control-definition type dependency is used to name the typedef looked
            // for.
            var dependency = source.Dependencies.OfType<TypeDefinitionDependency>(source).FirstOrDefault(dependency => dependency.IsControlDefinitionDependency);

            if (dependency == null)
            {
                return ValriTor.Unset;
            }

            // The first segment of the dependency's target names the type definition inside the
            // data item's type.
            var qualifiedName = dependency.TargetName.BeginningSegment;
            return FindTypeDefinitions.FindTypeDefinitionWithName(DataItem.DataType, qualifiedName);
        }
    }
}
