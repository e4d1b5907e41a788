#if NETFRAMEWORK
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataManagement;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementMatcher;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// Element wrapper for all the SourceModel element.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Model = {Element}, Owner = {ElementOwner}")]
    public partial class ElementWrapper
    {
        /// <summary>
        /// dynamic property to indicates where the element is included
        /// </summary>
        public static readonly string ScopeProperty = LocalizationHelpers.NotLocalized("Element_Scope");

        /// <summary>
        /// dynamic property to indicates type of diagram element
        /// </summary>
        public static readonly string TypeProperty = LocalizationHelpers.NotLocalized("Element_Type");

        /// <summary>
        /// dynamic property to indicates that it cannot compare not matched propeties
        /// </summary>
        public static readonly string NotMatchedProperties = LocalizationHelpers.NotLocalized("NotMatched_Properties");

        private static readonly List<Type> _visualChangedDataTypes =
            new List<Type>
                {
                    typeof(SMBrush),
                    typeof(SMColor),
                    typeof(SMEmbeddedImageSource),
                    typeof(SMFont),
                    typeof(SMFontStyles),
                    typeof(SMGradientStop),
                    typeof(SMOrientation),
                    typeof(SMPoint),
                    typeof(SMRect),
                    typeof(SMSize),
                    typeof(SMStretch),
                    typeof(SMThickness),
                    typeof(SMVisibility)
                };

        #region Artificial Property

        /// <summary>
        /// Indicate the owner property symbol.
        /// </summary>
        public static readonly ArtificialPropertySymbol OwnerPropertySymbol = new ArtificialPropertySymbol(
            ScopeProperty,
            LocalizedStrings.Element_Scope_PropertyName,
            (owner, source, target, types) =>
            {
                if (source != null)
                {
                    Verifier.VerifyArgumentIsOfType<ElementWrapper>(source, "Argument must of type correct type");
                }

                if (target != null)
                {
                    Verifier.VerifyArgumentIsOfType<ElementWrapper>(target, "Argument must of type correct type");
                }

                return new ArtificialPropertyDifferenceDescription(owner, source, target, OwnerPropertySymbol, types);
            });

        /// <summary>
        /// Indicates the model(element) type property symbol.
        /// </summary>
        public static readonly ArtificialPropertySymbol SpecificKindPropertySymbol = new ArtificialPropertySymbol(
            TypeProperty,
            LocalizedStrings.Element_Type_PropertyName,
            (owner, source, target, types) =>
            {
                Verifier.VerifyArgumentIsOfType<string>(source, "Argument must of type correct type");
                Verifier.VerifyArgumentIsOfType<string>(target, "Argument must of type correct type");

                return new ArtificialPropertyDifferenceDescription(owner, source, target, SpecificKindPropertySymbol, types);
            });

        #endregion Artificial Property

        #region Public Members

        /// <summary>
        /// the difference type of the element wrapper
        /// </summary>
        public virtual DifferenceTypes DifferenceTypes => DifferenceTypes.FunctionalChanged;

        /// <summary>
        /// source model element of difference element wrapper
        /// </summary>
        public Element Element { get; private set; }

        /// <summary>
        /// Gets the key which is used to match elements between diagrams.
        /// </summary>
        public string MatchKey { get; protected set; }

        private string _specificKind;
        internal string SpecificKind => _specificKind ?? (_specificKind = Element.SpecificKind);

        /// <summary>
        /// Gets the element that should be highlighted when a difference is selected. Default implementation returns null
        /// </summary>
        public virtual Element HighlightElement => null;

        /// <summary>
        /// for inner structure, the root wrapper will be hold
        /// </summary>
        public ElementWrapper Owner { get; }

        /// <summary>
        /// the owner wrapper for clients to use. If element is in a follower structure, it should return <see cref="Leader"/>, else return <see cref="Owner"/>.
        /// </summary>
        public ElementWrapper LogicalOwner => Leader ?? Owner;

        /// <summary>
        /// the leader under which the current element reside. could be null
        /// </summary>
        public ElementWrapper Leader { get; private set; }

        private List<ElementWrapper> _followers;

        /// <summary>
        /// Returns the follower Element Wrapper.
        /// </summary>
        public IEnumerable<ElementWrapper> Followers
        {
            get { return _followers ?? Enumerable.Empty<ElementWrapper>(); }
        }

        /// <summary>
        /// tell the clients whether the current wrapper is following other wrappers.
        /// </summary>
        public bool IsFollower => Leader != null;

        /// <summary>
        /// Can follower matched with other followers as if they are standalone
        /// </summary>
        public bool FollowerMatchAsStandalone { get; protected set; }

        /// <summary>
        /// add a follower under this wrapper
        /// </summary>
        /// <param name="follower">the follower to add</param>
        public void AdoptFollower(ElementWrapper follower)
        {
            if (follower.Leader == null)
            {
                follower.Leader = this;
                if (_followers == null)
                {
                    _followers = new List<ElementWrapper>();
                }

                _followers.Add(follower);
            }
            else if (follower.Leader != this)
            {
                Log.ReportErrorInternal(0x138C4260, "given element is already following another leader");
            }
        }

        /// <summary>
        /// Indicates whether is an intermediate layer, such as StaticSubVI wrapper in standard diff
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        public virtual bool IsIntermediateLayer => false;

        /// <summary>
        /// the properties to compare from this element wrapper. Derived wrapper may override other version of this property
        /// </summary>
        protected virtual IEnumerable<KeyValuePair<PropertySymbol, object>> ComparableDynamicPropertiesFromSelf
        {
            get
            {
                var allProperties = Element.GetAllProperties();

                if (IsFollower)
                {
                    var ancestorList = new List<ElementWrapper>();
                    ElementWrapper currentChild = this;
                    ElementWrapper currentOwner = currentChild.LogicalOwner;
                    while (currentChild.IsFollower && currentOwner != null)
                    {
                        ancestorList.Add(currentOwner);
                        currentChild = currentOwner;
                        currentOwner = currentOwner.LogicalOwner;
                    }

                    allProperties = allProperties.Where(dynamicProperty => !IsReferToAncestor(dynamicProperty.Value, ancestorList) &&
                                                                           !(dynamicProperty.Key is SerializablePropertySymbol && dynamicProperty.Key.GetSupportsAttachment(Element) && dynamicProperty.Value is Element));
                }

                IQueryValueProperty containValuePropertyElement = Element as IQueryValueProperty;
                if (containValuePropertyElement != null)
                {
                    allProperties = allProperties.Where(property => containValuePropertyElement.ValuePropertyAndValueTypeProperty.All(item => !item.ValuePropertySymbols.Contains(property.Key)));
                }

                // TypeDefinitionTargets is computed by TypeDefinitionProvider and will not be reset by providers.
                // ControlDefinitionChecksum is internal property and is computed only on Design Save.
                // Ignore it for diff since it'll cause the VI be reset after compare.
                return allProperties.Where(x =>
                    IgnoreSerializerForPropertySymbol(x.Key, x.Value) &&
                    !ReferenceEquals(x.Key, TypeDefinitionSupport.TypeDefinitionTargetsSymbol) &&
                    !ReferenceEquals(x.Key, TypeDefinitionSupport.ControlDefinitionChecksumSymbol));
            }
        }

        /// <summary>
        /// the properties to compare
        /// </summary>
        internal IDictionary<PropertySymbol, object> ComparableDynamicProperties => IgnoreDynamicPropertiesFromOwner(ComparableDynamicPropertiesFromSelf, this).ToDictionary(x => x.Key, x => x.Value);

        /// <summary>
        /// if the element has effect on z order. In general, only the anchor element in a structure has. For example, in drawing tools, the text has effect.
        /// </summary>
        public virtual bool ParticipateZOrderComparison => !IsFollower;

        #endregion Public Members

        /// <summary>
        /// Initializes a new instance of the <see cref="ElementWrapper"/> class.
        /// </summary>
        /// <param name="element">Element to be wrapped.</param>
        /// <param name="ownerWrapper">The owner element wrapper.</param>
        public ElementWrapper(Element element, ElementWrapper ownerWrapper)
        {
            Element = element;
            Owner = ownerWrapper;
            MatchKey = Element.GetType().ToString();
        }

        /// <summary>
        /// Compares this ElementWrapper with another ElementWrapper.
        /// </summary>
        /// <param name="target">The ElementWrapper to be compared with this one.</param>
        /// <param name="matchResult">Element match result set</param>
        /// <returns>A CompareResult containing differences between this ElementWrapper and the target one;
        /// null if this ElementWrapper this ElementWrapper is exactly the same with target one.
        /// </returns>
        public CompareResultModified Compare(ElementWrapper target, IMatchResultSet matchResult = null)
        {
            var result = new CompareResultModified(this, target);

            Compare(target, matchResult, result);

            return result;
        }

        /// <summary>
        /// compare with the given element and record the difference in the result
        /// </summary>
        /// <param name="target">the target element</param>
        /// <param name="matchResult">Element match result set</param>
        /// <param name="compareResult">the result of comparison</param>
        [Obsolete("Call ElementWrapper.Compare(ElementWrapper, IMatchResultSet)")]
        public void Compare(ElementWrapper target, IMatchResultSet matchResult, CompareResultModified compareResult)
        {
            if (!IsSameType(this, target))
            {
                // if they are not the same type, they should be counted as not same type.
                var sourceDifferenceType = DifferenceTypes;
                var targetDifferenceType = target.DifferenceTypes;
                DifferenceTypes finalDifferenceTypes;
                if (sourceDifferenceType == targetDifferenceType)
                {
                    finalDifferenceTypes = sourceDifferenceType;
                }
                else
                {
                    // compare with the common part of sourceDifferenceType and targetDifferenceType.
                    finalDifferenceTypes = (sourceDifferenceType) & (targetDifferenceType);
                    var finalDifferenceTypeContainer = sourceDifferenceType | targetDifferenceType;
                    if ((finalDifferenceTypeContainer & DifferenceTypes.FunctionalChanged) != 0)
                    {
                        finalDifferenceTypes |= DifferenceTypes.FunctionalChanged;
                    }
                    else if ((finalDifferenceTypeContainer & DifferenceTypes.CommentChanged) != 0)
                    {
                        finalDifferenceTypes |= DifferenceTypes.CommentChanged;
                    }
                    else if ((finalDifferenceTypeContainer & DifferenceTypes.VisualChanged) != 0)
                    {
                        finalDifferenceTypes |= DifferenceTypes.VisualChanged;
                    }
                }

                var sourceAndTargetType = GetReadableSourceAndTargetTypeNames(Element, target.Element);

                var difference = SpecificKindPropertySymbol.CreateDifference(
                    compareResult,
                    sourceAndTargetType.Item1,
                    sourceAndTargetType.Item2,
                    finalDifferenceTypes);

                compareResult.Add(difference);
            }

            // If MatchResult not passed in, means CompareElementWrapper is at the top level of the hierarchy, and need to create Matchresult ourself.
            if (matchResult == null)
            {
                matchResult = new MatchResultSet();
                matchResult.UpdateMatchedResult(this, target);
                MatchFollowers(target, matchResult);
            }

            // when the types are different, do not bother to compare their dynamic properties and
            // return
            if (!compareResult.DifferenceDescriptions.Contains(SpecificKindPropertySymbol))
            {
                CompareDynamicProperties(target, matchResult, compareResult);
                CompareFollowers(target, matchResult, compareResult);
            }

            CustomizeCompareResult(target, matchResult, compareResult);
        }

        /// <summary>
        /// returns a user-friendly description of the type. Ex: IfStructure is converted to If Structure
        /// </summary>
        /// <param name="source">the source element</param>
        /// <param name="target">The target element</param>
        /// <returns>the converted type names of both the source and target elements</returns>
        public static Tuple<string, string> GetReadableSourceAndTargetTypeNames(Element source, Element target)
        {
            string sourceType = source == null ? string.Empty : GetElementTypeDisplayName(source);
            string targetType = target == null ? string.Empty : GetElementTypeDisplayName(target);

            if (!string.IsNullOrEmpty(sourceType) && !string.IsNullOrEmpty(targetType) && sourceType.Equals(targetType))
            {
                var sourceSpecificKindLastColon = source.SpecificKind.LastIndexOf(":", StringComparison.Ordinal);
                var targetSpecificKindLastColon = target.SpecificKind.LastIndexOf(":", StringComparison.Ordinal);
                string sourceSpecificKind = source.SpecificKind.Substring(sourceSpecificKindLastColon >= 0
                    ? sourceSpecificKindLastColon + 1 : 0);
                string targetSpecificKind = target.SpecificKind.Substring(targetSpecificKindLastColon >= 0
                    ? targetSpecificKindLastColon + 1 : 0);

                if (sourceSpecificKind == targetSpecificKind)
                {
                    sourceSpecificKind = source.SpecificKind;
                    targetSpecificKind = target.SpecificKind;
                }

                sourceType = string.Format(CultureInfo.InvariantCulture, LocalizedStrings.ElementTypeWithSpecificKind, sourceType, sourceSpecificKind);
                targetType = string.Format(CultureInfo.InvariantCulture, LocalizedStrings.ElementTypeWithSpecificKind, targetType, targetSpecificKind);
            }

            return new Tuple<string, string>(sourceType, targetType);
        }

        /// <summary>
        /// returns whether the two elements are the exact same Type instance.
        /// </summary>
        /// <param name="source">element to be tested</param>
        /// <param name="target">element to be tested</param>
        /// <returns>true or false</returns>
        public static bool IsSameType(ElementWrapper source, ElementWrapper target)
        {
            // we only consider to clear dirty if source and target's specific kind is the same.
            return source.IsSameType(target) && target.IsSameType(source);
        }

        /// <summary>
        /// Can customize compare result based on some requirement.
        /// </summary>
        /// <param name="target">target model</param>
        /// <param name="matchResult">element match result</param>
        /// <param name="compareResult">compare result</param>
        protected virtual void CustomizeCompareResult(
            ElementWrapper target,
            IMatchResultSet matchResult,
            CompareResultModified compareResult)
        {
            Verifier.VerifyArgumentIsNotNull(compareResult, "compareResult");

            if (IsSameType(this, target))
            {
                IQueryValueProperty valuePropertyOwnerSource = Element as IQueryValueProperty;
                IQueryValueProperty valuePropertyOwnerTarget = target.Element as IQueryValueProperty;
                if (valuePropertyOwnerSource != null && valuePropertyOwnerTarget != null)
                {
                    CompareTypeAndValueProperties(this, valuePropertyOwnerSource, valuePropertyOwnerTarget, compareResult);
                }

                var sourceDifference =
                     from sourceProperty in ComparableDynamicProperties
                     where target.ComparableDynamicProperties.All(targetProperty => targetProperty.Key != sourceProperty.Key)
                         select sourceProperty;

                var targetDifference =
                    from targetProperty in target.ComparableDynamicProperties
                    where ComparableDynamicProperties.All(sourceProperty => sourceProperty.Key != targetProperty.Key)
                    select targetProperty;

                foreach (var keyvals in sourceDifference)
                {
                    var propertyAttribute = keyvals.Key.GetMetadata(Element);
                    if (propertyAttribute.IsPersisted)
                    {
                        SerializablePropertySymbol serializablePropertySymbol = keyvals.Key as SerializablePropertySymbol;
                        AddOneDescriptionToChangeResult(compareResult, serializablePropertySymbol, keyvals.Value ?? propertyAttribute.DefaultValue, null);
                    }
                }

                foreach (var keyvals in targetDifference)
                {
                    var propertyAttribute = keyvals.Key.GetMetadata(Element);
                    // Only extra property need to be compared which is IsPersisted
                    if (propertyAttribute.IsPersisted)
                    {
                        SerializablePropertySymbol serializablePropertySymbol = keyvals.Key as SerializablePropertySymbol;
                        AddOneDescriptionToChangeResult(compareResult, serializablePropertySymbol, null, keyvals.Value ?? propertyAttribute.DefaultValue);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the considered difftype for the given dynamic property.
        /// </summary>
        /// <param name="propertySymbol">The property symbol.</param>
        /// <param name="sourceValue">The original value.</param>
        /// <param name="targetValue">The diffed value.</param>
        /// <returns>Efefct</returns>
        protected virtual DifferenceTypes GetDifferenceTypesForDynamicProperty(PropertySymbol propertySymbol, object sourceValue, object targetValue)
        {
            if (_visualChangedDataTypes.Any(a => a.IsInstanceOfType(sourceValue)) ||
                _visualChangedDataTypes.Any(a => a.IsInstanceOfType(targetValue)))
            {
                return DifferenceTypes.VisualChanged;
            }

            return DifferenceTypes.FunctionalChanged;
        }

        /// <summary>
        /// parse a follower element
        /// </summary>
        /// <param name="contents">existing contents to help match if any</param>
        public virtual void PostParsingAction(IDictionary<Content, ContentWrapper> contents)
        {
            var leader = (Element as IFollowerModel)?.Leader as Content;
            if (leader != null)
            {
                if (contents.TryGetValue(leader, out var leaderWrapper))
                {
                    leaderWrapper.AdoptFollower(this);
                }
                else
                {
                    Log.ReportErrorInternal(0x4E2DD8FB, String.Format("could not find wrapper for leader content: {0}", leader));
                }
            }
        }

        /// <summary>
        /// parse a follower element
        /// </summary>
        /// <param name="contents">existing contents to help match</param>
        public virtual void PostMatchingAction(IDictionary<Content, ContentWrapper> contents)
        {
        }

        /// <summary>
        /// returns whether the two element wrappers match.
        /// </summary>
        /// <param name="elementWrapperTarget">pattern element wrapper to be test</param>
        /// <returns>true or false</returns>
        public virtual bool CanBeMatched(ElementWrapper elementWrapperTarget)
        {
            return MatchKey == elementWrapperTarget.MatchKey;
        }

        /// <summary>
        /// returns the documentation for this element wrapper
        /// </summary>
        /// <returns>the <see cref="IDocumentation"/></returns>
        public virtual IDocumentation GetDocumentation()
        {
            Documentation docs = Element.Documentation != null
                ? new Documentation(Element.Documentation)
                : new Documentation();

            if (string.IsNullOrEmpty(docs.Name))
            {
                docs.Name = Element.GetType().Name;
            }

            if (docs.InstanceName == docs.Name)
            {
                docs.InstanceName = string.Empty;
            }

            return docs;
        }

        #region Compare Utility

        private void CompareDynamicProperties(
            ElementWrapper target,
            IMatchResultSet matchResult,
            CompareResultModified compareResult)
        {
            var theirValues = target.ComparableDynamicProperties;
            foreach (var theirKeyVal in ComparableDynamicProperties)
            {
                var propertyAttribute = theirKeyVal.Key.GetMetadata(Element);
                if (propertyAttribute.IsPersisted && !propertyAttribute.ForMergeOnly)
                {
                    var serializablePropertySymbol = theirKeyVal.Key as SerializablePropertySymbol;
                    object theirValue;
                    if (theirValues.TryGetValue(theirKeyVal.Key, out theirValue))
                    {
                        var sourcePropertyValue = theirKeyVal.Value ?? propertyAttribute.DefaultValue;
                        var targetPropertyValue = theirValue ?? propertyAttribute.DefaultValue;
                        if (!CompareOneDynamicProperty(matchResult, sourcePropertyValue, targetPropertyValue, serializablePropertySymbol, Element))
                        {
                            AddOneDescriptionToChangeResult(compareResult, serializablePropertySymbol, sourcePropertyValue, targetPropertyValue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add one CompareResultDescription to Change CompareResult.
        /// </summary>
        /// <param name="compareResult">the compare result to use</param>
        /// <param name="propertySymbol">the property symbol that has the different values</param>
        /// <param name="sourceValue">old value of the symbol</param>
        /// <param name="targetValue">new value of the symbol</param>
        protected void AddOneDescriptionToChangeResult(CompareResultModified compareResult, PropertySymbol propertySymbol, object sourceValue, object targetValue)
        {
            DifferenceTypes difftype = GetDifferenceTypesForDynamicProperty(propertySymbol, sourceValue, targetValue);
            DynamicPropertyDifferenceDescription difference =
                new DynamicPropertyDifferenceDescription(compareResult, sourceValue, targetValue, propertySymbol, compareResult.Source != null ? compareResult.Source.Element : compareResult.Target.Element, difftype);

            compareResult.Add(difference);
        }

        /// <summary>
        /// Match the representation's followers. Called only if SupportsContent is true.
        /// </summary>
        /// <param name="target">The target wrapper to match.</param>
        /// <param name="matchResult">Element match result</param>
        public void MatchFollowers(ElementWrapper target, IMatchResultSet matchResult)
        {
            var matchResults = GetFollowerPairsToCompare(Followers, target.Followers, matchResult);
            foreach (var pair in matchResults)
            {
                if (pair.Key != null && pair.Value != null)
                {
                    matchResult.UpdateMatchedResult(pair.Key, pair.Value);

                    if (pair.Key.Followers.Any() && pair.Value.Followers.Any())
                    {
                        Log.Assert(0x436152AD, pair.Key.GetType() == pair.Value.GetType(), "Matched element should have same type of wrapper.");
                        pair.Key.MatchFollowers(pair.Value, matchResult);
                    }
                }
            }
        }

        private static IEnumerable<Element> GetValueAsElements(object value)
        {
            value = (value as PropertyExpression)?.CurrentValue ?? value;
            return value as Element != null ? EnumerableHelper.ToEnumerable((Element)value) : value as IEnumerable<Element>;
        }

        /// <summary>
        /// Whether a property value refers to (is, or holds) the element of one of the given ancestor wrappers; a follower
        /// doesn't compare such back references to its leaders.
        /// </summary>
        /// <summary>
        /// Gets whether a property is compared through its serializer: only a serializable property is (its serializer
        /// tells whether two values are the same), and not one whose serializer writes nothing (no part of the saved model).
        /// </summary>
        /// <param name="propertySymbol">The property.</param>
        /// <param name="value">Its value on the element.</param>
        /// <returns>Whether the property is compared.</returns>
        private bool IgnoreSerializerForPropertySymbol(PropertySymbol propertySymbol, object value)
        {
            var serializablePropertySymbol = propertySymbol as SerializablePropertySymbol;
            return serializablePropertySymbol != null && serializablePropertySymbol.GetSerializer(Element) != PropertySerializers.NullSerializer;
        }

        private static bool IsReferToAncestor(object value, IEnumerable<ElementWrapper> ancestors)
        {
            var elements = GetValueAsElements(value);
            return elements != null && elements.Any(element => ancestors.Any(ancestor => ReferenceEquals(ancestor.Element, element)));
        }

        /// <summary>
        /// Can Ignore property from element existing on its owner.
        /// </summary>
        /// <param name="dynamicProperties">The dynamic properties fetch from <see cref="Element.GetAllProperties"/></param>
        /// <param name="originalWrapper">The owner element wrapper.</param>
        /// <returns>A new list of properties.</returns>
        protected virtual IEnumerable<KeyValuePair<PropertySymbol, object>> IgnoreDynamicPropertiesFromOwner(
            IEnumerable<KeyValuePair<PropertySymbol, object>> dynamicProperties,
            ElementWrapper originalWrapper)
        {
            return Owner?.IgnoreDynamicPropertiesFromOwner(dynamicProperties, originalWrapper) ??
                   dynamicProperties;
        }

        /// <summary>
        /// returns documentation for this wrapper
        /// </summary>
        /// <param name="child">the child whose documentation is requested</param>
        /// <returns>the <see cref="IDocumentation"/></returns>
        public virtual IDocumentation GetDocumentationForChild(ElementWrapper child)
        {
            return null; //  by default, we return no documentation
        }

        /// <summary>
        /// Tests if current element wrapper has same specific kind.
        /// </summary>
        /// <param name="target">The target</param>
        /// <returns>Return true if specific kind is same; return false if they are not.</returns>
        public virtual bool IsSameType(ElementWrapper target)
        {
            return Element.SpecificKind == target.Element.SpecificKind;
        }

        internal static void CompareTypeAndValueProperties(
            ElementWrapper sourceElementWrapper,
            IQueryValueProperty source,
            IQueryValueProperty target,
            CompareResultModified compareResult)
        {
            var sourcePair = source.ValuePropertyAndValueTypeProperty;
            var targetPair = target.ValuePropertyAndValueTypeProperty;

            foreach (var sourceKeyVals in sourcePair)
            {
                var valueTypePropertySymbolSource = sourceKeyVals.ValueTypePropertySymbol;
                var targetValue = targetPair.First(item => item.ValueTypePropertySymbol == valueTypePropertySymbolSource);
                Log.Assert(0xDE2EFA8F, targetValue != null, "Can only compare dynamic property of which the owner contains same properties.");
                if (sourceKeyVals.ValueType.Equals(targetValue.ValueType))
                {
                    foreach (var sourceValuePropertyKeyVal in sourceKeyVals.ValuePropertySymbols)
                    {
                        if (sourceValuePropertyKeyVal.GetIsPersisted(sourceElementWrapper)
                            && !sourceValuePropertyKeyVal.GetForMergeOnly(sourceElementWrapper.Element))
                        {
                            var sourceValuePair = GetValueAndType(source, sourceValuePropertyKeyVal, sourceKeyVals.ValueType);
                            var targetValuePair = GetValueAndType(target, sourceValuePropertyKeyVal, targetValue.ValueType);
                            var serializablePropertySymbol = sourceValuePropertyKeyVal as SerializablePropertySymbol;
                            Log.Assert(0xA740BF46, serializablePropertySymbol != null, "Only can compare model property symbol");
                            var propertySerializer = serializablePropertySymbol.GetSerializer(sourceElementWrapper.Element) as IElementPropertySerializer;
                            if (propertySerializer != null && !propertySerializer.AreEqual(sourceValuePair, targetValuePair))
                            {
                                DynamicPropertyDifferenceDescription difference = new DynamicPropertyDifferenceDescription(compareResult, sourceValuePair, targetValuePair, serializablePropertySymbol, compareResult.Source != null ? compareResult.Source.Element : compareResult.Target.Element, sourceElementWrapper.GetDifferenceTypesForDynamicProperty(serializablePropertySymbol, sourceValuePair.Value, targetValuePair.Value));
                                compareResult.Add(difference);
                            }
                        }
                    }
                }
            }
        }

        private static ValueTypePair GetValueAndType(IQueryValueProperty valueProperty, PropertySymbol valuePropertySymbol, ValriTor valueType)
        {
            var value = valueProperty.GetPropertyValue(valuePropertySymbol);
            var propertyExpression = value as PropertyExpression;
            return new ValueTypePair(valueType, propertyExpression != null ? propertyExpression.CurrentValue : value);
        }

        private static bool CompareOneDynamicProperty(IMatchResultSet matchResult, object sourcePropertyValue, object targetPropertyValue, SerializablePropertySymbol serializablePropertySymbol, Element symbolOwner)
        {
            var sourceElements = GetValueAsElements(sourcePropertyValue);
            var targetElements = GetValueAsElements(targetPropertyValue);
            if (sourceElements != null || targetElements != null)
            {
                // If one of the property value contains Element types, we need to handle this specially.
                return AreElementsMatched(matchResult, sourceElements, targetElements);
            }
            else
            {
                var serializer = serializablePropertySymbol.GetSerializer(symbolOwner) as IElementPropertySerializer;
                if (serializer != null && !serializer.AreEqual(sourcePropertyValue, targetPropertyValue))
                {
                    // If both of the property value points to regular objects.
                    return false;
                }
            }

            return true;
        }

        private static bool AreElementsMatched(IMatchResultSet matchResult, IEnumerable<Element> sourceElements, IEnumerable<Element> targetElements)
        {
            if (sourceElements == null)
            {
                return targetElements.All(t => matchResult.FindMatchedSource(t) == null);
            }

            if (targetElements == null)
            {
                return sourceElements.All(s => matchResult.FindMatchedTarget(s) == null);
            }

            return sourceElements.Select(s => matchResult.FindMatchedTarget(s)?.Element).SequenceEqual(targetElements);
        }

        private void CompareFollowers(
            ElementWrapper target,
            IMatchResultSet matchResult,
            CompareResultModified compareResult)
        {
            var matchedElementPairs = GetFollowerPairsToCompare(Followers, target.Followers, matchResult);
            for (var i = 0; i < matchedElementPairs.Count(); i++)
            {
                var sourceElementWrapper = matchedElementPairs[i].Key;
                var targetElementWrapper = matchedElementPairs[i].Value;
                if (sourceElementWrapper == null)
                {
                    compareResult.AddChild(new CompareResultAdded(targetElementWrapper, targetElementWrapper.DifferenceTypes));
                }
                else if (targetElementWrapper == null)
                {
                    compareResult.AddChild(new CompareResultDeleted(sourceElementWrapper, sourceElementWrapper.DifferenceTypes));
                }
                else
                {
                    var comparison = sourceElementWrapper.Compare(targetElementWrapper, matchResult);
                    if (comparison.DifferenceCount > 0)
                    {
                        compareResult.AddChild(comparison);
                    }
                }
            }
        }

        /// <summary>
        /// get the pairs of wrappers to be compared.
        /// </summary>
        /// <param name="source">the follower wrappers of source element</param>
        /// <param name="target">the follower wrappers of target element</param>
        /// <param name="matchResultSet">Element match result</param>
        /// <returns>the pair list of wrappers to be compared</returns>
        protected virtual IList<KeyValuePair<ElementWrapper, ElementWrapper>> GetFollowerPairsToCompare(
            IEnumerable<ElementWrapper> source,
            IEnumerable<ElementWrapper> target,
            IMatchResultSet matchResultSet)
        {
            return CompareEngineUtilityFunctions.MatchElementWrappersByElementType(source, target);
        }

        private static void GetTypeDisplayName(Element element, out string typeName)
        {
            if (element == null)
            {
                typeName = string.Empty;
                return;
            }

            // Some element type such as Loop do not have documentation, need to use type name temporarily
            if (element.Documentation == null || string.IsNullOrEmpty(element.Documentation.Name))
            {
                typeName = element.GetType().Name;
                return;
            }

            typeName = element.Documentation.Name;
        }

        /// <summary>
        /// get the element type function lib name
        /// </summary>
        /// <param name="element"> the element to get the type name</param>
        /// <returns>the name of type of the element</returns>
        public static string GetElementTypeDisplayName(Element element)
        {
            string typeName = null;
            GetTypeDisplayName(element, out typeName);

            // special case for MethodCall: no space for the type names
            if (!(element is MethodCall))
            {
                typeName = CompareEngineUtilityFunctions.InsertSpaceBetweenWords(typeName);
            }

            return typeName;
        }

        private static string GetPropertyName(Element element, PropertySymbol dynamicPropertySymbol)
        {
            return element.GetPropertyDocumentation(dynamicPropertySymbol).Name ?? dynamicPropertySymbol.Name;
        }

        #endregion Compare Utility
    }
}
#endif
