/*
 * Tracks the type-definition envoys on the associated envoy's target and keeps a map from class
 * name to native data type. Adds and removes first build a weak-reference list from the target
 * scope, then update the type picker index. Adds, removes and modifications then refresh the map
 * and raise TypeNotification through the scheduled activity manager. GetClassType reads that map.
 * The list must be built before it is searched: TypeWasAdded and TypeWasRemoved build it first,
 * while TypeWasModified and IconWasChanged never touch it.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.MocCommon.SourceModel
{
  internal sealed class TypeDefinitionNotificationService : EnvoyService, ITypeNotification, IClassTypeProvider
  {
    //This store of Class Name To Native Data Type association is used to load all the types defined in the
    //target including the ones that have not been loaded/created yet.
    private readonly Dictionary<QualifiedName, ValriTor> _classNameToNativeDataTypeMap = new Dictionary<QualifiedName, ValriTor>();

    public event EventHandler<TypeNotificationEventArgs> TypeNotification;

    public IEnumerable<Envoy> TypesOnTarget
    {
      get
      {
        // Before the first add or remove the list has not been built, so an empty sequence is
        // returned rather than scanning the project.
        if (_allTypesOnTarget == null)
        {
          return Enumerable.Empty<Envoy>();
        }

        //cleanup any dangling weak references
        List<Envoy> list = new List<Envoy>(_allTypesOnTarget.Count);
        // Entries whose envoy was collected or is no longer valid are skipped here but stay in the
        // stored list.
        foreach (var weakRef in _allTypesOnTarget)
        {
          if (weakRef.TryGetTarget(out Envoy envoy) && envoy.IsValidState())
          {
            list.Add(envoy);
          }
        }

        return list;
      }
    }

    #region IClassTypeProvider

    /// <summary>
    /// Unknown names, including types not yet added or modified, resolve to GObject rather than
    /// failing.
    /// </summary>
    public ValriTor GetClassType(QualifiedName className)
    {
      if (!_classNameToNativeDataTypeMap.TryGetValue(className, out ValriTor signature))
      {
        return TargetCommonTypes.GObject;
      }

      return signature;
    }

    #endregion

    #region ITypeNotification Internal

    internal void TypeWasModified(Envoy envoy, ValriTor signature)
    {
      NotifyTypeChanged(envoy, signature, TypeNotificationReason.Modified);
    }

    internal void IconWasChanged(Envoy envoy, ValriTor signature)
    {
      NotifyTypeChanged(envoy, signature, TypeNotificationReason.Icon);
    }

    internal void TypeWasAdded(Envoy envoy, ValriTor signature)
    {
      InitializeTypeList();
      // The one-time scan runs before this check, so even a null or invalid envoy triggers it.
      if (envoy == null || !envoy.IsValidState())
      {
        return;
      }

      //prevent duplicates
      if (FindAllTypesOnTargetEntry(envoy) != null)
      {
        // We've already seen this type.
        return;
      }

      // The list holds envoys weakly, so it does not keep them alive.
      _allTypesOnTarget.Add(new WeakReference<Envoy>(envoy));
      envoy.GetEnvoyIndexUpdateService<TypePickerEnvoyIndexUpdateService>().AddEnvoyIndex(envoy);

      // An envoy already found by the initial scan returns at the duplicate check, so it gets no
      // Addition notification and no map entry from this call.
      NotifyTypeChanged(envoy, signature, TypeNotificationReason.Addition);
    }

    internal void TypeWasRemoved(Envoy envoy, ValriTor signature)
    {
      InitializeTypeList();
      // Only envoys already marked deleted are handled; a live envoy returns with nothing changed.
      if (envoy == null || !envoy.IsDeleted)
      {
        return;
      }
      WeakReference<Envoy> entry = FindAllTypesOnTargetEntry(envoy);
      if (entry != null)
      {
        _allTypesOnTarget.Remove(entry);
      }
      // The index removal and Deletion notification run even when the envoy was not in the list.
      envoy.GetEnvoyIndexUpdateService<TypePickerEnvoyIndexUpdateService>().RemoveEnvoyIndex(envoy);

      NotifyTypeChanged(envoy, signature, TypeNotificationReason.Deletion);
    }

    private WeakReference<Envoy> FindAllTypesOnTargetEntry(Envoy envoy)
    {
      // Matching is by reference identity, and collected entries never match.
      foreach (var weakRef in _allTypesOnTarget)
      {
        if (weakRef.TryGetTarget(out Envoy existingEnvoy) && ReferenceEquals(existingEnvoy, envoy))
        {
          return weakRef;
        }
      }
      return null;
    }

    #endregion

    private void NotifyTypeChanged(Envoy envoy, ValriTor signature, TypeNotificationReason reason)
    {
      UpdateClassNameToTypeMap(envoy, signature, reason);

      // The map is updated synchronously on the caller's thread, while the event is raised through
      // the activity manager and the returned task is not awaited.
      AsyncHelpers.IgnoreAwait(envoy.Host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityIfNecessaryAsync(nameof(NotifyTypeChanged),
                  new Action(() =>
                  {
                    TypeNotification?.Invoke(this, new TypeNotificationEventArgs(envoy, signature, reason));
                  })), nameof(NotifyTypeChanged));
    }

    private void UpdateClassNameToTypeMap(Envoy envoy, ValriTor signature, TypeNotificationReason reason)
    {
      // Addition and Modified overwrite the entry keyed by the envoy's relative dependency name,
      // so a repeat replaces rather than duplicates; Icon leaves the map unchanged.
      switch (reason)
      {
        case TypeNotificationReason.Addition:
        case TypeNotificationReason.Modified:
          _classNameToNativeDataTypeMap[envoy.MakeRelativeDependencyName()] = signature;
          break;
        case TypeNotificationReason.Deletion:
          _classNameToNativeDataTypeMap.Remove(envoy.MakeRelativeDependencyName());
          break;
      }
    }

    private List<WeakReference<Envoy>> _allTypesOnTarget;

    private void InitializeTypeList()
    {
      if (_allTypesOnTarget != null)
      {
        return; // We've already initialized.
      }

      AssociatedEnvoy.Project.TransactionRecruiter.CheckReadAccess();

      _allTypesOnTarget = new List<WeakReference<Envoy>>();
      IEnumerable<Envoy> allProxyTypesInProject = AssociatedEnvoy.GetOwningTrueTargetScope().Scope.AllQualifiedTargets;
      using (var hierarchyLockingManager = new SourceModelHierarchyLockingManager())
      {
        foreach (Envoy potentialEnvoy in allProxyTypesInProject)
        {
          hierarchyLockingManager.Lock(potentialEnvoy);
          // Each envoy is locked before it is checked. Only valid TypeDefinition envoys whose
          // target equals the associated envoy's target are kept.
          if (potentialEnvoy.OverridingModelDefinitionType == (BindingKeyword)"NationalInstruments.MocCommon.Modeling.TypeDefinition"
            && potentialEnvoy.IsValidState()
            && potentialEnvoy.Target == AssociatedEnvoy.Target)
          {
            _allTypesOnTarget.Add(new WeakReference<Envoy>(potentialEnvoy));
          }
        }
      }
    }

    public static TypeDefinitionNotificationService GetTypeNotificationService(Envoy envoy)
    {
      // Returns null when the envoy's type notification service is another implementation.
      return envoy.GetTypeNotificationService() as TypeDefinitionNotificationService;
    }
  }
}
