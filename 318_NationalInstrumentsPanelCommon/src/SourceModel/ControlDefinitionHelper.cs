using System;
using System.Linq;
using System.Windows;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;
using NationalInstruments.PanelCommon.Common;
using NationalInstruments.Restricted;

namespace NationalInstruments.PanelCommon.SourceModel       
{
    /// <summary>
    /// Helper class that handles dynamic updates from control definitions to control properties
    /// </summary>
    public static class ControlDefinitionHelper
    {        
        /// <summary>
        /// Created once when the class is first used, so the counter set is registered a single
        /// time for the whole process.
        /// </summary>
        static PlatformPerformanceCounter _counters = RegisterCounters();              

        private static int _updateFromControlDefinitionCounter;
        /// <summary>
        /// Must assign _updateFromControlDefinitionCounter before Register is called; the id is
        /// only known once the overview counter is added.
        /// </summary>
        private static PlatformPerformanceCounter RegisterCounters()
        {
            var counters = new PlatformPerformanceCounter("Control Definition");

            _updateFromControlDefinitionCounter = counters.AddOverviewCounter(
                "Update From Control Definition",
                "Update a control definition usage when a control definition is edited");

            counters.Register();

            return counters;
        }
              
        internal static void UpdateForRename(UIModel attachedModel, Envoy envoy)
        {
            // Declared before assignment so the same delegate can run now and again as a
            // post-transaction side effect.
            Action updateAction = null;
            updateAction = () =>
            {
                // The side effect can run after the model or envoy has been removed from the tree;
                // then there is nothing to update.
                if (!attachedModel.Rooted || !envoy.Rooted)
                {
                    return;
                }
 
                // This cast throws when the envoy does not reference a control definition; callers
                // must only pass control definition envoys.
                var controlDefinition = (ControlDefinitionBase)envoy.ReferenceDefinition;

                //update user's type
                ValriTor newType;
                var typeAdapter = attachedModel as IAdaptToType;
                if (typeAdapter != null)
                {
                    //for controls that have this adapter. this is used for control representation type change, for example Numeric.
                    //if the representation type is changed, we want to us also to read the type from this representation type and not from the control/indicator type. 
                    newType = GetUpdatedTypeAfterTypeDefinitionRename(controlDefinition, typeAdapter.RepresentationType);
                    // The representation type is written back first so it keeps the renamed type
                    // name as well as the resolved control type.
                    typeAdapter.RepresentationType = newType;
                }
                else
                {                    
                    newType = GetUpdatedTypeAfterTypeDefinitionRename(controlDefinition, TypeDefinitionSupport.GetResolvedControlType(attachedModel));                    
                }
                // Both branches end here, so the resolved type always carries the new definition
                // name.
                TypeDefinitionSupport.SetResolvedControlType(attachedModel, newType);

                // Changing the type definition target invalidated the merge script
                var controlDefinitionBase = attachedModel.Definition as ControlDefinitionBase;
                controlDefinitionBase?.InvalidateMergeScriptChecksum();

                // Enlisting the change lets undo and listeners see that the type definition
                // targets changed.
                attachedModel.TransactionRecruiter.EnlistPropertyChanged(attachedModel, "TypeDefinitionTargets");
            };

            // Runs immediately and again after the transaction, so the rename still applies if the
            // transaction changes the model meanwhile.
            updateAction();
            attachedModel.TransactionManager.AttachNamedPostTransactionSideEffect(attachedModel, "UpdateForRename", updateAction);
        }

        private static ValriTor GetUpdatedTypeAfterTypeDefinitionRename(ControlDefinitionBase controlDefinition, ValriTor previousType)
        {
            // The name is taken from the envoy manager's referencing envoy, so it is relative to
            // the owning item rather than to the definition itself.
            var newDefName = controlDefinition.ReferencingEnvoy.EnvoyManager.ReferencingEnvoy.MakeRelativeDependencyName();
            return previousType.UpdateTypeForNameChange(newDefName);
        }

