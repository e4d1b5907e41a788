/*
 * Base for UDR property elements. It holds the element data type and array rank, an optional
 * custom visual, owned components, and at most one type-definition dependency that tracks the
 * typedef the element type comes from. Setting ElementDataType reroutes that dependency through
 * DependencyTarget, and both changes are enlisted for undo. When the dependency target's exports
 * change, OnExportsChangedAsync refreshes the stored type inside a transaction. If the target is
 * in the same file, it clears the type so it is re-inferred from the signature cache; otherwise it
 * copies the target's type, using a placeholder type when the target refers back to the owning
 * class.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Common;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    public abstract class UdrPropertyBase : UdrLocalizedContent, IDataTypeReferenceOwner, IQualifiedSource, IDependencyTargetExportChanged
    {
        private int _typeArrayRank;
        /// <summary>
        /// Void means no type is set locally; the ElementDataType getter then infers the type from
        /// the dependency target.
        /// </summary>
        private ValriTor _elementDataType = SolvaNia.Void;
        private OwnerComponentCollection _components;
        private VisualModel _customVisual;
        private DependencyCollection _dependencies;

        /// <summary>
        /// Filled lazily by InvalidResolvedTypePlaceholder and shared by all instances.
        /// </summary>
        private static ValriTor _invalidResolvedTypePlaceholder;

        /// <summary>
        /// Reads and writes the raw field, so saving stores only a locally set type and never one
        /// inferred by the getter, and loading does not reroute the dependency.
        /// </summary>
        public static readonly PropertySymbol ElementDataTypePropertySymbol = ExposeStaticProperty<UdrPropertyBase>(
            "ElementDataType",
            obj => obj._elementDataType,
            (obj, value) => obj._elementDataType = (ValriTor)value,
            PropertySerializers.DataTypeSerializer,
            defaultValue: SolvaNia.Void);

        public static readonly PropertySymbol TypeArrayRankPropertySymbol = ExposeStaticProperty<UdrPropertyBase>(
            "TypeArrayRank",
            obj => obj.TypeArrayRank,
            (obj, value) => obj.TypeArrayRank = (int)value,
            PropertySerializers.IntegerSerializer,
            defaultValue: 0);

        /// <summary>
        /// Persisted separately from the element type, so a loaded property gets its dependency
        /// back even when its stored type is Void.
        /// </summary>
        public static readonly PropertySymbol DependencyTargetSymbol = ExposeStaticProperty<UdrPropertyBase>(
            "DependencyTarget",
            obj => obj.DependencyTarget,
            (obj, value) => obj.DependencyTarget = (QualifiedName)value,
            PropertySerializers.QualifiedNameSerializer,
            defaultValue: QualifiedName.Empty);

        public static readonly PropertySymbol CustomVisualPropertySymbol = ExposeStaticProperty<UdrPropertyBase>(
            "CustomVisual",
            getter: obj => obj.CustomVisual,
            setter: (obj, value) => obj.CustomVisual = (VisualModel)value,
            serializer: PropertySerializers.NonObservingIdentifierReferenceSerializer);

        protected abstract bool DataTypeMatchesTypeInClass(ValriTor classType);

        public int TypeArrayRank
        {
            get { return _typeArrayRank; }
            set
            {
                if (_typeArrayRank != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "TypeArrayRank", _typeArrayRank, value, (v, _) => _typeArrayRank = v);
                    _typeArrayRank = value;
                }
            }
        }

        /// <summary>
        /// The element type of the property, without the array rank.
        /// </summary>
        public ValriTor ElementDataType
        {
            get
            {
                // Only a Void local type falls back to inference: the type comes from the selected
                // target envoy's signature cache, and if there is no envoy or the cached type is
                // unset the getter returns Void.
                if (_elementDataType.IsVoid())
                {
                    var signature = Dependency?.SelectedTargetEnvoy;
                    if (signature != null)
                    {
                        var inferredType = signature.GetTypeFromSignatureCache();
                        if (!inferredType.IsUnset())
                        {
                            return inferredType;
                        }
                    }
                }
                return _elementDataType;
            }
            set
            {
                if (_elementDataType != value)
                {
                    // The undo callback calls UpdateElementType, so undo also reroutes
                    // DependencyTarget, not just the field.
                    TransactionRecruiter.EnlistPropertyItem(this, "ElementDataType", _elementDataType, value, (v, _) => UpdateElementType(v));
                    UpdateElementType(value);
                }
            }
        }

        private void UpdateElementType(ValriTor value)
        {
            // if the datatype is SolvaNia.Void we don't really want it here
            // it usually will be resolved when we compile and look at the type definition
            if (!value.IsVoid())
            {
                //It's not possible to get a name from an ValriTorBuilder. Typedefs have names, everything else doesn't.
                var name = value.IsTypedef() && !value.IsError()
                                ? value.GetTypeDefinitionQualifiedName()
                                : QualifiedName.Empty;
                // A typedef yields its qualified name, and any other non-Void type, including an
                // error type, yields Empty, which removes the dependency; this goes through the
                // DependencyTarget setter and is enlisted as its own item.
                DependencyTarget = name;
            }
            // Stored even when Void; in that case only the dependency update is skipped.
            _elementDataType = value;
        }

        /// <summary>
        /// Built from the getter, so an inferred element type is included; the rank comes from
        /// TypeArrayRank, which defaults to 0.
        /// </summary>
        public ValriTor DataType => ElementDataType.MakeArray(TypeArrayRank);

        public VisualModel CustomVisual
        {
            get { return _customVisual; }
            set
            {
                // No equality check; every assignment is enlisted with the Visual hint.
                TransactionRecruiter.EnlistPropertyItem(this, "CustomVisual", _customVisual, value, (v, _) => _customVisual = v, hints: TransactionHints.Visual);
                _customVisual = value;
            }
        }

        public override IEnumerable<Element> Components
        {
            // Created on first access and reused afterwards.
            get { return _components ?? (_components = new OwnerComponentCollection(this)); }
        }

        public QualifiedName DependencyTarget
        {
            // Empty when the property has no dependency.
            get { return Dependency?.Target ?? QualifiedName.Empty; }
            set
            {
                // Compares against the current target instead of a field, because the target is
                // held by the Dependency object.
                var oldValue = DependencyTarget;
                if (oldValue != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "DependencyTarget", oldValue, value, (v, _) => UpdateDependencyTarget(v));
                    UpdateDependencyTarget(value);
                }
            }
        }

        void IDataTypeReferenceOwner.SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            // Writes the field directly, with no transaction item and no dependency update; the
            // symbol argument is ignored because this element owns a single data type.
            _elementDataType = dataType;
        }

        ValriTor IDataTypeReferenceOwner.GetOwnedDataType(PropertySymbol symbol)
        {
            return _elementDataType;
        }

        #region IQualifiedSource Members

        /// <summary>
        /// One static delegate, passed to DependencyCollection.Create, stores the created
        /// collection into the instance field.
        /// </summary>
        private static readonly System.Action<IQualifiedSource, DependencyCollection> _setDependencies = (l, d) => ((UdrPropertyBase)l)._dependencies = d;

        public virtual DependencyCollection Dependencies
        {
            get
            {
                if (_dependencies == null)
                {
                    // The collection reaches _dependencies through _setDependencies rather than a
                    // return value, and the getter then reads the field.
                    DependencyCollection.Create(this, _setDependencies);
                }
                return _dependencies;
            }
        }

        internal Dependency Dependency
        {
            // Only the first dependency is used; the result is null when there is none or it is
            // not a Dependency.
            get { return Dependencies.FirstOrDefault(this) as Dependency; }
        }

        private void UpdateDependencyTarget(QualifiedName newTarget)
        {
            var dependency = Dependency;
            // An empty target removes the current dependency, so setting a non-typedef element
            // type leaves the property without a dependency.
            if (newTarget.IsEmpty)
            {
                Dependencies.Remove(this, dependency);
            }
            else
            {
                // Created once and then reused; later non-empty targets only retarget it.
                if (dependency == null)
                {
                    dependency = new TypeDefinitionDependency(this, newTarget);
                    Dependencies.Add(this, dependency);
                }
                dependency.Target = newTarget;
            }
        }

        #endregion

        /// <summary>
        /// The dependency target for a UDR is the name of the class it is defined in. So it will never change.
        /// Intentionally not using <see cref="DependencyTargetExportChangedHelpers.OnExportsChangedAsync"/> since the updating of the type is different.
        /// </summary>
        public Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            // Changes are skipped when the shared helper rejects them, when a property change does
            // not touch the cached signature, and when the notification is an unresolve.
            if (!DependencyTargetExportChangedHelpers.ShouldProcessExportChange(this, envoy, data) ||
                (data.IsForPropertyChange && !data.HasChangedProperty(BasicModelCache.CacheSignaturePropertyName)) ||
                data.IsForUnresolve)
            {
                return AsyncHelpers.CompletedTask;
            }

            // When the deferred handler takes the change, nothing more is done now.
            if (DeferredExportsChangedHandler.DeferHandling(this, envoy, data))
            {
                return AsyncHelpers.CompletedTask;
            }

            DependencyTargetExportChangedHelpers.TransactUpdateFromDependency(
                this,
                envoy,
                data,
                "Updating UdrPropertyBase from TypeDefinition",
                () =>
                {
                    // Skip when either element is no longer rooted by the time the transaction
                    // runs.
                    if (!this.Rooted || !envoy.Rooted)
                    {
                        return;
                    }

                    //Transaction adding, removing, and rerouting dependencies cannot be transacted.
                    System.Action action = () =>
                    {
                        // Checked again because the same action runs later as a post-transaction
                        // side effect, when either element may have been unrooted.
                        if (this.Rooted && envoy.Rooted)
                        {
                            // The source model environment got modified between the OnExportsChangedAsync callback, and the time the transaction occurred.
                            if (envoy.File == File)
                            {
                                // Clearing to Void makes the getter infer the type from the
                                // signature cache; because UpdateElementType leaves the dependency
                                // alone for Void, the next line sets the target explicitly.
                                ElementDataType = SolvaNia.Void;
                                DependencyTarget = envoy.MakeRelativeDependencyName();
                                // The owning class is told its DataType changed when the signature
                                // itself changed or when the class field named by UdrIdentifier no
                                // longer has this property's DataType.
                                if (data.IsForPropertyChange || !this.DataTypeMatchesTypeInClass(this.OwningClass.GetDataTypeFromCacheOrCreate()))
                                {
                                    TransactionRecruiter.EnlistPropertyChanged(this.OwningClass, "DataType");
                                }
                            }
                            else
                            {
                                var envoyType = envoy.GetTypeFromSignatureCache();
                                // Nothing to do when the target has no cached type yet or already
                                // equals the stored type, which also keeps the side-effect run
                                // from repeating the assignment.
                                if (envoyType.IsUnset() || envoyType == _elementDataType)
                                {
                                    return;
                                }

                                QualifiedName ownerName = OwningClass.ReferencingEnvoy.MakeRelativeDependencyName();

                                //We want to fail to resolve self.
                                bool failedToResolve = envoyType.IsOrContains(playerType => playerType.GetTypeDefinitionQualifiedName() == ownerName);

                                // A type that is or contains the owning class's own type
                                // definition is replaced by the placeholder, so a property cannot
                                // take its own class as its type; IsResolvedToInvalidType reports
                                // this case.
                                if (failedToResolve)
                                {
                                    ElementDataType = InvalidResolvedTypePlaceholder;
                                }
                                else
                                {
                                    // For a typedef type this also reroutes DependencyTarget
                                    // through UpdateElementType.
                                    ElementDataType = envoyType;
                                }
                            }
                        }
                    };

                    // Applied immediately inside the transaction, before being queued again.
                    action();
                    // To compensate for the possibility that the class is nested under a ResourceClass (TL Class),
                    // queue an action to update the type definition dependency if it fails to resolve again.
                    TransactionManager.AttachAnonymousPostTransactionSideEffect(this, action);
                });

            return AsyncHelpers.CompletedTask;
        }

        private static ValriTor InvalidResolvedTypePlaceholder
        {
            get
            {
                // Created on first read as a reference class named
                // NI.UDR.InvalidResolvedTypePlaceholder and kept in the static field.
                if (_invalidResolvedTypePlaceholder.IsUnset())
                {
                    _invalidResolvedTypePlaceholder = SolvaNia.Factory.DefineReferenceClass("NI.UDR.InvalidResolvedTypePlaceholder").CreateType();
                }

                return _invalidResolvedTypePlaceholder;
            }
        }

        /// <summary>
        /// Compares the raw field, so an inferred type never counts as the invalid placeholder.
        /// </summary>
        internal bool IsResolvedToInvalidType => _elementDataType == InvalidResolvedTypePlaceholder;
    }
}
