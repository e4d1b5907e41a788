using NationalInstruments;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Base implementation for registering user defined resources in BD, MD, and configuration files.
    /// </summary>
    public abstract class UdrResourceRegistrationService : EnvoyService, IModelObserver
    {
        /// <summary>
        /// Set only when the owning component is not the default component, so it may stay null
        /// while observing; StopObserving relies on that to skip the second removal.
        /// </summary>
        private Envoy _owningComponentEnvoy;

        /// <summary>
        /// Extension method name to use in compiled code.
        /// </summary>
        protected abstract string UdrClass { get; }

        /// <summary>
        /// Extension method namespace to use in compiled code.
        /// </summary>
        protected abstract string UdrNamespace { get; }

        /// <summary>
        /// Turns a relative qualified name into the user visible name; also used with a rebuilt old
        /// name to recover the name before a rename.
        /// </summary>
        protected abstract string GetName(QualifiedName resourceQualifiedName);

        /// <summary>
        /// Gets the name and the runtime name of the resource registration service.
        /// </summary>
        /// <param name="userVisibleName">User visible localized name.</param>
        /// <param name="compiledName">Compiled name.</param>
        public void GetCompiledNameMapping(out string userVisibleName, out string compiledName)
        {
            var qualifiedName = AssociatedEnvoy.MakeRelativeDependencyName();
            var componentName = ComponentNameProviderHelper.GetOwningComponentRuntimeName(AssociatedEnvoy);
            userVisibleName = GetName(qualifiedName);
            // The compiled name is the relative name with the owning component's runtime name
            // prepended, so renaming either the resource or its component changes it.
            var runtimeName = new QualifiedName(qualifiedName.Identifiers.Prepend(componentName));
            compiledName = runtimeName.ToSerializedString();
        }

        /// <inheritdoc />
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);
            // A missing registration scope is expected, so nothing is registered and no observer
            // is added; OnDetaching checks the same scope and stays symmetric.
            var registrationScope = associatedEnvoy.QueryInheritedService<IUdrTargetRegistration>().FirstOrDefault(); //don't warn if null.
            if (registrationScope != null)
            {
                // Observing starts before the add is committed, so a rename of the resource or
                // component right after attach is still reported.
                StartObserving(associatedEnvoy);
                GetCompiledNameMapping(out var userVisibleName, out var runtimeName);
                var registrationInfo = UdrResourceOperation.CreateAddOperation(userVisibleName, runtimeName, UdrClass, UdrNamespace);
                registrationScope.CommitResourceOperation(registrationInfo);
            }
        }

        /// <inheritdoc />
        protected override void OnDetaching(Envoy associatedEnvoy)
        {
            base.OnDetaching(associatedEnvoy);
            // Same lookup as OnAttached; if the scope is gone now, observers added at attach are
            // not removed.
            var registrationService = associatedEnvoy.QueryInheritedService<IUdrTargetRegistration>().FirstOrDefault(); //don't warn if null.
            if (registrationService != null)
            {
                StopObserving(associatedEnvoy);
                // The mapping is recomputed here from the current names, so the remove operation
                // carries the names as they are at detach, not as they were at attach.
                GetCompiledNameMapping(out var userVisibleName, out var runtimeName);
                var registrationInfo = UdrResourceOperation.CreateRemoveOperation(userVisibleName, runtimeName, UdrClass, UdrNamespace);
                registrationService.CommitResourceOperation(registrationInfo);
            }
        }

        private void StartObserving(Envoy associatedEnvoy)
        {
            associatedEnvoy.GetModelNotificationManager().AddObserver(associatedEnvoy, this);

            //Additionally we need to observe the owning component as udr definition is inside component definition
            var owningComponent = associatedEnvoy.GetOwningComponentDefinitionEnvoy();

            // The default component is not observed; only a named owning component can be renamed
            // in a way that changes the compiled name.
            if (owningComponent != null && owningComponent.Name != DefaultComponentHelpers.DefaultComponentName)
            {
                _owningComponentEnvoy = owningComponent;
                _owningComponentEnvoy.GetModelNotificationManager().AddObserver(_owningComponentEnvoy, this);
            }
        }

        private void StopObserving(Envoy associatedEnvoy)
        {
            associatedEnvoy.GetModelNotificationManager().RemoveObserver(associatedEnvoy, this);
            // Null-conditional because the owning component may never have been observed; the
            // field is cleared so a later attach starts fresh.
            _owningComponentEnvoy?.GetModelNotificationManager().RemoveObserver(_owningComponentEnvoy, this);
            _owningComponentEnvoy = null;
        }

        //Some of the user visible names of a resource include the associated component names
        //Handle the property changed events when the component name is changed.
        void IModelObserver.ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only name changes matter, whether raised on the resource itself or on its owning
            // component, since both feed the names in GetCompiledNameMapping.
            if (propertyName == Envoy.NamePropertySymbol.Name)
            {
                var registrationScope = AssociatedEnvoy.QueryInheritedService<IUdrTargetRegistration>().FirstOrDefault();
                if (registrationScope != null)
                {
                    UdrResourceOperation renameOperation = CreateRenameOperation(transactionItem);
                    registrationScope.CommitResourceOperation(renameOperation);
                }
            }
        }

        private UdrResourceOperation CreateRenameOperation(TransactionItem transactionItem)
        {
            GetCompiledNameMapping(out string newUserVisibleName, out string compiledName);

            //Property changed event does not provide the old name so we need to extract if from transaction item
            string oldName = transactionItem.TargetElement == AssociatedEnvoy ? GetOldUserVisibleName(transactionItem) : newUserVisibleName;

            var registrationInfo = UdrResourceOperation.CreateRenameOperation(newUserVisibleName, oldName, compiledName, UdrClass, UdrNamespace);
            return registrationInfo;
        }

        private string GetOldUserVisibleName(TransactionItem item)
        {
            var nameChangedItem = (TypedPropertyTransactionItem<QualifiedName>)item;
            // During redo (the transaction rolled forward) the change is replayed, so the value being left is held in
            // NewValueAsType rather than OldValueAsType.
            var fullName = item.ParentTransaction.State == TransactionState.RolledForward ? nameChangedItem.NewValueAsType : nameChangedItem.OldValueAsType;
            // Keeps the current leading segment and replaces only the last identifier with the old
            // one before formatting it through GetName.
            var typerDefName = AssociatedEnvoy.MakeRelativeDependencyName().BeginningSegment;
            return GetName(typerDefName.Add(fullName.Last));
        }

        void IModelObserver.ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {

        }

        void IModelObserver.ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {

        }

        /// <summary>
        /// Returning true for every detached model element.
        /// </summary>
        bool IModelObserver.ModelDetached(Element modelElement)
        {
            return true;
        }

    }
}