        /// <summary>
        /// Replaces or retypes the control from its definition, and can then prompt linked contexts
        /// that had refused the change to try again.
        /// </summary>
        internal static void UpdateFromControlDefinition(this UIModel attachedModel, Envoy envoy, bool notifyLinkedControls)
        {
            UIModel newModel;
            var updated = UpdateInstanceFromControlDefinition(attachedModel, envoy, out newModel);

            // A replacement control exists only when the visual was actually swapped, so only then
            // is a second pass scheduled after the transaction.
            if (newModel != null)
            {
                // This reruns on the replacement control, since attachedModel is by then normally
                // rooted no longer.
                var replacementModel = newModel;
                Action updateAction = () => { UIModel rerunModel; UpdateInstanceFromControlDefinition(replacementModel, envoy, out rerunModel); };
                attachedModel.TransactionManager.AttachNamedPostTransactionSideEffect(attachedModel, "UpdateFromControlDefinition", updateAction);
            }
            if (!PlatformFrameworkFeatureToggles.IsManualLinkedContextSynchronizationEnabled &&
                notifyLinkedControls && updated)
            {
                // After a replacement the old model is detached, so the new control is the one
                // whose linked elements are looked up.
                SignalLinkedControlsToUpdateIfNecessary(newModel ?? attachedModel, envoy);
            }
        }

        /// <summary>
        /// Returns true only when the update was accepted; newModel is set only when the control
        /// was replaced by a new one.
        /// </summary>
        private static bool UpdateInstanceFromControlDefinition(UIModel attachedModel, Envoy envoy, out UIModel newModel)
        {
            newModel = null;
            var linkedElement = attachedModel as IQualifiedSource;
            if (linkedElement != null)
            {
                // No guard clause needed for "linkedTargetDependencies are empty" case since an
                // Any predicate on an empty list immediately returns false.
                var linkedTargetDependencies = linkedElement.Dependencies.OfType<TypeDefinitionDependency>(linkedElement);
                // Skips notifications for definitions this control does not select, for example a
                // former target after retargeting.
                if (!linkedTargetDependencies.Any(d => d.SelectedTargetEnvoy == envoy))
                {
                    return false;
                }
            }
            var controlDefinition = envoy.ReferenceDefinition as ControlDefinitionBase;
            if (!attachedModel.Rooted ||
                !envoy.Rooted ||
                controlDefinition == null ||
                !controlDefinition.IsValid ||
                controlDefinition.TypeDefinition?.IsValid != true)
            {
                return false;
            }
            
            //get the direction of the control being replaced all way up,
            //as it contains visual information that we need to keep
            Directionality direction = Directionality.Unknown;
            // Goes from the control outwards to the page, so the nearest known direction wins.
            foreach (UIModel parent in attachedModel.GetSelfAndAncestors(StopAtAncestor.Page).OfType<UIModel>())
            {
                var directionality = parent.ToBindable().Directionality;
                if (directionality != Directionality.Unknown)
                {
                    direction = directionality;
                    break;
                }
            }

            // Track if the updated state has changed. If it has changed, then the rejection state has to
            // be added to the model that was updated.
            var currentlyRejectingUpdate = TypeDefinitionSupport.GetTypeDefinitionUpdateRejectionReasons(attachedModel) != TypeDefinitionRejectionReasons.None;
            // Computed before any change so a switch from rejecting to accepting, or back, can be
            // spotted.
            var rejectionReasons = CalculateControlDefinitionRejectionReasons(attachedModel, controlDefinition);
            var rejectUpdate = rejectionReasons != TypeDefinitionRejectionReasons.None;

            // Clear the state of the control in the other branch
            if (!rejectUpdate && currentlyRejectingUpdate)
            {
                // Once updates are accepted again, the stored reasons and the retry handler from
                // an earlier rejection are removed.
                TypeDefinitionSupport.SetTypeDefinitionUpdateRejectionReasons(attachedModel, TypeDefinitionRejectionReasons.None);
                var handler = TypeDefinitionSupport.GetAndClearLinkedEnvoysChangedEventHandler(attachedModel);
                if (handler != null)
                {
                    attachedModel.ElementServices.ReferencingEnvoy.LinkedEnvoysChangedEvent -= handler;
                }
            }
            
            UIModel connectedControl;
            // Even when rejected this is called, so a matching checksum still reports
            // NoUpdateRequired and not UpdateRejected.
            var updateResult = UpdateControlVisualIfNeeded(attachedModel, controlDefinition, direction, rejectUpdate, out connectedControl);
            
            if (!rejectUpdate)
            {
                // When nothing was replaced, connectedControl is still attachedModel, so the
                // existing control is retyped in place.
                connectedControl.AdaptToType(controlDefinition.CachedType);
                TypeDefinitionSupport.SetResolvedControlType(connectedControl, controlDefinition.CachedType);
            }

            if (updateResult == TypeDefinitionUpdateResult.NoUpdateRequired)
            {
                // No replacement was needed, so the rejection state is left as it is and only
                // acceptance is reported.
                return !rejectUpdate;
            }

            if (updateResult == TypeDefinitionUpdateResult.Updated)
            {
                newModel = connectedControl;
            }
            
            // Persist the state on the appropriate control
            if (rejectUpdate && !currentlyRejectingUpdate)
            {
                // Reasons and handler are stored only on the first rejection, so a repeated
                // rejection adds no second subscription.
                TypeDefinitionSupport.SetTypeDefinitionUpdateRejectionReasons(attachedModel, rejectionReasons);
                // The handler captures this definition and retries when linked contexts load or
                // change link ids.
                EventHandler<LinkedEnvoysChangedEventArgs> handler = (sender, args) => OnLinkedEnvoysChanged(attachedModel, controlDefinition, args);
                TypeDefinitionSupport.SetLinkedEnvoysChangedEventHandler(attachedModel, handler);
                attachedModel.ElementServices.ReferencingEnvoy.LinkedEnvoysChangedEvent += handler;
            }

            return !rejectUpdate;
        }

