using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Controls.SourceModel
{
    using System.Xml.Linq;
    using NationalInstruments.CommonModel;
using NationalInstruments.Core;
    using Core = NationalInstruments.Core;

    /// <summary>
    /// The source model portion of a list box with expression bindings.
    /// </summary>
    public class ListBoxSelectorModel : LVSelectorModel, IListBoxSelectorModel
    {
        /// <summary>
        /// Shared by the XML element name and the parser factory attribute; changing it breaks
        /// loading of existing files.
        /// </summary>
        private const string ListBoxModelName = "ListBoxSelector";

        /// <summary>
        /// The name that identifies the <see cref="SelectionMode"/> property.
        /// </summary>
        public const string SelectionModeName = "SelectionMode";

        /// <summary>
        /// Value types offered in the data type dropdown: a single Int32 index for single
        /// selection, or a one-dimensional Int32 array for multiple selection. The moderator below
        /// accepts the same two shapes.
        /// </summary>
        private ValriTor[] _validValueTypes = new[]
        {
            PFTypes.Int32,
            PFTypes.Int32Array1D
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="ListBoxSelectorModel"/> class.
        /// </summary>
        protected ListBoxSelectorModel()
        {
        }

        static ListBoxSelectorModel()
        {
            // Registers the type provider on the value type symbol once per type, before any
            // instance exists, so the control type always follows the current ValueType.
            ValueTypeSymbol.AttachService(new ListBoxSelectorModelTypeProvider(), typeof(ListBoxSelectorModel));
        }

        /// <summary>
        /// Determines whether the target element can supply an object that can fulfill a service demand. This method is typically called when the target element is added to the application model explorer.
        /// </summary>
        /// <typeparam name="T">The service type to demand from the target element.</typeparam>
        /// <returns>
        /// A <see cref="T:NationalInstruments.Core.QueryResult`1" /> instance that may or may not contain a valid object.
        /// </returns>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(IControlModelTypeProvider))
            {
                // A new provider is returned on each query; it keeps no state and reads the type
                // from the model it is given.
                return new QueryResult<T>(new ListBoxSelectorModelTypeProvider() as T);
            }

            return base.QueryService<T>();
        }

        /// <summary>
        /// The symbol that identifies the <see cref="SelectionMode"/> property.
        /// </summary>
        public static readonly PropertySymbol SelectionModeSymbol = ExposePropertySymbol<ListBoxSelectorModel>(SelectionModeName, ListBoxSelectionMode.MultipleSelection);

        /// <summary>
        /// An XML name for this model element.
        /// </summary>
        public override XName XmlElementName => XName.Get(ListBoxModelName, FrontPanelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Gets or sets the selection mode of the list box.
        /// </summary>
        public ListBoxSelectionMode SelectionMode
        {
            get => ImmediateValueOrDefault<ListBoxSelectionMode>(SelectionModeSymbol);
            set => SetOrReplaceImmediateValue(SelectionModeSymbol, value);
        }

        /// <summary>
        /// The symbol of <see cref="HorizontalGridLineVisibility"/> (named by the conversion's list box, 133).
        /// </summary>
        public static readonly PropertySymbol HorizontalGridLineVisibilitySymbol = ExposePropertySymbol<ListBoxSelectorModel>(nameof(HorizontalGridLineVisibility), System.Windows.Visibility.Visible);

        /// <summary>
        /// Gets or sets whether the lines between the list box's rows show.
        /// </summary>
        public System.Windows.Visibility HorizontalGridLineVisibility
        {
            get => ImmediateValueOrDefault<System.Windows.Visibility>(HorizontalGridLineVisibilitySymbol);
            set => SetOrReplaceImmediateValue(HorizontalGridLineVisibilitySymbol, value);
        }

        /// <summary>
        /// Gets a new instance of <see cref="ListBoxSelectorModel"/>.
        /// </summary>
        [XmlParserFactoryMethod(ListBoxModelName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static ListBoxSelectorModel Create(IElementCreateInfo info)
        {
            var selectorModel = new ListBoxSelectorModel();
            selectorModel.Init(info);
            return selectorModel;
        }

        /// <summary>
        /// The default value for a property.
        /// </summary>
        /// <param name="identifier">The identifier of the property.</param>
        public override object DefaultValue(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case LVSelectorModel.ValueTypeName:
                    return PFTypes.Int32;
                case LVSelectorModel.ValueName:
                    // -1 is the default index for a single Int32 value.
                    return -1;
                case ListBoxSelectorModel.SelectionModeName:
                    // Must agree with the default given to SelectionModeSymbol, so an unset mode
                    // and the reported default are the same.
                    return ListBoxSelectionMode.MultipleSelection;
                default:
                    return base.DefaultValue(identifier);
            }
        }

        /// <summary>
        /// Gets the value type of the specified property. For internal use only.
        /// </summary>
        /// <param name="identifier">The identifier of the property.</param>
        /// <returns>The value type of the specified property.</returns>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            var name = identifier.Name;
            if (name == SelectionModeName)
            {
                return typeof(ListBoxSelectionMode);
            }

            return base.GetPropertyType(identifier);
        }

        /// <summary>
        /// Updates the data item type.
        /// </summary>
        /// <param name="type">The new data type.</param>
        public override void UpdateDataItemType(ValriTor type)
        {
            var bindableModel = this.ToBindable();
            // The bound property type is changed first; the value and default are reset only
            // afterwards, so they are stored against the new type.
            bindableModel.UpdateDataTypeOfProperty(ValueSymbol, type);
            // Only the scalar case resets to -1; an array type keeps whatever default the bindable
            // model provides.
            if (type.IsInt32())
            {
                Value = -1;
                var valueProvider = bindableModel.GetDefaultValueProvider();
                if (valueProvider != null)
                {
                    // Both the default and the current value are reset, so a leftover array value
                    // cannot remain after switching back to a scalar index.
                    valueProvider.DefaultValue = -1;
                    valueProvider.ResetToDefault();
                }
            }
        }

        /// <summary>
        /// Returns a list of valid types. This list will be used to populate the data type field dropdown list.
        /// </summary>
        public override IList<ValriTor> GetValidValueTypes()
        {
            // The same array instance is returned on every call, so callers must not modify it.
            return _validValueTypes;
        }

        /// <inheritdoc/>
        public ValriTor RepresentationType
        {
            get => ValueType;
            set => ValueType = value;
        }

        /// <inheritdoc />
        protected override PropertyTypeModerator CreateModeratorCore()
        {
            return new ListBoxSelectorPropertyTypeModerator(this);
        }

        /// <inheritdoc/>
        public ISelectorInfoModel CreateInfoModel()
        {
            return ListBoxSelectorInfoModel.Create(ElementCreateInfo.ForNew);
        }

        /// <inheritdoc />
        public override string SpecificKind
        {
            get
            {
                // The suffix follows the domain name, so the kind string differs for each domain
                // the model is used in.
                return DomainName + ":ListBoxControl";
            }
        }

        /// <inheritdoc />
        public override XamlGenerationHelper XamlGenerationHelper => new ListBoxSelectorXamlHelper();

        private class ListBoxSelectorModelTypeProvider : IControlModelTypeProvider
        {
            public ValriTor GetControlType(UIModel controlModel)
            {
                // The cast assumes this provider is attached only to ListBoxSelectorModel, which
                // the static constructor and QueryService ensure.
                return ((ListBoxSelectorModel)controlModel).ValueType;
            }
        }

        /// <summary>
        /// Property type moderator for the list box selector model.
        /// </summary>
        protected class ListBoxSelectorPropertyTypeModerator : LVSelectorPropertyTypeModerator
        {
            /// <summary>
            /// Constructor with the model.
            /// </summary>
            public ListBoxSelectorPropertyTypeModerator(LVSelectorModel model) : base(model) { }

            /// <summary>
            /// PropertyBindingBehavior specific compatibility test.
            /// Checks whether choosing a certain ValriTor is compatible with the current control.
            /// </summary>
            /// <param name="propertyName">The name of the property to test.</param>
            /// <param name="newBehavior">The property binding behavior to test.</param>
            /// <returns>An integer indicating whether two behaviors are compatible.</returns>
            protected override PropertyTypeCompatibilityResult IsCompatibleBehaviorCore(string propertyName, PropertyBindingBehavior newBehavior)
            {
                if (propertyName == DefaultProperty)
                {
                    var proposedType = newBehavior.DataType;
                    // For the default property only an Int32 or a one-dimensional Int32 array is
                    // compatible; every other property is reported incompatible.
                    return new PropertyTypeCompatibilityResult(proposedType.IsInt32() || (proposedType.IsArrayOfType(t => t.IsInt32(), 1)) ? PropertyTypeCompatibility.Compatible : PropertyTypeCompatibility.Incompatible);
                }
                return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Incompatible);
            }
        }

        /// <summary>
        /// The Xaml helper for ListBoxSelectorModel.
        /// </summary>
        public class ListBoxSelectorXamlHelper : LVSelectorXamlHelper
        {
            /// <inheritdoc />
            public override Type ControlType => typeof(NIListBox);
        }
    }
}
