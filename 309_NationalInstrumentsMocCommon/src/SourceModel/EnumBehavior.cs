namespace NationalInstruments.MocCommon.SourceModel
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using NationalInstruments.Composition;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.PanelCommon.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Envoys;
    using NationalInstruments.SourceModel.Persistence;

    /// <summary>
    /// Behavior for the Enum facade that gives us an enum like the constant, ring, or listbox
    /// controls have.
    /// </summary>
    public class EnumBehavior : LiteralBehavior, IEnumBehavior, IEnumSelectorModel
    {
        private const string ElementName = "EnumBehavior";
        private readonly OwnerComponentCollection _components;

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, XmlNamespaces.MocCommon); }
        } // end XmlElementName

        /// <summary>
        /// Used by the parser to create this element from XML.
        /// </summary>
        /// <param name="elementCreateInfo">The create info</param>
        /// <returns>The created element.</returns>
        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
        public static EnumBehavior Create(IElementCreateInfo elementCreateInfo)
        {
            var result = new EnumBehavior();
            result.Initialize(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        protected EnumBehavior()
        {
            // The collection is owned by this behavior, so infos added to it get this element as
            // owner.
            _components = new OwnerComponentCollection(this);
        }

        /// <summary>
        /// Gets the facade name
        /// </summary>
        public override string Facade
        {
            get { return "Enum"; }
        }

        /// <inheritdoc/>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            if (info.ForParse)
            {
                // The fixup is ordered after data type deserialization, since it reads the
                // literal's data type members.
                info.FixupRegistrar.AddPostParseFixupOrder(
                   DataTypeSerializer.DataTypeSerializerPostParseFixupName,
                   "AddEnumConstantsInfo");
                info.FixupRegistrar.RegisterPostParseFixup(this, FixupEnumConstantInfos, "AddEnumConstantsInfo");
            }
        }

        private static void FixupEnumConstantInfos(Element element, IElementServices services)
        {
            var behavior = (EnumBehavior)element;
            // Rebuilding infos after load is not a user edit, so it stays out of undo history.
            using (behavior.TransactionRecruiter.DisableTransactionRecording())
            {
                behavior.ClearSelectorInfos();
                var members = behavior.OwningLiteral.DataType.GetMembers();
                var memberType = behavior.OwningLiteral.DataType.GetDataType();
                // One info per enum member, in member order; the value is converted to the enum's
                // underlying type, e.g. member 2 of a UInt16 enum becomes (ushort)2.
                foreach (var member in members)
                {
                    var info = EnumConstantInfo.Create(ElementCreateInfo.ForNew);
                    // The info is added before its properties are set, so it already has an owner
                    // when they change.
                    behavior.AddSelectorInfo(info);
                    info.DisplayValue = member.GetName();
                    info.Value = DataServices.ConvertData(member.GetEnumerationValue<uint>(), memberType);
                    info.ValueType = behavior.OwningLiteral.DataType.GetDataType();
                }

                // Updates the data as well
                behavior.UpdateDataType(behavior, behavior.OwningLiteral.DataType);
            }
        }

        /// <summary>
        /// Gets the owning Literal of the EnumBehavior
        /// </summary>
        public ILiteralModel OwningLiteral
        {
            get { return Owner as ILiteralModel; }
        }

        #region IModel Members

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get { return _components; }
        }

        #endregion

        /// <summary>
        /// Adds a EnumConstantInfo to the EnumBehavior
        /// </summary>
        public void AddEnumConstantInfo(EnumConstantInfo info)
        {
            base.AddComponent(info);
        }

        #region ISelectorModel Members

        /// <summary>
        /// Create the model's info model.
        /// </summary>
        /// <returns>A select info model.</returns>
        public ISelectorInfoModel CreateInfoModel()
        {
            return EnumConstantInfo.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>
        /// Gets the enum data type. This is the same DataType as the owning
        /// Literal. 
        /// </summary>
        public ValriTor EnumType
        {
            get { return OwningLiteral.DataType; }
        }

        /// <summary>
        /// Updates the datatype of the Selector and all of its components that hold data.
        /// </summary>
        /// <param name="selectorModel">The selector model that is the same as <c>this</c></param>
        /// <param name="newEnumType">The new type of the Enum (will be the same the type that is being pushed to the owning Literal).</param>
        public void UpdateDataType(ISelectorModel selectorModel, ValriTor newEnumType)
        {
            // Modifier-only differences are treated as equal, so nothing changes.
            if (OwningLiteral.DataType.EqualsWithoutModifiers(newEnumType))
            {
                return;
            }

            // Store off the passed in oldEnumType in case it is an Unset type. Need to
            // set OwningLiteral.DataType = newEnumType first which triggers a cascade of updates to the other elements.
            // But the other elements need to know the Unset type of the DataType.
            var unsetType = SolvaNia.Void;
            // A UInt16 data type is treated as the unset enum, left as Void so the member lookup
            // below is skipped.
            if (!OwningLiteral.DataType.IsUInt16())
            {
                unsetType = OwningLiteral.DataType;
            }

            // The literal's type must change first; the old type was captured above because this
            // assignment cascades.
            OwningLiteral.DataType = newEnumType;
            var literalData = OwningLiteral.Data;

            // If the enum literal was just created, then don't try to find the old member value
            var oldMembers = unsetType.IsVoid() ? null : unsetType.GetMembers().ToArray();
            var newMembers = newEnumType.GetMembers().ToArray();

            // This one is important to be the underlying ValriTor not the enumType.
            // It caches the ValriTor of the a member, see below
            var newMemberType = newEnumType.GetDataType();

            // The unset enum value here is assumed to be UInt16.
            var oldMemberType = unsetType.IsVoid() ? SolvaNia.UInt16 : unsetType.GetDataType();

            // If there was an info value then lets find the same member in the newEnumType and match
            // that value. If this fails we default to the first member value. The info only stores a
            // a value. Not a member interesting IMO.
            if (SelectorInfos.Any())
            {
                // With no old members or no data, the value falls back to the first info's value.
                if (oldMembers == null || literalData == null)
                {
                    OwningLiteral.Data = DataServices.ConvertData(SelectorInfos.First().Value, newMemberType);
                }
                else
                {
                    // What is the value for the old member?
                    var oldValueConverted = DataServices.ConvertData(literalData, oldMemberType);

                    // Find the old member whose value matches the oldValueConverted
                    var oldMember = oldMembers.FirstOrDefault(member =>
                       DataServices.ConvertData(member.GetEnumerationValue<uint>(), oldMemberType).Equals(oldValueConverted));

                    // Find the new member whose name matches the oldMember name.
                    var newMember = oldMember.IsUnset() ? ValriTor.Unset : newMembers.FirstOrDefault(member => member.GetName() == oldMember.GetName());

                    // Update the value
                    var updatedMemberValue = !newMember.IsUnset() ? newMember.GetEnumerationValue<uint>() : newMembers[0].GetEnumerationValue<uint>();
                    OwningLiteral.Data = DataServices.ConvertData(updatedMemberValue, newMemberType);
                }
            }

            // Runs even when there are no infos, so the infos' type always follows the literal.
            SelectorHelpers.UpdateSelectorInfosDataType(this, ValueType);
        }

        /// <summary>
        /// Gets/sets the value type of the Selector. This is always the member type of the enum.
        /// </summary>
        public ValriTor ValueType
        {
            get { return (Owner as Literal).DataType.GetDataType(); }
            set { throw new NotSupportedException("We don't support setting the enum value type via this property"); }
        }

        /// <summary>
        /// Gets/sets the value of this selector model
        /// </summary>
        public object Value
        {
            get { return OwningLiteral.Data; }
            set { OwningLiteral.Data = value; }
        }

        #endregion

        #region ISelectModel implementation

        /// <summary>
        /// Gets the ISelectorInfoModel's of the EnumBehavior. These are EnumConstantInfo elements.
        /// </summary>
        public IEnumerable<ISelectorInfoModel> SelectorInfos
        {
            get { return Components.OfType<ISelectorInfoModel>(); }
        }

        /// <summary>
        /// Clears all of the ISelectorInfoModel's in the EnumBehavior
        /// </summary>
        public void ClearSelectorInfos()
        {
            // Only selector infos are removed; other components stay.
            _components.RemoveFromEndWhere(t => t is ISelectorInfoModel);
        }

        /// <summary>
        /// Adds a ISelectorInfoModel to the EnumBehavior
        /// </summary>
        public void AddSelectorInfo(ISelectorInfoModel info)
        {
            _components.Add(info as Element);
        }

        /// <summary>
        /// Removes the selector info model from the EnumBehavior
        /// </summary>
        public void RemoveSelectorInfo(ISelectorInfoModel info)
        {
            _components.Remove(info as Element);
        }

        /// <summary>
        /// Removes a collection of selector info models from the EnumBehavior
        /// </summary>
        public void RemoveSelectorInfos(IEnumerable<ISelectorInfoModel> infosToRemove)
        {
            // Removal goes through the base component path, not the private collection directly.
            infosToRemove.ForEach(info => base.RemoveComponent(info as Element));
        }

        #endregion

        /// <summary>
        /// Gets the text for the enum panel element.
        /// </summary>
        public override string Text
        {
            get
            {
                // Value equality against the literal data; no match yields empty text rather than
                // null.
                var matchingInfo = SelectorInfos.FirstOrDefault(selector => selector.Value.Equals(Value));
                if (matchingInfo != null)
                {
                    return matchingInfo.DisplayValue.ToString();
                }

                return string.Empty;
            }
        }

        /// <inheritdoc/>
        public override QueryResult<T> QueryService<T>()
        {
            // Enum constants are never searchable; a default service is made when none exists so
            // the flag can still be set.
            if (typeof(T) == typeof(ISearchable))
            {
                // If no ISearchable exists, return the default.
                var service = base.QueryService<ISearchable>().FirstOrDefault() ?? new DefaultSearchableService(this);
                service.Searchable = false;
                return new QueryResult<T>(service as T);
            }

            return base.QueryService<T>();
        }

        /// <summary>
        /// Gets/sets the minimum size of the factory model or its component
        /// </summary>
        public override SMSize MinimumSize
        {
            get
            {
                return new SMSize(45, 15);
            }
        }

        /// <inheritdoc/>
        public override void TransferComponents(ILiteralBehavior destination)
        {
            // Infos carry over only to a ring; any other destination gets none.
            if (destination is RingBehavior)
            {
                SelectorHelpers.TransferSelectorInfoComponents(this, destination as ISelectorModel);
            }
        }
    }
}