        private static TypeDefinitionRejectionReasons CalculateControlDefinitionRejectionReasons(UIModel control, ControlDefinitionBase controlDefinition)
        {
            // Reasons are flags, so linked-context, custom-value and hierarchy problems can all be
            // reported together.
            var rejectionReasons = CalculateRejectionReasonsForLinkedContext(control, controlDefinition.ReferencingEnvoy);
            if (ShouldRejectControlDefinitionUpdateToPreserveClusterData(controlDefinition, control))
            {
                rejectionReasons |= TypeDefinitionRejectionReasons.PreservingCustomValue;
            }

            // Only definitions that need a root control are checked against where the control's
            // owner sits in the hierarchy.
            if (controlDefinition.TypeDefinition.RequiresRootControl &&
                !ControlHierarchyValidator.GetValidator(control.Host)
                    .IsValid(control.Owner, controlDefinition.GetRootControls().FirstOrDefault(), controlDefinition.CachedType))
            {
                rejectionReasons |= TypeDefinitionRejectionReasons.InvalidControlHierarchy;
            }

            return rejectionReasons;
        }

        private static TypeDefinitionRejectionReasons CalculateRejectionReasonsForLinkedContext(UIModel control, Envoy resolvedEnvoy)
        {            
            // With manual synchronization, linked contexts are never a reason to reject.
            if (PlatformFrameworkFeatureToggles.IsManualLinkedContextSynchronizationEnabled)
            {                
                return TypeDefinitionRejectionReasons.None;
            }

            control.AssertInternalReadAccess();
            var rejectionReasons = TypeDefinitionRejectionReasons.None;
            
            //get all the envoys linked to the referencing envoy of the associated element
            var referencingEnvoy = control.ElementServices.ReferencingEnvoy;
            //Resolved state is used to ensure we're examine the last resolved dependency state for both the attached model and the resolved envoy.
            var controlLinkedTargetDependency = ((IQualifiedSource)control).Dependencies.OfType<TypeDefinitionDependency>((IQualifiedSource)control).First();
            var resolvedDependencyOwnerName = resolvedEnvoy.MakeRelativeDependencyName();

            foreach (var envoy in referencingEnvoy.LoadedLinkedEnvoys)
            {
                // Each loaded linked context is checked for its copy of this control.
                var linkedElement = Element.FindLinkedElement(control, referencingEnvoy.ReferenceDefinition, envoy.ReferenceDefinition);

                Envoy linkedTargetEnvoy = null;
                if (linkedElement != null)
                {
                    var linkedTargetDependency = ((IQualifiedSource) linkedElement).Dependencies.OfType<TypeDefinitionDependency>((IQualifiedSource) linkedElement).FirstOrDefault();
                    //The last resolved export corresponds to the last resolved target envoy
                    //This handles cases where dependency target management hasn't run after a dependency target
                    //change, so the target envoy will be missing an export.
                    if (linkedTargetDependency?.SelectedDependencyTargetExport != null 
                        && linkedTargetDependency.SelectedDependencyTargetExport.Initialized)
                    {
                        // The target is used only when its export is initialized, so a pending
                        // retarget counts as unresolved and not as a match.
                        linkedTargetEnvoy = linkedTargetDependency.SelectedTargetEnvoy;
                    } 
                }

                if (linkedTargetEnvoy == null)
                {
                    rejectionReasons |= TypeDefinitionRejectionReasons.DependencyNotResolvedInAllContexts;
                }
                else if(resolvedEnvoy.LinkId != linkedTargetEnvoy.LinkId
                    || resolvedDependencyOwnerName != linkedTargetEnvoy.MakeRelativeDependencyName())
                {
                    rejectionReasons |= TypeDefinitionRejectionReasons.DependencyFromLinkedContextResolvedToDifferentType;
                }
            }

            return rejectionReasons;
        }

