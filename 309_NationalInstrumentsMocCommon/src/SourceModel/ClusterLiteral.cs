using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using static System.Diagnostics.Debug;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.MocCommon.SourceModel
{
    public class ClusterLiteral : Literal, IClusterModel, IViewElement, IControlModel, IViewElementParent, IMergeTarget
    {


        #region Persistence

        private const string ElementName = "ClusterLiteral";

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, XmlNamespaces.MocCommon); }
        }

        /// <summary>
        /// Factory method for persistence
        /// </summary>
        /// <param name="elementCreateInfo">Create info</param>
        /// <returns>empty cluster constant</returns>
        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
        public static ClusterLiteral Create(IElementCreateInfo elementCreateInfo)
        {
            var newElement = new ClusterLiteral();
            newElement.Initialize(elementCreateInfo);
            return newElement;
        }

        #endregion

        #region Data Values

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <remarks>This value will be deep copied when the model is compiled.</remarks>
        /// <value>The data.</value>
        public override object Data
        {
            get
            {
                return base.Data;
            }
            set
            {
                SetDataCore(value);
                ICluster clusterData = value as ICluster;

                // If our data is a cluster and our children are literals of the same element count then we want to set all of
                // their values as well
                if (clusterData != null && ChildrenInDataOrder.OfType<Literal>().Count() == clusterData.Count)
                {
                    int index = 0;
                    foreach (Literal literal in ChildrenInDataOrder.OfType<Literal>())
                    {
                        object childData = clusterData[index];
                        // Children already holding the same object are skipped, so no change
                        // notification or undo step is raised for them.
                        if (literal.Data != childData)
                        {
                            literal.Data = childData;
                        }
                        index++;
                    }
                }
            }
        }

        #endregion

        #region DataType Management

        /// <inheritdoc/>
        protected override void UpdateDataTypeWithSideEffects(ValriTor newDataType, bool updateTypeDefinitionDependencies)
        {
            // Registering type dependencies is optional so callers that only refresh the type can
            // skip re-linking the type definition; the element check and the type update below run
            // either way.
            if (updateTypeDefinitionDependencies)
            {
                RegisterForTypeDependencies(newDataType);
            }

            // Some data type changes will occur because the DataType was specified on a property
            // in which case we want to verify that literals match the cluster data type
            if (!DoesTypeMatchDataTypeElements(newDataType))
            {
                ClearDataTypeElements();
            }

            UpdateDataTypeWithoutSideEffects(newDataType);
        }

        /// <inheritdoc/>
        protected override void RegisterForTypeDependencies(ValriTor newType)
        {
            // If the new data type is a typedef or control type
            // we need to register for a type definition dependency
            if (newType.IsTypedef())
            {
                TypeDefinitionSupport.SetTypeDefinitionDependenciesIncludingControlDefinitionDependency(newType, this, false);
            }
        }

        private bool DoesTypeMatchDataTypeElements(ValriTor type)
        {
            // Matches only when the count is equal and each element type equals the member type in
            // the same position. For example, elements (Int32, String) against members (String,
            // Int32) do not match, because order counts.
            return type.IsCluster() && _dataTypeElements.Count == type.GetMembers().Count &&
                EnumerableHelper.Zip(_dataTypeElements, type.GetMembers()).All(elementAndMember => elementAndMember.Key.Type == elementAndMember.Value.GetDataType());
        }
        
        #endregion

        #region Initialization

        /// <inheritdoc />
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            if (info.ForParse)
            {
                info.FixupRegistrar.RegisterParseCompleteFixup(this, ClusterLiteralParseCompleteFixup);
            }
        }

        private static void ClusterLiteralParseCompleteFixup(Element element, IElementServices services)
        {
            //Clear the Datatype elements.
            ClusterLiteral clusterLiteral = (ClusterLiteral)element;

            // Clear the elements, and recreate them from the child literals present on the ClusterLiteral.
            clusterLiteral.ClearDataTypeElements();

            // The list is copied first because renaming a child below can change the sequence
            // being walked.
            var memberNames = clusterLiteral.ClusterType.IsVoid() ? new List<string>() : clusterLiteral.ClusterType.GetMembers().Select(member => member.GetName()).ToList();
            foreach (Literal child in clusterLiteral.Children.OfType<Literal>().OrderBy(c => memberNames.IndexOf(c.Name) < 0 ? int.MaxValue : memberNames.IndexOf(c.Name)).ToList())
            {
                // A false result means a field name is already taken. Two children parsed with the
                // same name would otherwise leave one child with no data type element.
                if (!clusterLiteral.AddDataTypeElement(clusterLiteral.CreateModelDataTypeElement(child, null)))
                {
                    // This happens if child literal names are the same.  Create unique name and try again.
                    clusterLiteral.UpdateNameIfNecessary(child);

                    // The child literal name should not collide with one of the datatype elements name.
                    if (!clusterLiteral.AddDataTypeElement(clusterLiteral.CreateModelDataTypeElement(child, null)))
                    {
                        throw new InvalidOperationException("Failed to add literal to cluster constant on parse");
                    }
                }
            }

            // The view is only ensured after every element has been rebuilt, so layout sees the
            // complete field list.
            clusterLiteral.EnsureView(EnsureViewHints.None);
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets the behavior of this model if it is a ClusterModel
        /// </summary>
        public IClusterBehavior ClusterBehavior => ModelBehavior as IClusterBehavior;
        /// <summary>
        /// Gets or sets the type of the cluster.
        /// </summary>
        /// <value>The type of the cluster.</value>
        /// <remarks>This is the datatype of the cluster</remarks>
        public ValriTor ClusterType
        {
            get { return DataType; }
            set { DataType = value; }
        }

        /// <summary>
        /// Gets or sets the AutoArrange setting for the Cluster Constant
        /// </summary>
        public ClusterAutoArrange AutoArrange
        {
            get { return ClusterBehavior.AutoArrange; }
            set { ClusterBehavior.AutoArrange = value; }
        }

        #endregion

        #region Management

        /// <summary>
        /// Generates a data type based on the cluster type elements.
        /// </summary>
        public ValriTor GenerateDataType()
        {
            // The fields are defined in element order, so the field order of the generated type
            // follows DataTypeElements and not the order of the children.
            var definition = SolvaNia.Factory.DefineCluster();
            foreach (var dataTypeElement in _dataTypeElements)
            {
                definition.DefineField(dataTypeElement.Type, dataTypeElement.FieldName);
            }
            ValriTor type = definition.CreateType();

            // If the data type already exists in the dependencies and hasn't changed,
            //  use that type data. There are subtle differences between the newly created ValriTor
            //  definition and the existing one, but they're irrelevant to the functionality of the cluster constant.
            // If the DataType existed in our dependency but differs from our derived
            //  datatype, use the dependency datatype to create a typedef type.
            var typeDependency = Dependencies.OfType<TypeDefinitionDependency>()
                .FirstOrDefault(dependency => !dependency.IsControlDefinitionDependency);
            // An existing typedef is kept when only its modifiers differ. This keeps the typedef
            // identity instead of replacing it with an anonymous cluster of the same shape.
            if (DataType.IsTypedef() && type.EqualsWithoutModifiers(DataType))
            {
                type = DataType;
            }
            else if (typeDependency != null)
            {
                //make it a typedef, using the 'name' segment of the dependency - So if the dependency is constant it
                // becomes above.  If it is 'test2'.constant, it would lookup the definition to have a namespace of test2
                type = type.MakeTypedef(typeDependency.Target.Last);
                // A single-segment target has no leading namespace to add.
                if (!typeDependency.Target.IsSingle)
                {
                    type = type.AddNamespaceName(typeDependency.Target.BeginningSegment);
                }
            }
            else if (DataType.IsPluginType() && type.EqualsWithoutModifiers(DataType))
            {
                type = DataType;
            }

            return type;
        }

        /// <summary>
        /// Finds an existing data type element with the given name
        /// </summary>
        /// <param name="name">name</param>
        /// <returns>Index of the existing element or -1 if not found</returns>
        public int FindDataTypeElement(string name)
        {
            return _dataTypeElements.FindIndex(element => element.FieldName == name);
        }

        /// <summary>
        /// Creates a new cluster element
        /// </summary>
        /// <param name="model">Element to create</param>
        /// <param name="propertySymbol">Property symbol for new element</param>
        /// <returns>New Element</returns>
        public IClusterDataTypeElement CreateModelDataTypeElement(Content model, PropertySymbol propertySymbol)
        {
            return new LiteralDataTypeElement { LiteralModel = model as Literal };
        }

        /// <summary>
        /// Adds a data type element
        /// </summary>
        /// <param name="element">dataTypeElement to add</param>
        /// <returns>successful?</returns>
        public bool AddDataTypeElement(IClusterDataTypeElement element)
        {
            // Field names must be unique. A duplicate is refused, and nothing is changed or
            // recorded for undo.
            if (ContainsDataTypeElement(element.FieldName))
            {
                return false;
            }
            _dataTypeElements.Add(element);

            // This is recorded after the add so that the index passed is the new last position,
            // the one undo must remove.
            TransactionRecruiter.EnlistListItem(
                this,
                nameof(DataTypeElements),
                o => (o as ClusterLiteral)._dataTypeElements,
                ListChangeType.Add,
                null,
                element,
                _dataTypeElements.Count - 1,
                TransactionHints.Semantic);
            return true;
        }

        /// <summary>
        /// Removes the data type element
        /// </summary>
        /// <param name="name">name of element</param>
        /// <returns>Element that was removed, null if name was not found</returns>
        public IClusterDataTypeElement RemoveDataTypeElement(string name)
        {
            int removeIndex = FindDataTypeElement(name);
            return RemoveDataTypeElement(removeIndex);
        }

        /// <summary>
        /// Remove the data type element
        /// </summary>
        /// <param name="identifier">Element identifier</param>
        /// <returns>Element that was removed, null if element was not found</returns>
        public IClusterDataTypeElement RemoveDataTypeElement(ContentId identifier)
        {
            var model = GetChildById(identifier);
            int removeIndex = _dataTypeElements.FindIndex(element => element is LiteralDataTypeElement && ((LiteralDataTypeElement)element).LiteralModel == model);
            return RemoveDataTypeElement(removeIndex);
        }

        /// <summary>
        /// Clears out all elements if there are any.
        /// </summary>
        private void ClearDataTypeElements()
        {
            if (_dataTypeElements.Any())
            {
                // A single Replace entry with index -1 stands for the whole list, so undo restores
                // every element at once instead of one entry per item.
                TransactionRecruiter.EnlistListItem(
                    this,
                    nameof(DataTypeElements),
                    o => (o as ClusterLiteral)._dataTypeElements,
                    ListChangeType.Replace,
                    null,
                    null,
                    -1,
                    TransactionHints.Semantic);

                _dataTypeElements.Clear();
            }
        }

        /// <summary>
        /// Determines if the combination object contains a model with name
        /// </summary>
        /// <param name="name">name to search for</param>
        /// <param name="nameSource">model to exclude from search</param>
        /// <returns>model != null and name good</returns>
        public bool ContainsName(string name, Content nameSource)
        {
            foreach (var literal in Components.OfType<Literal>())
            {
                // The source model is skipped so that a literal is not counted as clashing with
                // its own current name.
                if (!ReferenceEquals(literal, nameSource))
                {
                    if (literal.Name == name)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Modifies the name in the model to a unique value in the 
        /// </summary>
        /// <param name="model">model</param>
        /// <returns>new name return as a convenience</returns>
        public string UpdateNameIfNecessary(Content model)
        {
            Literal literal = model as Literal;
            string name = literal.Name;

            if (ContainsName(literal.Name, model))
            {
                // The unique name is built against every literal name, including the model's own.
                name = NationalInstruments.Core.UniqueNameHelpers.CreateUniqueName(this.Components.OfType<Literal>().Select(l => l.Name), name);
                SetLiteralName(literal, name);
            }

            return name;
        }

        /// <summary>
        /// Sets the name of a literal.
        /// </summary>
        /// <param name="literal">Literal to change.</param>
        /// <param name="name">Name to set.</param>
        private void SetLiteralName(Literal literal, string name)
        {
            // Setting the name may create or change the label, so visibility is captured first and
            // put back afterwards. A literal with no label before the rename ends up with a hidden
            // label.
            bool visible = false;
            if (literal.Label != null)
            {
                visible = literal.Label.Visible;
            }
            literal.Name = name;
            literal.Label.Visible = visible;
        }

        /// <inheritdoc />
        public void SetChildName(Content child, string name)
        {
            SetLiteralName(child as Literal, name);
        }

        internal void UpdateDataType(Literal childLiteral)
        {
            // The child argument is not used; the whole type is rebuilt from the current elements
            // each time.
            DataType = GenerateDataType();
        }

        #endregion

        #region Layout

        /// <inheritdoc />
        public IEnumerable<IViewElement> ViewElements
        {
            get { return Components.OfType<IViewElement>(); }
        }

        /// <inheritdoc />
        public bool CanArrangeHorizontalAndVertical => true;

        /// <summary>
        /// Gets the largest size the cluster constant may take on the diagram (the cluster arrangement never grows it past this).
        /// </summary>
        public SMSize MaximumSize => StockDiagramGeometries.MaximumSize;

        /// <inheritdoc />
        public bool ShouldSetChildPosition(IViewElement viewElement)
        {
            // Labels are placed together with the literal they belong to in
            // SetChildPositionAndFindBoundingRect, so they are not positioned on their own.
            if (viewElement is DiagramLabel)
            {
                return false;
            }
            return true;
        }

        /// <inheritdoc />
        public SMRect SetChildPositionAndFindBoundingRect(IViewElement viewElement, SMPoint topLeftPosition)
        {
            Literal literal = viewElement as Literal;
            LabelPosition labelPosition = literal.GetLabelPosition();

            // With no visible label, the literal sits at the given corner and the bounds are just
            // its own size.
            if (literal.Label == null || !literal.Label.Visible)
            {
                viewElement.Left = topLeftPosition.X;
                viewElement.Top = topLeftPosition.Y;
                return new SMRect(topLeftPosition, new SMSize(viewElement.Width, viewElement.Height));
            }

            switch (labelPosition)
            {
                case LabelPosition.Top:
                    literal.Label.Left = topLeftPosition.X;
                    literal.Label.Top = topLeftPosition.Y;
                    literal.Left = topLeftPosition.X;
                    // There is a 3 unit gap between the label and the literal. For a label at top
                    // 10 with height 14, the literal top is 27.
                    literal.Top = literal.Label.Top + literal.Label.Height + 3f;
                    return new SMRect(topLeftPosition, new SMSize(Math.Max(literal.Width, literal.Label.Width), literal.Bounds.Bottom - topLeftPosition.Y));
                case LabelPosition.Left:
                    literal.Label.Left = topLeftPosition.X;
                    literal.Label.Top = topLeftPosition.Y;
                    // The literal sits 5 units to the right of the label. For a label at left 0
                    // with width 40, the literal left is 45. The height is the taller of the two.
                    literal.Left = literal.Label.Left + literal.Label.Width + 5f;
                    literal.Top = topLeftPosition.Y;
                    return new SMRect(topLeftPosition, new SMSize(literal.Bounds.Right - topLeftPosition.X, Math.Max(literal.Height, literal.Label.Height)));
                case LabelPosition.Bottom:
                    literal.Left = topLeftPosition.X;
                    literal.Top = topLeftPosition.Y;
                    literal.Label.Left = topLeftPosition.X;
                    literal.Label.Top = literal.Top + literal.Height + 3f;
                    return new SMRect(topLeftPosition, new SMSize(Math.Max(literal.Width, literal.Label.Width), literal.Label.Bounds.Bottom - topLeftPosition.Y));
                default:
                    literal.Label.Left = topLeftPosition.X;
                    literal.Label.Top = topLeftPosition.Y;
                    literal.Left = topLeftPosition.X;
                    // Any other label position is laid out like Top, but with a 2 unit gap instead
                    // of 3.
                    literal.Top = literal.Label.Top + literal.Label.Height + 2f;
                    return new SMRect(topLeftPosition, new SMSize(Math.Max(literal.Width, literal.Label.Width), literal.Bounds.Bottom - topLeftPosition.Y));
            }
        }

        #endregion

        #region IClusterModel

        /// <summary>
        /// Insert a data type element, but does not add it to the ClusterType.
        /// </summary>
        /// <param name="index">index to insert</param>
        /// <param name="element">element to insert</param>
        /// <returns>success status</returns>
        public bool InsertDataTypeElement(int index, IClusterDataTypeElement element)
        {
            // An index equal to Count appends. A duplicate field name or an out-of-range index
            // leaves the list unchanged.
            if (index >= 0 && index <= _dataTypeElements.Count && !ContainsDataTypeElement(element.FieldName))
            {
                _dataTypeElements.Insert(index, element);

                TransactionRecruiter.EnlistListItem(
                    this,
                    nameof(DataTypeElements),
                    o => (o as ClusterLiteral)._dataTypeElements,
                    ListChangeType.Insert,
                    null,
                    element,
                    index,
                    TransactionHints.Semantic);
                return true;
            }
            return false;
        }

        ITransactionManager IClusterModel.TransactionManager
        {
            get { return TransactionManager; }
        }

        #endregion

        #region Data Propagation

        /// <summary>
        /// Updates cluster child literal's data in this cluster constant.
        /// </summary>
        /// <param name="childLiteral">Cluster child literal.</param>
        public void UpdateChildLiteralsData(Literal childLiteral)
        {
            // Nothing is propagated until this literal holds a cluster value.
            var clusterValue = Value as ICluster;
            if (clusterValue == null)
            {
                return;
            }

            // The value is deep copied and then set, so the earlier cluster object is not changed
            // in place and the new value is seen as a change.
            var clonedClusterValue = clusterValue.DeepCopy() as ICluster;

            var literalName = childLiteral.Name;
            // Members are matched by name. A child whose name is not in the value changes nothing,
            // but the copy is still set.
            var index = clonedClusterValue.Names.IndexOf(literalName);

            if (index >= 0)
            {
                clonedClusterValue[index] = childLiteral.Data;
            }

            SetDataCore(clonedClusterValue);

            var parentClusterLiteral = Owner as ClusterLiteral;
            // Changes are passed up through nested cluster constants, so each enclosing constant
            // stores the updated member value.
            if (parentClusterLiteral != null && parentClusterLiteral.Data != clonedClusterValue)
            {
                parentClusterLiteral.UpdateChildLiteralsData(this);
            }
        }

        #endregion

        #region Class Helpers

        private IClusterDataTypeElement RemoveDataTypeElement(int index)
        {
            if (index >= 0 && index < _dataTypeElements.Count)
            {
                var element = _dataTypeElements[index];
                _dataTypeElements.RemoveAt(index);

                TransactionRecruiter.EnlistListItem(
                    this,
                    nameof(DataTypeElements),
                    o => (o as ClusterLiteral)._dataTypeElements,
                    ListChangeType.Remove,
                    element,
                    null,
                    index,
                    TransactionHints.Semantic);
                return element;
            }

            return null;
        }

        private readonly List<IClusterDataTypeElement> _dataTypeElements = new List<IClusterDataTypeElement>();

        #endregion


        #region Constant Helper Methods

        /// <summary>
        /// Determines whether the collection contains a data type element having the given name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>true if the collection contains data type element having the given name and False otherwise</returns>
        public bool ContainsDataTypeElement(string name)
        {
            return FindDataTypeElement(name) >= 0;
        }

        /// <summary>
        /// Gets the literal resource base name
        /// </summary>
        public override string GetLiteralResourceBaseName()
        {
            return DataType.IsError() ? "ErrorCluster" : base.GetLiteralResourceBaseName();
        }

        /// <summary>
        /// Gets the child Content with the given name. Returns null if no child Content
        /// is found.
        /// </summary>
        /// <param name="childName">Name of the child Content.</param>
        /// <returns>Child Content with the given name.</returns>
        public Content GetChild(string childName)
        {
            return Components.OfType<Literal>().FirstOrDefault(c => c.Name == childName);
        }

        public Content GetChildById(ContentId identifier)
        {
            return Components.OfType<Literal>().FirstOrDefault(c => c.Identifier == identifier);
        }

        /// <summary>
        /// Moves the specified data type element down the order of elements.
        /// </summary>
        /// <param name="name">name of element to move.</param>
        /// <returns>Success</returns>
        public bool MoveDataTypeElementDown(string name)
        {
            var index = FindDataTypeElement(name);
            var newIndex = index;

            // The last element cannot move down. A missing name gives index -1 and is refused.
            if (index >= 0 && newIndex < _dataTypeElements.Count - 1)
            {
                // Remove and then insert record two undo entries, so undo restores the original
                // position.
                var element = RemoveDataTypeElement(newIndex);
                InsertDataTypeElement(newIndex + 1, element);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Children in data order.
        /// </summary>
        /// <returns>The elements in the order of the DataTypeElements.</returns>
        public IEnumerable<IViewElement> ChildrenInDataOrder
        {
            get
            {
                // With no type yet, children come back in component order, because there is no
                // member order to follow.
                if (ClusterType.IsVoid())
                {
                    return Children.OfType<Literal>();
                }
                
                // When the counts agree, the element list decides the order. When they differ,
                // children are matched to members by name, and members with no child are left out.
                if (_dataTypeElements.Count == ClusterType.GetMembers().Count)
                {
                    return _dataTypeElements.OfType<LiteralDataTypeElement>().Select(element => element.LiteralModel);
                }

                // ToDictionary throws if two labelled children share a name.
                var childrenByName = Children.OfType<Literal>().Where(m => m.Label != null).ToDictionary(m => m.Name);
                return ClusterType.GetMembers().Select(type => (IViewElement)(childrenByName.TryGetValue(type.GetName(), out var literal) ? literal : null)).Where(x => x != null);
            }
        }

        /// <summary>
        /// Moves the specified data type element up the order of elements.
        /// </summary>
        /// <param name="name">name of element to move.</param>
        /// <returns>Success</returns>
        public bool MoveDataTypeElementUp(string name)
        {
            int index;
            // Index 0 cannot move up, and a missing name gives -1, so both are refused.
            if ((index = FindDataTypeElement(name)) > 0)
            {
                var element = RemoveDataTypeElement(index);
                InsertDataTypeElement(index - 1, element);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Enumeration of the DataTypeElements
        /// </summary>
        public IEnumerable<IClusterDataTypeElement> DataTypeElements => _dataTypeElements;
        #endregion

        /// <summary>
        /// Returns whether or not we should reject a type definition update to avoid clobbering custom data.
        /// </summary>
        /// <remarks>
        /// If the literal (which may belong to an array literal) does not have the default value, we should reject the
        /// type definition update to avoid clobbering custom data. If the literal does have the default value, we should
        /// accept the type definition update to ensure incorrect data doesn't remain in the model.
        /// </remarks>
        /// <param name="newType">New type.</param>
        protected override bool ShouldRejectTypeDefinitionUpdateToPreserveCustomData(ValriTor newType)
        {
            if (TypeDefinitionSupport.ShouldRejectTypeDefinitionUpdateToPreserveCustomData(DataType, newType))
            {
                var arrayLiteral = GetFirstAncestorOfType<ArrayLiteral>(StopAtAncestor.Model);
                // The update is refused when this value, or the value of an enclosing array
                // constant, is not the default. Otherwise the base class decides.
                if (arrayLiteral != null && !arrayLiteral.IsDataValueDefault || (!IsDataValueDefault))
                {
                    return true;
                }
            }
            return base.ShouldRejectTypeDefinitionUpdateToPreserveCustomData(newType);
        }

        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(IParticipateInReplacement))
            {
                return new QueryResult<T>(new ClusterLiteralReplacementHelper(this) as T);
            }
            if (typeof(T) == typeof(ISearchable))
            {
                // When the base class offers no searchable service, a default one is made, so
                // searching always gets a service for this constant.
                var service = base.QueryService<ISearchable>().FirstOrDefault() ?? new DefaultSearchableService(this);

                var searchable = service;

                if (DataType.IsError())
                {
                    searchable.ElementType = "NI.MocCommon:Literal.Error";
                    searchable.SearchType = searchable.ElementType;
                }

                if (ClusterType.IsTypedef())
                {
                    // Clear named element search flag for typed clusters
                    searchable.SearchStyle &= ~SearchStyleTypes.NamedElements;
                }

                return new QueryResult<T>(searchable as T);
            }

            return base.QueryService<T>();
        }

        private sealed class ClusterLiteralReplacementHelper : IParticipateInReplacement
        {
            private readonly ClusterLiteral _clusterLiteral;

            public ClusterLiteralReplacementHelper(ClusterLiteral clusterLiteral)
            {
                _clusterLiteral = clusterLiteral;
            }

            public void Replace(Element oldElement, Element newElement)
            {
                if (oldElement is Literal oldLiteral)
                {
                    newElement.TransactionManager.ActiveCompositeTransaction.AddTag(
                        new ClusterChildReplacementTag
                        {
                            Element = newElement,
                            Index = _clusterLiteral.FindDataTypeElement(oldLiteral.Name),
                            OldName = oldLiteral.Name
                        });
                }
            }
        }

        /// <inheritdoc />
        public void AddChild(IViewElement child)
        {
            AddComponent(child as Element);
        }

        /// <inheritdoc />
        public void InsertChild(int index, IViewElement child)
        {
            // The index counts only view elements, so it is mapped to a position in the full
            // component list.
            var typedIndex = ComponentsForModify.GetTypedIndex<IViewElement>(index);
            InsertComponent(typedIndex, child as Element);
        }

        /// <inheritdoc />
        public void RemoveChild(IViewElement child)
        {
            RemoveComponent(child as Element);
        }

        /// <inheritdoc />
        public void MoveChild(int index, IViewElement child)
        {
            var typedIndex = ComponentsForModify.GetTypedIndex<IViewElement>(index);
            MoveComponent(typedIndex, child as Element);
        }

        /// <inheritdoc />
        public IEnumerable<IViewElement> Children
        {
            get { return Components.OfType<IViewElement>(); }
        }

        /// <inheritdoc />
        public MergeResult Merge(MergeScriptResolver resolver, IEnumerable<Element> toMerge)
        {
            MergeResult result = new MergeResult()
            {
                ElementsAdded = new List<Element>()
            };

            // Every element is checked before any is added, so a refused merge leaves the
            // components unchanged.
            if (!toMerge.All(element => CanMergeElement(element)))
            {
                throw new NationalInstruments.SourceModel.Persistence.InvalidParseException(
                    "Some or all of the merged elements are not allowed in a Cluster Literal.");
            }

            foreach (var element in toMerge)
            {
                AddComponent(element);
                result.ElementsAdded.Add(element);
            }
            return result;
        }

        private bool CanMergeElement(Element element)
        {
            var label = element as DiagramLabel;
            // A label is accepted when it is attached to nothing or to something that can itself
            // be merged. Literals are always accepted.
            return ((label != null) && (CanMergeElement(label.AttachedTo as Element) || label.AttachedTo == null)) || (element as Literal != null);
        }
    }
}
