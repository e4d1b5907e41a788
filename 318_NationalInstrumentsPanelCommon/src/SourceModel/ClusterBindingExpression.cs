/*
 * Binds one property of a panel element to a named field of the value held by the element's owning
 * cluster. The field's position comes from matching the field name against the cluster type's
 * members in order. That position is resolved lazily through the cluster's UpdateValueAccessors
 * and is then used to read the field and write it. When no position is resolved, reads fall back
 * to a cached copy of the field and writes go to the base implementation. Initialize takes the
 * field name from markup, and Register adds a post-parse fixup that attaches the cluster and the
 * bindable once the element exists.
 */
using System.ComponentModel.Composition;
using System.Json;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;

namespace NationalInstruments.PanelCommon.SourceModel
{
    [Export(typeof(IMarkupExtensionExpression))]
    [ExportMetadata("Name", "ClusterBinding")]
    public class ClusterBindingExpression : ControlBindingExpression<string>
    {
        /// <summary>
        /// Builds a binding path from the field position, so a field that is third among the
        /// cluster members gives "[2]".
        /// </summary>
        public override MarkupExtension CreateBindingExpression(PropertySymbol propertySymbol, XamlGeneratingHints hints)
        {
            int index;
            if (TryGetFieldIndex(out index))
            {
                return XamlGenerationHelper.CreateDataBindingExtension($"[{index.ToString()}]");
            }
            return null; // don't add this as a binding if it's not successfully bound
        }

        /// <summary>
        /// UpdateValueAccessorsCore in the binding manager calls this after resolving the field
        /// name against the current cluster type.
        /// </summary>
        public void UpdateValueAccessor(int index)
        {
            _valueIndex = index;
        }

        public void ClearValueAccessor()
        {
            ClearValueAccessor(enlist: true);
        }

        public void ClearValueAccessorNonTransacting()
        {
            ClearValueAccessor(enlist: false);
        }

        // This is used to track the type of the environment the last time
        // UpdateValueAccessorsCore was called to update the value index.
        internal ValriTor CachedClusterExpressionType { get; set; }

        /// <summary>
        /// The cached type is replaced with a fresh ValriTor along with the index, so the last
        /// resolved cluster type is no longer recorded against this expression.
        /// </summary>
        private void ClearValueAccessor(bool enlist)
        {
            var oldAccessor = _valueIndex;
            _valueIndex = null;
            CachedClusterExpressionType = new ValriTor();

            //If we don't clear this here then it will squash the undo.
            if (enlist)
            {
                // Undo and redo pass either the old index or null into the callback, which writes
                // it straight back into the index field.
                _cluster.TransactionRecruiter.EnlistNonPersistedEditorChange<int?>("ValueAccessor", oldAccessor, null, (value, reason) =>
                {
                    _valueIndex = value;
                }, TransactionHints.None);
            }
        }

        /// <summary>
        /// The cluster and bindable stay null until the fixup added in Register assigns them.
        /// </summary>
        public ClusterBindingExpression()
            : base(string.Empty)
        {
            _cluster = null;
            _bindable = null;
        }

        public ClusterBindingExpression(ClusterModel cluster, IPanelBindable bindable, string fieldName)
            : base(fieldName)
        {
            _cluster = cluster;
            _bindable = bindable;
            Target = fieldName;
        }

        /// <summary>
        /// Initialize sets this for any parse that is not a load, and the fixup in Register clears
        /// it again.
        /// </summary>
        public bool NeedsBindingManagerSupport { get; set; }

        /// <summary>
        /// A transacting write deep-copies the cluster value, changes one field and assigns the
        /// copy back, so the previous value object is left untouched. Caching the copy and the new
        /// field value lets EnsureValidCachedValue treat the cache as current.
        /// </summary>
        public override bool TryReplaceValue(object newValue, bool transacting)
        {
            if (transacting)
            {
                EnsureValueAccessors();
                if (_valueIndex == null)
                {
                    return base.TryReplaceValue(newValue, transacting);
                }

                var copy = DataCopyHelper.DeepCopy(_cluster.Value);
                // The index is only resolved lazily by EnsureValueAccessors; if the cluster value
                // does not yet match its type the resolve returns early and the index stays null,
                // so an unresolved binding falls back to the base implementation above.
                copy[_valueIndex!.Value] = newValue;
                _cluster.Value = copy;
                _cachedCluster = copy;
                _cacheValue = newValue;
                return true;
            }
            return base.TryReplaceValue(newValue, transacting);
        }

        /// <summary>
        /// The resolve runs only while the index is unset, so a resolved binding does not trigger
        /// it again.
        /// </summary>
        private void EnsureValueAccessors()
        {
            if (_valueIndex == null && _cluster != null)
            {
                _cluster.UpdateValueAccessors();
            }
        }

        public override object CurrentValue
        {
            // The live field read through the index takes priority, then the cached field value,
            // then null. Writes to this property are ignored.
            get
            {
                EnsureValueAccessors();
                if (_valueIndex != null)
                {
                    return _cluster.Value[_valueIndex.Value];
                }

                if (EnsureValidCachedValue())
                {
                    return _cacheValue;
                }
                return null;
            }
            set { }
        }