        /// <summary>
        /// Forces an update of the control definition usage via the IExportsReceiver mechanism if the control definition usage had been rejecting the asset
        /// type change.
        /// </summary>
        /// <param name="control">Control to process</param>
        /// <param name="resolvedEnvoy">The new control definition envoy to use</param>
        private static void SignalLinkedControlsToUpdateIfNecessary(UIModel control, Envoy resolvedEnvoy)
        {
            // Get all the envoys linked to the referencing envoy of the associated control.
            var referencingEnvoy = control.ElementServices.ReferencingEnvoy;
            // Resolved state is used to ensure we're examine the last resolved dependency state for both the attached model and the resolved envoy.
            var controlLinkedTargetDependency = ((IQualifiedSource)control).Dependencies.OfType<TypeDefinitionDependency>((IQualifiedSource)control).First();
            
            foreach (var linkedEnvoy in referencingEnvoy.LoadedLinkedEnvoys)
            {
                var linkedElement = Element.FindLinkedElement(control, referencingEnvoy.ReferenceDefinition, linkedEnvoy.ReferenceDefinition);
                // The direct cast assumes every linked context holds a matching element; a null
                // element then fails when its reasons are read.
                var linkedElementType = (UIModel)linkedElement;
                
                var rejectionReasons = TypeDefinitionSupport.GetTypeDefinitionUpdateRejectionReasons(linkedElementType);

                if (rejectionReasons.FlagIsSet(TypeDefinitionRejectionReasons.DependencyFromLinkedContextResolvedToDifferentType) ||
                    rejectionReasons.FlagIsSet(TypeDefinitionRejectionReasons.DependencyNotResolvedInAllContexts))
                {
                    // These are the reasons for rejection that are dependent on every control having
                    // an up-to-date state of the item that is being updated. These reasons indicate that
                    // the control should receive this signal and update itself if it can. We do not send
                    // the signal to the control if its update was rejected for non-linked reasons.
                    var linkedTargetDependency = ((IQualifiedSource)linkedElementType).Dependencies.OfType<TypeDefinitionDependency>((IQualifiedSource)linkedElementType).First();
                    var linkedTargetEnvoy = linkedTargetDependency.SelectedTargetEnvoy;
                    // A linked copy with no selected target is skipped, since there is nothing it
                    // could resolve to.
                    if (linkedTargetEnvoy != null)
                    {
                        // Force a signal to the control even though the export changes don't exist
                        var changedData = ExportsChangedData.CreateForResolve(linkedTargetDependency.TargetName, linkedTargetDependency.LastResolvedTargetName);
                        PanelControlModelHelper.ProcessControlDefinitionExportsChanged(linkedElementType, linkedTargetEnvoy, changedData, false);
                    }
                }
            }
        }

