/*
 * Base for properties of a Udr class, holding an element data type and an array rank that together
 * give DataType, plus an optional custom visual. Each setter enlists a transaction item whose
 * callback applies the stored value through the same update path as the live assignment. When the
 * element type is a type definition, a TypeDefinitionDependency on that definition is kept in
 * Dependencies. While the stored type is void, the getter falls back to the dependency target's
 * signature cache. OnExportsChangedAsync reacts to a change in that target's signature by clearing
 * or refreshing the element type inside a transaction, then again as a post-transaction side
 * effect.
 */
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    public abstract class UdrPropertyBase : UdrLocalizedContent, IDataTypeReferenceOwner, IQualifiedSource, IDependencyTargetExportChanged
    {
        private int _typeArrayRank;
        
        private ValriTor _elementDataType = PFTypes.Void;
        /// <summary>
        /// Serialized from the raw field, so a void element type is saved as void rather than as
        /// the type the getter may resolve from the signature cache.
        /// </summary>
        public static readonly PropertySymbol ElementDataTypePropertySymbol = ExposeStaticProperty<UdrPropertyBase>("ElementDataType", obj => obj._elementDataType, (obj, value) => obj.ElementDataType = (ValriTor)value, PropertySerializers.DataTypeSerializer, PFTypes.Void);
        public int TypeArrayRank
        {
            get
            {
                return this._typeArrayRank;
            }
            set
            {
                // Only real changes are enlisted, with the Semantic hint. The callback writes the
                // field with the value it is given, and the assignment below applies the new value
                // now.
                if (this._typeArrayRank != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "TypeArrayRank", this._typeArrayRank, value , delegate(int v, TransactionItemCallbackReason _)
                    {
                     this._typeArrayRank = v;
                    }, TransactionHints.Semantic);
                    this._typeArrayRank = value;
                }
            }
        }
        
        public static readonly PropertySymbol TypeArrayRankPropertySymbol = ExposeStaticProperty<UdrPropertyBase>("TypeArrayRank", obj => obj.TypeArrayRank, (obj, value) => obj.TypeArrayRank = (int)value, PropertySerializers.IntegerSerializer, 0);
        
        public ValriTor ElementDataType
        {
            get
            {
                ValriTor type = this._elementDataType;
                // A void stored type means the type comes from the dependency. The selected target
                // envoy's signature-cache type is used unless it is unset; otherwise void is
                // returned.
                if (type.IsVoid())
                {
                    Envoy signatureScopeEnvoy = Dependency?.SelectedTargetEnvoy;
                    if (signatureScopeEnvoy != null)
                    {
                        ValriTor finalType = signatureScopeEnvoy.GetTypeFromSignatureCache();
                        if (!(finalType.IsUnset()))
                        {
                            type = finalType;
                        }
                    }
                }
                return type;
            }
            set
            {
                if (this._elementDataType != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "ElementDataType", this._elementDataType, value , delegate(ValriTor v, TransactionItemCallbackReason _)
                    {
                        // Both the callback and the live path go through UpdateElementType, so the
                        // dependency target always moves together with the type.
                        this.UpdateElementType(v);
                    }, TransactionHints.Semantic);
                    this.UpdateElementType(value);
                }
            }
        }
        
        private void UpdateElementType(ValriTor value)
        {
            if (!value.IsVoid())
            {
                // A non-error typedef points the dependency at its definition's name. Any other
                // non-void type gives an empty target, which removes the dependency. Void leaves
                // the dependency untouched, which is what lets the getter fall back to it.
                QualifiedName target = value.IsTypedef() && !value.IsError() ? value.GetTypeDefinitionQualifiedName() : QualifiedName.Empty;
                this.DependencyTarget = target;
            }
            this._elementDataType = value;
        }
        
        public ValriTor DataType
        {
            get
            {
                // The rank is applied on top of the possibly resolved element type; a rank of 2,
                // for example, asks MakeArray for a two-dimensional array of that type.
                return this.ElementDataType.MakeArray(TypeArrayRank);
            }
        }
        
        private VisualModel _customVisual;
        public static readonly PropertySymbol CustomVisualPropertySymbol = ExposeStaticProperty<UdrPropertyBase>("CustomVisual", obj => obj.CustomVisual, (obj, value) => obj.CustomVisual = (VisualModel) value, PropertySerializers.NonObservingIdentifierReferenceSerializer, null);
        public VisualModel CustomVisual
        {
            get
            {
                return this._customVisual;
            }
            set
            {
                // Unlike the other setters there is no equality check, so every assignment is
                // enlisted, and it uses the Visual hint rather than Semantic.
                TransactionRecruiter.EnlistPropertyItem(this, "CustomVisual", this._customVisual, value , delegate(VisualModel v, TransactionItemCallbackReason _)
                {
                    this._customVisual = v;
                }, TransactionHints.Visual);
                this._customVisual = value;
            }
        }
        
        private OwnerComponentCollection _components;
        public override IEnumerable<Element> Components
        {
            get
            {
                // The collection is created on first read and the same instance is reused
                // afterwards.
                return this._components = this._components ?? new OwnerComponentCollection(this);
            }
        }
        
        public static readonly PropertySymbol DependencyTargetSymbol = ExposeStaticProperty<UdrPropertyBase>("DependencyTarget", obj => obj.DependencyTarget, (obj, value) => obj.DependencyTarget = (QualifiedName)value, PropertySerializers.QualifiedNameSerializer, QualifiedName.Empty);
        
        public QualifiedName DependencyTarget
        {
            get
            {
                // Empty when there is no dependency.
                return Dependency?.Target ?? QualifiedName.Empty;
            }
            set
            {
                // The comparison uses the dependency's current target, not a stored field, so the
                // value set while loading is checked against what the dependency actually holds.
                QualifiedName currentTarget = DependencyTarget;
                if(currentTarget != value)
                {
                    this.TransactionRecruiter.EnlistPropertyItem(this, "DependencyTarget", currentTarget, value,
                        delegate (QualifiedName v, TransactionItemCallbackReason r) { this.UpdateDependencyTarget(v); },
                        TransactionHints.Semantic);
                    UpdateDependencyTarget(value);
                }
            }
        }
        
        internal Dependency Dependency
        {
            get
            {
                // This is the first dependency owned by this element, or null when there is none
                // or it is not a Dependency.
                return Dependencies.FirstOrDefault(this) as Dependency;
            }
        }
        
        private void UpdateDependencyTarget(QualifiedName newTarget)
        {
            var dependency = this.Dependency;
            // An empty target removes the dependency instead of keeping one with no target. A
            // missing dependency is created as a TypeDefinitionDependency before its target is
            // set.
            if (newTarget.IsEmpty)
            {
                this.Dependencies.Remove(this, dependency);
                return;
            }
            if (dependency == null)
            {
                dependency = new TypeDefinitionDependency(this);
                this.Dependencies.Add(this, dependency);
            }
            dependency.Target = newTarget;
        }
        
        void IDataTypeReferenceOwner.SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            // Goes through the transacted setter, so the dependency target is updated along with
            // the type.
            this.ElementDataType = dataType;
        }
        
        ValriTor IDataTypeReferenceOwner.GetOwnedDataType(PropertySymbol symbol)
        {
            // Returns the raw field, not the getter, so the owner sees void rather than the
            // signature-cache fallback.
            return this._elementDataType;
        }
        
        private static readonly Action<IQualifiedSource, DependencyCollection> _setDependencies = delegate(IQualifiedSource l, DependencyCollection d){ ((UdrPropertyBase)(object)l)._dependencies = d;};
        private DependencyCollection _dependencies;
        public virtual DependencyCollection Dependencies
        {
            get
            {
                if (this._dependencies == null)
                {
                    // Create is given the static setter, which casts the owner back to
                    // UdrPropertyBase; this is how the new collection reaches _dependencies before
                    // it is returned.
                    DependencyCollection.Create(this, _setDependencies);
                }
                return this._dependencies;
            }
        }
        
        public Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            // The notice is ignored when either side is unrooted, when a property change does not
            // touch the cache signature property, or when it is for an unresolve.
            if (!Rooted || !envoy.Rooted || (data.IsForPropertyChange && !data.HasChangedProperty(BasicModelCache.CacheSignaturePropertyName)) || data.IsForUnresolve)
            {
                return AsyncHelpers.CompletedTask;
            }
            // When the deferred handler takes the notice for later handling, nothing else is done
            // now.
            if (DeferredExportsChangedHandler.DeferHandling(this, envoy, data))
            {
                return AsyncHelpers.CompletedTask;
            }
            DependencyTargetExportChangedHelpers.TransactUpdateFromDependency<UdrPropertyBase>(this, envoy, data, "Updating UdrPropertyBase from TypeDefinition", delegate
            {
                // Rooting is checked again because it may have changed between the notice and the
                // transaction body.
                if (!Rooted || !envoy.Rooted)
                {
                    return;
                }
                Action action = delegate
                {
                    if (Rooted && envoy.Rooted)
                    {
                        // For a target in the same file, the type is reset to void so the getter
                        // reads it from the signature cache. On a property change, the owning
                        // class is also told that its DataType changed.
                        if (envoy.File == File)
                        {
                            this.ElementDataType = PFTypes.Void;
                            if(data.IsForPropertyChange)
                            {
                                this.TransactionRecruiter.EnlistPropertyChanged(this.OwningClass, "DataType");
                            }
                            
                        }
                        else
                        {
                            // For a target in another file, the signature-cache type is copied
                            // into the field unless it is unset.
                            var finalType = envoy.GetTypeFromSignatureCache();
                            if (!finalType.IsUnset())
                            {
                                ElementDataType = finalType;
                            }
                        }
                    }
                };
                // The update runs once inside this transaction and again as an anonymous
                // post-transaction side effect, and each run rechecks that both elements are still
                // rooted.
                action();
                this.TransactionManager.AttachAnonymousPostTransactionSideEffect(this, action);
            });
            return AsyncHelpers.CompletedTask;
        }
        
        protected UdrPropertyBase()
        {
        }
    }
}