        /// <summary>
        /// The cluster comparison is by reference, so any new value object forces a refresh from
        /// the field position. A field position outside the new value, such as index 3 when Count
        /// is 3, makes the method return false.
        /// </summary>
        private bool EnsureValidCachedValue()
        {
            if (!HasImmediateValue)
            {
                return false;
            }
            var clusterValue = _cluster.Value;
            if (clusterValue != _cachedCluster)
            {
                if (TryGetFieldIndex(out int index) && index < clusterValue.Count)
                {
                    _cachedCluster = clusterValue;
                    _cacheValue = _cachedCluster[index];
                    return true;
                }
                if (clusterValue != _cachedCluster) // fallthru to true when equal, otherwise return false.
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false with index -1 in these cases: the cluster or bindable is missing, the
        /// cluster's manager has no binding for the bindable, the type is not a cluster, or no
        /// member name equals Target. The first matching member wins.
        /// </summary>
        public bool TryGetFieldIndex(out int index)
        {
            index = -1;
            if (_cluster == null || _bindable == null || !_cluster.BindingManager.HasBinding(_bindable))
            {
                return false;
            }

            var clusterType = _cluster.ClusterType;
            if (!clusterType.IsCluster()) { return false; }
            var i = 0;
            foreach (var member in clusterType.GetMembers())
            {
                if (member.GetName() == Target)
                {
                    index = i;
                    return true;
                }
                i++;
            }
            return false;
        }

        public override bool HasImmediateValue
        {
            // Only an element in the Initialized state that has both a bindable and a cluster
            // yields a value.
            get { return _bindable != null && _bindable.Element?.State == ElementState.Initialized && _cluster != null; }
            set { }
        }

        public override object ImmediateValue
        {
            get { return CurrentValue; }
            set { }
        }

        /// <summary>
        /// Produces the same ClusterBinding markup with a FieldName property that Initialize reads
        /// back.
        /// </summary>
        public override string ToString()
        {
            var outputExtension = new MarkupExtension
            {
                Name = new NameWithNamespace("ClusterBinding"),
                Properties = { { new NameWithNamespace("FieldName"), Target } }
            };
            return outputExtension.ToString();
        }

        public override void Initialize(MarkupExtension parsedMarkupExtension, IElementPropertyParser propertyParser)
        {
            Target = (string)parsedMarkupExtension.Properties[new NameWithNamespace("FieldName")];
            if (propertyParser.ParseReason != ParseReason.Load)
            {
                NeedsBindingManagerSupport = true;
            }
        }

        public override void Register(MarkupExtension parsedMarkupExtension, IElementPropertyParser propertyParser)
        {
            // Target will be set by Initialize()
            var propertyName = propertyParser.PropertyName;
            // The fixup looks up the expression that is actually stored on the element for this
            // property and assigns the cluster and bindable to it. The NeedsBindingManagerSupport
            // flag is read from this instance.
            propertyParser.RegisterPostParseFixup((el, services) =>
            {
                var bindableClusterModel = (VisualModel)el;
                var belowClusterProperty = bindableClusterModel.GetSymbolForParsing(propertyName);
                var cbBindingExtension = bindableClusterModel.GetPropertyExpression(belowClusterProperty) as ClusterBindingExpression;
                if (cbBindingExtension != null)
                {
                    var bindable = bindableClusterModel.ToBindable();
                    // The owning model of the bound element is taken as the cluster that holds the
                    // field.
                    var clusterModel = bindableClusterModel.Owner as ClusterModel;
                    cbBindingExtension._cluster = clusterModel;
                    cbBindingExtension._bindable = bindable;

                    if (NeedsBindingManagerSupport)
                    {
                        // If the binding was created in the designer, we need to add it to the CB Manager
                        // after the corresponding cluster model is constructed
                        clusterModel.BindingManager.SetBinding(bindable, belowClusterProperty, cbBindingExtension.Target);
                        // The flag is cleared after the binding is added, so a later run of the
                        // fixup does not ask the manager to add it again.
                        NeedsBindingManagerSupport = false;
                    }
                }
            });
        }

        public override void RemoveBinding(UIModel forModel, PropertySymbol symbol)
        {
            // The manager removes the matching entry and clears this expression's index, enlisting
            // both changes so that undo restores them.
            _cluster.BindingManager.RemoveBinding(_bindable, symbol);
        }

        public override JsonValue GetJsonValue(UIModel model, PropertySymbol propertySymbol, IHtmlGenerationContext context)
        {
            // Only the field name is written, with sync always false.
            var value = new JsonObject();
            value["field"] = Target;
            value["sync"] = false;
            return value;
        }

        public override bool AreEqual(object target)
        {
            // Two cluster expressions are equal only when both lack a cluster, or both have
            // clusters with the same Identifier, and their field names match.
            if (target is ClusterBindingExpression cbe)
            {
                if ((_cluster == null && cbe._cluster != null) || (_cluster != null && cbe._cluster == null))
                {
                    return false;
                }
                // Different clusters could have fields of the same name
                if (_cluster != null && _cluster.Identifier != cbe._cluster.Identifier)
                {
                    return false;
                }
                return Target.Equals(cbe.Target);
            }
            // Any other object is compared with the field name, so a plain string equal to Target
            // counts as equal.
            return Target.Equals(target);
        }

        public override ValriTor GetValriTorFromBinding(UIModel model)
        {
            // This binding never supplies a type of its own.
            return ValriTor.Unset;
        }

        /// <summary>
        /// Both this field and the bindable stay null until the constructor or the Register fixup
        /// sets them.
        /// </summary>
        private ClusterModel _cluster;
        // The bindable is tied to a specific Element.
        private IPanelBindable _bindable;
        /// <summary>
        /// This holds the field value read from _cachedCluster, and the two are always updated
        /// together.
        /// </summary>
        private object _cacheValue;
        private ICluster _cachedCluster;
        /// <summary>
        /// A null value means the field position is unresolved, which sends reads to the cache and
        /// writes to the base implementation.
        /// </summary>
        private int? _valueIndex;
    }
}