        private static void OnLinkedEnvoysChanged(UIModel control, ControlDefinitionBase controlDefinition, LinkedEnvoysChangedEventArgs args)
        {
            // Only link id changes and newly loaded linked envoys can clear a linked-context
            // rejection; other reasons are ignored.
            switch (args.Reason)
            {
                case LinkedEnvoysChangedReason.AfterLinkIdChanges: // fall through
                case LinkedEnvoysChangedReason.AfterLoadLinkedEnvoys:
                    // Reasons are computed under a read lock, since the check reads the control
                    // and its linked elements.
                    using(control.AcquireModelReadLock())
                    {
                        // It retries only when nothing rejects any more; otherwise it waits for
                        // the next change.
                        if (CalculateControlDefinitionRejectionReasons(control, controlDefinition) == TypeDefinitionRejectionReasons.None)
                        {
                            //Tell the each control linked to the dependency target to update
                            foreach (var typeTarget in TypeDefinitionSupport.GetTypeDefinitionTargets(control).Where(dep => dep.SelectedTargetEnvoy != null))
                            {
                                //Force a signal to the control even though the export changes don't exist
                                var changedExports = ExportsChangedData.CreateForResolve(typeTarget.TargetName, typeTarget.LastResolvedTargetName);
                                PanelControlModelHelper.ProcessControlDefinitionExportsChanged(control, controlDefinition.ReferencingEnvoy, changedExports, false);
                            }

                        }
                        break;
                    }
            }
        }
        
        /// <summary>
        /// Indicates if a cluster control's data should be preserved when the control definition is updated.
        /// </summary>
        /// <remarks>
        /// Changing the underlying cluster type of a cluster control will replace the control and default value
        /// provider. In IOC, this replacement would lose the control's custom default value, so when a cluster type
        /// change is detected and the user has selected a custom default value, the update must be rejected so
        /// that the custom default value isn't lost when the cluster updates itself.
        /// </remarks>
        private static bool ShouldRejectControlDefinitionUpdateToPreserveClusterData(ControlDefinitionBase controlDefinition, UIModel instance)
        {
            var instanceType = instance.GetControlType();

            // Only a cluster type that really changes, ignoring type definition names, can lose a
            // custom default value.
            if (instanceType.IsOrContainsCluster() && 
                !TypeDefinitionSupport.AreTypesEqualWithoutTypeDefinitions(instanceType, controlDefinition.CachedType))
            {
                return HasCustomDefaultValue(instance);
            }
            return false;
        }

        private static bool HasCustomDefaultValue(UIModel instance)
        {
            // Inside an array viewer the default value lives on the array, so that is the provider
            // used.
            var arrayViewerContainer = instance.GetFirstAncestorOfType<ArrayViewerModel>(StopAtAncestor.Page);
            var defaultValueProviderContext = arrayViewerContainer ?? instance;

            IDefaultValueProvider defaultValueProvider = defaultValueProviderContext.GetDefaultValueProvider();

            if (defaultValueProvider != null && defaultValueProvider.DefaultValue != null)
            {
                ValriTor controlType = defaultValueProviderContext.GetControlType();

                // A stored value that no longer fits the type is not counted as custom.
                if (!DataServices.IsValueForValriTorForEditTime(defaultValueProvider.DefaultValue, controlType))
                {
                    return false;
                }

                bool comparableValue;
                // Both the equality result and whether the values are comparable are used.
                bool equivalentValue = DataServices.AreDataValuesComparableAndEquivalent(
                controlType,
                controlType.CreateDefaultValue(),
                defaultValueProvider.DefaultValue,
                out comparableValue);

                // A value that cannot be compared with the type's default, or differs from it, is
                // treated as custom and blocks the update.
                return !comparableValue || !equivalentValue;
            }

            return false;
        }

        /// <summary>
        /// Update control position if needed
        /// </summary>
        /// <returns>the result of the update, Updated if the control has been replaced</returns>
        private static TypeDefinitionUpdateResult UpdateControlVisualIfNeeded(
            UIModel attachedModel, 
            ControlDefinitionBase controlDefinition, 
            Directionality replacedDirection, 
            bool isRejectingUpdates, 
            out UIModel connectedControl)
        {
            connectedControl = attachedModel;
            // The control model must be updated if the control definition is updated on the control model
            // because that is an mean by which the control definition can inform the control that it needs 
            // to be updated. Retrieving the merge script from the control definition will attempt to update
            // from the control definition again. However this can cause problems because control updating
            // is based on schedules. This state leads to trouble if an update is rejected and the update
            // gets scheduled one too many times.
            var controlDefinitionChecksum = controlDefinition.Checksum;
            var controlPanelDefinitionChecksum = TypeDefinitionSupport.GetControlDefinitionChecksum(attachedModel);
            // Matching checksums mean the control already reflects this definition, so the update
            // stops without the merge script being fetched again.
            if (controlDefinitionChecksum == controlPanelDefinitionChecksum)
            {
                return TypeDefinitionUpdateResult.NoUpdateRequired;
            }

            // Checked only after the checksum, so a rejected update that needs no change still
            // reports NoUpdateRequired.
            if (isRejectingUpdates)
            {
                return TypeDefinitionUpdateResult.UpdateRejected;
            }

            PanelCommonEventSource.Log.ReplaceControlFromControlDefinition(attachedModel, controlDefinition);

            _counters.IncrementCounter(_updateFromControlDefinitionCounter);
            
            var oldControl = attachedModel;

            //label to preserve
            var oldLabel = GetLabelElement(oldControl) as LabelModel;
            
            var containerModel = attachedModel.Owner;

            //update the index for the new control/ label order in the container
            int controlIndex = containerModel.Components.IndexOf(oldControl);
            // IndexOf gives -1 when there is no label, and that -1 is then handed to the indexer
            // as the label position.
            int labelIndex = containerModel.Components.IndexOf(oldLabel);
            var contentOptions = new ContentReplacementOptions
            {
                Indexer = new UpdateFromControlDefinitionIndexer(attachedModel.Owner, controlIndex, labelIndex)
            };
            //don't get the name from the replaced control since there is no relevant concept of name for control models.
            contentOptions.SetService<IUIModelReplacementOptions>(new ControlReplacementOptions{AlwaysPreserveName = true});

            // The direction found earlier is passed on, so the new control keeps the old one's
            // visual orientation.
            var mergeScript = MergeScript.FromResult(controlDefinition.GetMergeScript(replacedDirection), attachedModel.Host);
            //Replace the control model with the new model using the control definition
            var newControl =
            (UIModel)Content.ReplaceWithoutDeleting(oldControl, mergeScript, typeof(Content), contentOptions).PrimaryElementsAdded.FirstOrDefault();
            connectedControl = newControl;

            var newControlAsIPanelBindable = connectedControl.ToBindable();
            // The bindable data type is set to the definition type so the new control's default
            // property carries it.
            newControlAsIPanelBindable.SetOwnedDataType(newControlAsIPanelBindable.DefaultBindableProperty, controlDefinition.CachedType);

            // Some interface providers have state that is stored in model merge scripts. In order to populate the
            // state information that is there, each interface provider that has such a state should be recognized by
            // this method and the state added to the created model.
            ProcessMergeScriptData(mergeScript, connectedControl);

            var content = newControl as Content;
            var newLabel = GetLabelElement(content) as LabelModel;
            // If the old control had no label, one from the definition is removed to keep things
            // as they were.
            if (oldLabel == null && newLabel != null)
            {
                connectedControl.RemoveLabel();
            }
            // Properties are copied before the old control is deleted below, since it is read
            // here.
            PreserveProperties(oldControl, connectedControl);
            if (oldLabel != null && newLabel != null)
            {
                PreserveProperties(oldLabel, newLabel);
                PreserveComponents(oldLabel, newLabel);
            }

            var groupControlInfoService = oldControl.QueryService<IGroupedControlInfoService>().FirstOrDefault();
            if (groupControlInfoService != null)
            {
                var groupedControlInfo = groupControlInfoService.GetHasGroupedControlsInfo(oldControl);
                if(groupedControlInfo != null)
                {
                    // ToSafeEnumerable lets grouped controls be deleted while the collection is
                    // being walked.
                    groupedControlInfo.Controls.ToSafeEnumerable().ForEach(groupedControl => groupedControl.LogicalModel.Delete());
                }
            }

            // Done last, because this deletes the old control that the steps above still read.
            ReplaceAndPreserveIdentifier(oldControl, content);

            return TypeDefinitionUpdateResult.Updated;
        }

        /// <summary>
        /// Replaces a the <paramref name="replacedContent"/> model with a <paramref name="newContent"/> with only one transaction.
        /// Retains the content identifiers from the <paramref name="replacedContent"/> and <paramref name="newContent"/>.s
        /// </summary>
        public static void ReplaceAndPreserveIdentifier(Content replacedContent, Content newContent)
        {
            // With no new content the old one is just deleted, and no identifier carries over.
            if (newContent != null)
            {                
                var replacedContentIdentifier = replacedContent.Identifier;
                var replacedLabel = GetLabelElement(replacedContent) as Content;

                var newContentIdentifier = newContent.Identifier;
                var newLabel = GetLabelElement(newContent) as Content;

                //Handle label replacement
                if (replacedLabel != null && newLabel != null)
                {
                    var replacedLabelIdentifier = replacedLabel.Identifier;
                    var newLabelIdentifier = newLabel.Identifier;

                    // Both label ids are read before the delete, since deleting the control also
                    // removes its label.
                    replacedContent.Delete();
                    newLabel.SetIdentifier(replacedLabelIdentifier);
                    // Enlisted with the old id so undo puts back the new label's own identifier.
                    newLabel.TransactionRecruiter.EnlistPropertyItem(newLabel, "Id", newLabelIdentifier, replacedLabelIdentifier,
                        (s, t) => newLabel.SetIdentifier(s), TransactionHints.Semantic);
                }
                else
                {
                    replacedContent.Delete();
                }

                // The new control takes the replaced one's identifier, so references to it still
                // resolve after the swap.
                newContent.SetIdentifier(replacedContentIdentifier);
                newContent.TransactionRecruiter.EnlistPropertyItem(newContent, "Id", newContentIdentifier, replacedContentIdentifier,
                    (s, t) => newContent.SetIdentifier(s), TransactionHints.Semantic);
            }
            else
            {
                replacedContent.Delete();
            }
        }

        private static Element GetLabelElement(Content replacedContent)
        {
            var control = replacedContent as UIModel;
            if (control != null)
            {
                // Returns null for non-UIModel content and for controls without a label.
                var labelOwner = control.ToPanelControl().Label as Element;
                if (labelOwner != null)
                {
                    return labelOwner;
                }
            }
            return null;
        }

        private static void PreserveProperties(UIModel originalContent, UIModel newControl)
        {
            foreach (var prop in originalContent.AllSetPropertyValues)
            {
                var mergeScriptOptions = prop.Key.QueryService<VisualModelMergeScriptOptions>(originalContent).FirstOrDefault();
                // Only properties whose merge options ask to be kept during replacement are
                // copied; the rest come from the definition.
                if (mergeScriptOptions != null && mergeScriptOptions.PreserveDuringReplacement)
                {
                    newControl.TrySetValue(prop.Key, prop.Value);
                }
            }
        }

        private static void PreserveComponents(UIModel originalContent, UIModel newControl)
        {
            // the original content's components would have stored parent information in their transactions. Reparenting would replace these
            // pieces of information to reflect having a new parent. As a result, if there are any undos in this transaction, they would
            // still reference the old parent instead of referencing the component's current parent
            foreach (var component in originalContent.Components.ToList())
            {
                component.ReparentUnder(newControl);
            }
        }

        private static void ProcessMergeScriptData(MergeScript replacementMergeScript, UIModel replacementControl)
        {
            var replacementBindable = replacementControl.ToBindable();
            string latched;
            // Merge data is carried as strings; a value that is not a valid bool throws in
            // bool.Parse.
            if (replacementMergeScript.MergeData.TryGetValue(
                "BooleanMechanicalActionProvider_Latch", out latched))
            {
                var mechanicalActionProvider = replacementBindable.GetBooleanMechanicalActionProvider();
                if (mechanicalActionProvider != null)
                {
                    mechanicalActionProvider.Latch = bool.Parse(latched);
                }
            }

            string bufferSize;
            if (replacementMergeScript.MergeData.TryGetValue("BufferSizeProvider_BufferSize", out bufferSize))
            {
                var bufferSizeProvider = replacementBindable.GetBufferSizeProvider();
                if (bufferSizeProvider != null)
                {
                    // Parsed with the invariant culture so stored numbers read the same in any
                    // locale.
                    bufferSizeProvider.BufferSize = Int32.Parse(bufferSize, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Assigns an insert index for a replaced control or label element based on if the replaced element is a control or label.
        /// This causes the replaced control to insert before the replaced label.
        /// </summary>
        private class UpdateFromControlDefinitionIndexer : IMergeItemInsertionIndexer
        {
            private Element _indexedOwner;
            private int _controlIndex;
            private int _labelIndex;

            public UpdateFromControlDefinitionIndexer(Element indexedOwner, int controlIndex, int labelIndex)
            {
                _indexedOwner = indexedOwner;
                _controlIndex = controlIndex;
                _labelIndex = labelIndex;
            }

            public int GetInsertIndex(Element newOwner, Element parsedElement)
            {
                return ComputeInsertIndex(newOwner, parsedElement, _indexedOwner, _controlIndex, _labelIndex);
            }

            private int ComputeInsertIndex(Element owner, Element newItem, Element indexedOwner, int controlIndex, int labelIndex)
            {
                // Only direct children of the original owner are placed by index; -1 is returned
                // for nested elements.
                if (indexedOwner != owner)
                {
                    // label/control index doesn't apply to child elements
                    return -1;
                }

                // Checked before VisualModel, so a label gets the label slot and not the control
                // slot.
                if (newItem is LabelModel)
                {
                    return labelIndex;
                }

                if (newItem is VisualModel)
                {
                    return controlIndex;
                }

                // Any other item in the owner goes to position 1.
                return 1;
            }

        }
    }
}
