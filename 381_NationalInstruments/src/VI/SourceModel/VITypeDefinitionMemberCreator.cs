/*
 * Adds member VIs to a type definition, building each one from a template file or from a saved
 * copy of an inherited member. Each public method turns its inputs into member names plus template
 * streams or parent streams. AddMembersFromStreamsAsync then registers all the new envoys and
 * member functions, and any property link, in one scope transaction, commits it, and awaits each
 * load. After loading, the callers edit each VI: they rename and retype its data items, rebuild
 * their controls, and either retarget the property node (accessors) or clean the diagram and wire
 * a call-parent node (overrides). The returned locked source files belong to the caller; the files
 * opened so far are disposed when a caught exception is rethrown.
 */
namespace NationalInstruments.VI.SourceModel
{
  using NationalInstruments.CommonModel;
  using NationalInstruments.Composition;
  using NationalInstruments.Controls;
  using NationalInstruments.Core;
  using NationalInstruments.Core.IO;
  using NationalInstruments.DataTypes;
  using NationalInstruments.Dfir;
  using NationalInstruments.Editor;
  using NationalInstruments.Linking;
  using NationalInstruments.MocCommon.SourceModel;
  using NationalInstruments.PanelCommon.SourceModel;
  using NationalInstruments.SourceModel;
  using NationalInstruments.SourceModel.Envoys;
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.ComponentModel.Composition;
  using System.Globalization;
  using System.IO;
  using System.Linq;
  using System.Text;
  using System.Threading;
  using System.Threading.Tasks;
  using Res = NationalInstruments.MocCommon.Resources.LocalizedStrings;

  /// <summary>
  /// Exported through composition as the type definition member creator; the imported members below
  /// are filled in before OnImportsSatisfied runs.
  /// </summary>
  [Export(typeof(ITypeDefinitionMemberCreator))]
  public class VITypeDefinitionMemberCreator : ITypeDefinitionMemberCreator, IPartImportsSatisfiedNotification
  {
    /// <summary>
    /// Placeholder text searched for in template data item names; UpdateDeclaringTypeDataItemsAsync
    /// swaps it, ignoring case, for the class name.
    /// </summary>
    private const string MemberTemplateTerminalName = "DNL_LabVIEW Object";
    
    /// <summary>
    /// The VI file type's default name with FileExtension appended; it is used as the requested
    /// name for members made from the basic template.
    /// </summary>
    private string DefaultFileName { get; set; }
    
    /// <summary>
    /// Extension of the VI file type, appended to accessor names to form member file names; it is
    /// only set once OnImportsSatisfied has run.
    /// </summary>
    private string FileExtension { get; set; }

    [Import]
    private ICompositionHost Host { get; set; }

    /// <summary>
    /// Metadata supplies the template file names and Value supplies the template directory, so
    /// Value is only created when GetTemplatePath first runs.
    /// </summary>
    [Import]
    private Lazy<GTypeTemplateSource, IGTypeTemplateSourceMetadata> TemplateSourceExport { get; set; }

    /// <summary>
    /// Reads the VI file type info once and caches its extension and default file name for every
    /// later member name this class builds.
    /// </summary>
    public void OnImportsSatisfied()
    {
      IFileTypeInfo viFileTypeInfo = this.Host.GetSharedExportedValue<IFileTypeManager>().GetFileTypeInfo((BindingKeyword)"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument");

      this.FileExtension = viFileTypeInfo.FileExtension;
      this.DefaultFileName = viFileTypeInfo.DefaultFileName + this.FileExtension;
    }

    /// <inheritDoc />
    public async Task<IEnumerable<ILockedSourceFile>> AddOverrideAsync(GTypeDefinition typeDefinition, IEnumerable<QualifiedName> membersToOverride)
    {
      // We will be returning IDisposable objects that we open in this method. If any exceptions are thrown while creating them, 
      // we dispose those objects and rethrow the exception (leaving the VI open in the editor would be bad for multiple reasons)
      var overrideLockedSourceFiles = new List<ILockedSourceFile>();
      
      try
      {
        // Members skipped because a same-named file already exists; they are reported together in
        // one dialog at the end instead of stopping the loop.
        var nonOverridenVIs = new List<QualifiedName>();
        foreach (var memberToOverride in membersToOverride)
        {
          // Only the last segment of the member name is checked against the files in the type
          // definition's own directory.
          if (this.DoesFileWithSameNameAlreadyExistInTypeDefinitionDirectory(typeDefinition, memberToOverride))
          {
            // Don't add the member to the class if a file with the same name already exists in the class' directory
            nonOverridenVIs.Add(memberToOverride);
            continue;
          }

          // We want to respect scope rules, so we have to resolve with our parent scope of the type definition as our scope to resolve from.
          var envoysToOverride = await typeDefinition.ParentScope.ResolveAsync(memberToOverride);
          // Exactly one envoy is expected; if more come back, First still takes the first one
          // after the assert.
          Log.Assert(681594639u, envoysToOverride.Count() == 1, "More than one Envoy found to override from");
          Envoy associatedEnvoy = envoysToOverride.First();
          // The inherited member is loaded so its referenced file can be saved to a stream; the
          // lock is released when this using block ends, after the copy has been made.
          using (ILockedSourceFile envoyLockedSourceFile = await associatedEnvoy.LoadAsync())
          {
            var refintentEnvoy = CreateItemsInScopeRulesHelper.GetPreferredEnvoy(associatedEnvoy);

            ILockedSourceFile overrideLockedSourceFile;
            // The new member is created from the inherited member's saved content under the
            // inherited member's name; AddEnvoyForStream asks for that name with within-scope
            // uniqueness.
            using (var updatedStream = ReferencedFileServiceHelpers.GetReferencedFileService(refintentEnvoy).SaveReferencedFileToStream())
            {
              overrideLockedSourceFile = await AddMemberFromStreamAsync(typeDefinition, associatedEnvoy.Name, updatedStream, null);
            }

            // A null result means nothing was created, so nothing is rewired or returned for this
            // member.
            if (overrideLockedSourceFile != null)
            {
              // The last segment is passed on so UpdateDynamicDispatchDataItemsAsync can swap this
              // member's file name (without extension) for the class name in the terminal names.
              string memberAccessorName = memberToOverride.BeginningSegment.Last;
              await UpdateOverrideVIBlockDiagramAsync((VirtualInstrument)overrideLockedSourceFile.Envoy.ReferenceDefinition, memberAccessorName);
              overrideLockedSourceFiles.Add(overrideLockedSourceFile);
            }
          }
        }

        if (nonOverridenVIs.Any())
        {
          DisplayMessageBoxForNonOverriddenVIs(nonOverridenVIs);
        }

        // These files stay open and locked; disposing them is the caller's job.
        return overrideLockedSourceFiles;
      }
      catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
      {
        // Disposes every override opened in earlier iterations so that no half-built set stays
        // open when the exception is rethrown.
        foreach (var overrideLockedSourceFile in overrideLockedSourceFiles)
        {
          overrideLockedSourceFile.Dispose();
        }

        throw;
      }
    }

    /// <inheritDoc />
    public async Task<IEnumerable<ILockedSourceFile>> AddFromAccessorTemplateAsync(GTypeDefinition typeDefinition, IEnumerable<TypeDefinitionAccessorCreateOptions> readAndWriteAccessorOptions)
    {
      // Stays null unless the first option asks for a property; a null name makes
      // AddMembersFromStreamsAsync skip attaching the accessors to a property.
      string propertyName = null;

      // We will always have only one property when we are exposing as property (required for this constructor)
      if (readAndWriteAccessorOptions.First().ExposeAsProperty)
      {
        // Get the property name from the first of the options passed in
        var fieldName = readAndWriteAccessorOptions.First().FieldToAccess;
        // The property name starts from the field name, and GetUniqueMemberName picks one that
        // does not clash with the type definition's existing member names.
        propertyName = typeDefinition.GetUniqueMemberName(fieldName);
      }

      var templatePaths = new List<string>();
      var memberNames = new List<QualifiedName>();

      // Each option picks one template (read or write, with or without error terminals), and its
      // member file name is the accessor name plus FileExtension.
      foreach (var accessorOption in readAndWriteAccessorOptions)
      {
        var templateName = this.GetTemplateNameForMemberAccess(accessorOption);
        var templatePath = this.GetTemplatePath(templateName);
        var memberName = new QualifiedName(accessorOption.AccessorName + this.FileExtension);

        templatePaths.Add(templatePath);
        memberNames.Add(memberName);
      }

      // All accessors are added in a single transaction and, when propertyName is set, all of them
      // are attached to the same property.
      var lockedSourceFiles = await AddMembersFromTemplatePathsAsync(typeDefinition, memberNames, templatePaths, propertyName);
      // Pairs results with options by position; this works because AddMembersFromStreamsAsync
      // returns the files in the order the names were given.
      var templatesAndLockedSourceFiles = lockedSourceFiles.Zip(readAndWriteAccessorOptions);

      foreach (var templateAndLockedSourceFile in templatesAndLockedSourceFiles)
      {
        var accessorOption = templateAndLockedSourceFile.Value;
        VirtualInstrument accessorVirtualInstrument = (VirtualInstrument)templateAndLockedSourceFile.Key.Envoy.ReferenceDefinition;
        // Each accessor gets its declaring-type terminals, its Value terminal and its property
        // node set for this option's field and operation.
        await UpdateAccessorVIBlockDiagram(typeDefinition, accessorVirtualInstrument, accessorOption.FieldToAccess, accessorOption.Operation, accessorOption.MakeDynamicDispatch);
      }

      return lockedSourceFiles;
    }

    /// <inheritDoc />
    public async Task<ILockedSourceFile> AddAccessorFromBasicTemplateAsync(GTypeDefinition typeDefinition, TypeDefinitionMemberProperty memberProperty, bool isDynamic)
    {
      // A null property throws an argument-null exception before any template is opened.
      Verifier.Verify(() => memberProperty != null, ExceptionGenerator.ArgumentNull, "A valid class property must be passed in.");
      var templatePath = this.GetTemplatePath(this.TemplateSourceExport.Metadata.BasicTemplateName);
      var memberName = new QualifiedName(this.DefaultFileName);
      // The new member is attached to the named property, which
      // FindOrCreateNewTypeDefinitionProperty reuses if it exists and adds if it does not.
      ILockedSourceFile lsf = await AddMemberFromTemplatePathAsync(typeDefinition, memberName, templatePath, memberProperty.MemberPropertyName);
      // Renames and retypes the template's placeholder terminals to the class and marks them
      // dynamic dispatch when isDynamic is true.
      await UpdateDeclaringTypeDataItemsAsync((VirtualInstrument)lsf.Envoy.ReferenceDefinition, isDynamic);
      return lsf;
    }

    /// <inheritDoc />
    public async Task<ILockedSourceFile> AddFromBasicTemplateAsync(GTypeDefinition typeDefinition, bool isDynamic)
    {
      string templatePath = this.GetTemplatePath(this.TemplateSourceExport.Metadata.BasicTemplateName);
      var memberName = new QualifiedName(this.DefaultFileName);
      // Passing null as the property name adds a plain member function with no property link.
      ILockedSourceFile lsf = await AddMemberFromTemplatePathAsync(typeDefinition, memberName, templatePath, null);
      await UpdateDeclaringTypeDataItemsAsync((VirtualInstrument)lsf.Envoy.ReferenceDefinition, isDynamic);
      return lsf;
    }

    /// <summary>
    /// Each skipped member's last name segment goes on its own line, with a newline before each
    /// one, and the joined text fills the localized warning shown with only an OK button.
    /// </summary>
    private static void DisplayMessageBoxForNonOverriddenVIs(IEnumerable<QualifiedName> nonOverridenVIs)
    {
      StringBuilder vIsNotOverridenMessageBox = new StringBuilder();
      foreach (var nonOverridenVI in nonOverridenVIs)
      {
        vIsNotOverridenMessageBox.Append(Environment.NewLine);
        vIsNotOverridenMessageBox.Append(nonOverridenVI.Last);
      }

      var overriddenVIBoxMessage = string.Format(CultureInfo.CurrentCulture, Res.TypeDefinitionVIsNotOverridden, vIsNotOverridenMessageBox.ToString());

      NIMessageBox dialog = new NIMessageBox
      {
        MessageBoxText = overriddenVIBoxMessage,
        Caption = Res.TypeDefinitionAddOverrideDialog_Title,
        Button = NIMessageBoxButton.OK,
        Icon = NIMessageBoxImage.Warning,
        HideCloseButton = true
      };
      dialog.Show();
    }

    private bool DoesFileWithSameNameAlreadyExistInTypeDefinitionDirectory(GTypeDefinition typeDefinition, QualifiedName memberName)
    {
      // The type definition's file path is resolved to its directory through the project's storage
      // manager, so the check uses that directory and not the VI's.
      var storageManager = typeDefinition.ReferencingEnvoy.Project.StorageManager;
      string currentFileDirectory = storageManager.GetDirectory(typeDefinition.ReferencingEnvoy.GetFilePath());
      return storageManager.FileExists(memberName.Last, currentFileDirectory);
    }

    /// <summary>
    /// Single-member wrapper; Single throws unless exactly one file comes back.
    /// </summary>
    private static async Task<ILockedSourceFile> AddMemberFromTemplatePathAsync(GTypeDefinition typeDefinition, QualifiedName memberName, string templatePath, string propertyToAddMemberTo)
    {
      var lockedSourceFiles = await AddMembersFromTemplatePathsAsync(typeDefinition, memberName.ToEnumerable(), templatePath.ToEnumerable(), propertyToAddMemberTo);
      return lockedSourceFiles.Single();
    }

    /// <summary>
    /// Opens every template stream before creating any member, then hands them on as one batch.
    /// </summary>
    private static async Task<IEnumerable<ILockedSourceFile>> AddMembersFromTemplatePathsAsync(
      GTypeDefinition typeDefinition,
      IEnumerable<QualifiedName> memberNames,
      IEnumerable<string> templatePaths,
      string propertyToAddMemberTo)
    {
      var streams = new List<Stream>();
      try
      {
        var project = Envoys.Project.GetProject(typeDefinition);
        foreach (string templatePath in templatePaths)
        {
          // Read at high worker priority with no cancellation, so a slow read cannot be cut short
          // here.
          var stream = await project.StorageManager.OpenReadStreamAsync(templatePath, AsyncTaskPriority.WorkerHigh, CancellationToken.None);
          streams.Add(stream);
        }

        // This is awaited inside the try, so the streams stay open until every member has loaded
        // from them.
        return await AddMembersFromStreamsAsync(typeDefinition, memberNames, streams, propertyToAddMemberTo);
      }
      finally
      {
        // Every stream opened before a failure is disposed as well, on success or on an exception.
        foreach (var stream in streams)
        {
          stream?.Dispose();
        }
      }
    }

    /// <summary>
    /// Single-stream wrapper used for overrides; Single throws unless exactly one file comes back.
    /// </summary>
    private static async Task<ILockedSourceFile> AddMemberFromStreamAsync(GTypeDefinition typeDefinition, QualifiedName memberName, Stream stream, string propertyToAddMemberTo)
    {
      var lockedSourceFiles = await AddMembersFromStreamsAsync(typeDefinition, memberName.ToEnumerable(), stream.ToEnumerable(), propertyToAddMemberTo);
      return lockedSourceFiles.Single();
    }

    /// <summary>
    /// Works in two phases: envoys, member functions and property links are created and committed
    /// in one transaction, and only after the commit is each load awaited and the VI's declaring
    /// type set.
    /// </summary>
    private static async Task<IEnumerable<ILockedSourceFile>> AddMembersFromStreamsAsync(
      GTypeDefinition typeDefinition,
      IEnumerable<QualifiedName> memberNames,
      IEnumerable<Stream> streams,
      string propertyToAddMemberTo)
    {
      var lockedSourceFiles = new List<ILockedSourceFile>();
      try
      {
        var envoyAndLoadResults = new List<EnvoyAndLoadResult>();
        using (var transaction = ((TypeDefinition)typeDefinition).Scope.TransactionManager.BeginTransaction("Add class members"))
        {
          // Names and streams are paired by position, so the two sequences must be in the same
          // order.
          foreach (var memberAndStream in memberNames.Zip(streams))
          {
            var envoyAndLoadResult = AddEnvoyForStream(typeDefinition, memberAndStream.Key, memberAndStream.Value);
            typeDefinition.AddMemberFunction(envoyAndLoadResult.Envoy);

            // A null or empty property name leaves the member as a plain member function.
            if (!string.IsNullOrEmpty(propertyToAddMemberTo))
            {
              FindOrCreatePropertyAndAddEnvoy(typeDefinition, envoyAndLoadResult.Envoy, propertyToAddMemberTo);
            }

            envoyAndLoadResults.Add(envoyAndLoadResult);
          }

          // Tags the transaction so the project view clears its selection and selects the new
          // items once the commit applies.
          TagCollectionHelpers.AddTag(transaction, new UnselectAllProjectItemsTag());
          TagCollectionHelpers.AddTag(transaction, new BasicTag(TransactionTagNames.SelectProjectItemTag));
          transaction.Commit();
        }

        foreach (var envoyAndLoadResult in envoyAndLoadResults)
        {
          // The file is added to the list before the assert and the edits, so the catch block
          // disposes it too if a later step fails.
          var fileNodeLSF = await envoyAndLoadResult.LoadTask;
          lockedSourceFiles.Add(fileNodeLSF);
          var vi = fileNodeLSF.Envoy.ReferenceDefinition as VirtualInstrument;
          Log.Assert(792426787u, vi != null, "Must have loaded VirtualInstrument");

          // Each loaded VI gets the type definition's relative dependency name as its declaring
          // type, and the later data item updates read that declaring type.
          UpdateDeclaringTypeOnVI(typeDefinition, vi);
        }

        return lockedSourceFiles;
      }
      catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
      {
        // Disposes every file loaded before the failure and then rethrows the original exception.
        foreach (var lockedSourceFile in lockedSourceFiles)
        {
          lockedSourceFile.Dispose();
        }

        throw;
      }
    }

    private static EnvoyAndLoadResult AddEnvoyForStream(GTypeDefinition typeDefinition, QualifiedName name, Stream stream)
    {
      var typeDefinitionVisualInstrumentFileType = typeDefinition.Host.GetSharedExportedValue<IFileTypeManager>().GetFileType((BindingKeyword)"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument");

      EnvoyCreateInfo envoyCreateInfo = EnvoyCreateInfo.CreateForStream((BindingKeyword)"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument", name, stream);
      // Within-scope uniqueness lets the requested name be adjusted so it does not clash inside
      // the type definition's scope, for example when DefaultFileName is used for several members.
      envoyCreateInfo.Uniqueness = NameUniqueness.WithinScope;

      return typeDefinitionVisualInstrumentFileType.AddEnvoyForStream(
        ((TypeDefinition)typeDefinition).Scope,
        envoyCreateInfo);
    }

    /// <summary>
    /// Finds the just-added member function by comparing the last segments of the target and the
    /// envoy names, then adds it as an accessor of the property.
    /// </summary>
    private static void FindOrCreatePropertyAndAddEnvoy(GTypeDefinition typeDefinition, Envoy accessorEnvoy, string propertyToAddMemberTo)
    {
      var memberFunctionToAddAccessor = typeDefinition.MemberFunctions.FirstOrDefault(item => item.Target.Last.Equals(accessorEnvoy.Name.Last));
      var memberPropertyToEdit = FindOrCreateNewTypeDefinitionProperty(typeDefinition, propertyToAddMemberTo);
      memberPropertyToEdit.AddAccessor(memberFunctionToAddAccessor);
    }

    /// <summary>
    /// SingleOrDefault throws if two properties share this name; otherwise an existing property is
    /// reused and a missing one is added under the caller's open transaction.
    /// </summary>
    private static TypeDefinitionMemberProperty FindOrCreateNewTypeDefinitionProperty(GTypeDefinition typeDefinition, string propertyName)
    {
      var memberPropertyAlreadyExists = typeDefinition.MemberProperties.SingleOrDefault(item => item.MemberPropertyName == propertyName);
      if (memberPropertyAlreadyExists != null)
      {
        return memberPropertyAlreadyExists;
      }

      return typeDefinition.AddMemberProperty(new QualifiedName(propertyName));
    }

    /// <summary>
    /// Runs in its own VI transaction, separate from the scope transaction that created the member.
    /// </summary>
    private static void UpdateDeclaringTypeOnVI(GTypeDefinition typeDefinition, VirtualInstrument vi)
    {
      using (var tran = vi.TransactionManager.BeginTransaction("Update the member VI's declaring type name"))
      {
        var typeName = typeDefinition.ReferencingEnvoy.MakeRelativeDependencyName();
        vi.UpdateDeclaringTypeName(typeName);
        tran.CommitAndDiscardUnsafely();
      }
    }

    /// <summary>
    /// True only when the accessor's bound control is a container holding, at any depth, a control
    /// whose data item is on the connector pane.
    /// </summary>
    private static bool OwnsControlOnConnectorPane(DataAccessor dataAccessor)
    {
      return dataAccessor.ItemBindingControlElement is IViewElementParent &&
        OwnsControlOnConnectorPane((IViewElementParent)dataAccessor.ItemBindingControlElement);
    }

    /// <summary>
    /// Depth-first search that returns at the first child whose own data item is on the connector
    /// pane or whose nested container holds one; an empty container gives false.
    /// </summary>
    private static bool OwnsControlOnConnectorPane(IViewElementParent container)
    {
      foreach (var child in container.Children)
      {
        var bindingDataItem = child.ToBindable().GetDefaultPropertyDataItem();
        if (bindingDataItem != null && bindingDataItem.IsOnConnectorPane
          || child is IViewElementParent && OwnsControlOnConnectorPane((IViewElementParent)child))
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// The order matters: the cleanup leaves only connector-pane accessors on the diagram, the
    /// dynamic dispatch items are then retyped, and the call-parent wiring takes the first accessor
    /// of each terminal's data item.
    /// </summary>
    private static async Task UpdateOverrideVIBlockDiagramAsync(VirtualInstrument vi, string overriddenMemberName)
    {
      CleanUpVI(vi);
      await UpdateDynamicDispatchDataItemsAsync(vi, overriddenMemberName);
      DropAndWireCallParentMethodNode(vi);
    }

    private static void CleanUpVI(VirtualInstrument vi)
    {
      // Both cleanups share one transaction, so the accessor moves and the deletions commit
      // together.
      using (var transaction = vi.TransactionManager.BeginTransaction("Remove unnecessary children from VI's BlockDiagram."))
      {
        CleanUpDataAccessors(vi);
        CleanUpBlockDiagram(vi);
        transaction.CommitAndDiscardUnsafely();
      }
    }

    private static void CleanUpDataAccessors(VirtualInstrument vi)
    {
      // Do a ToList since we will be potentially moving out of the collection we are iterating over
      foreach (var dataAccessor in vi.DataItems.SelectMany(di => di.DataAccessors).ToList())
      {
        ReparentOrDeleteDataAccessor(vi, dataAccessor);
      }
    }

    /// <summary>
    /// Keeps data accessors, labels and comments and deletes every other direct child of the
    /// diagram.
    /// </summary>
    private static void CleanUpBlockDiagram(VirtualInstrument vi)
    {
      // Do a ToList since we will be potentially moving out of the collection we are iterating over
      var childrenToDelete = vi.BlockDiagram.Children
        .Where(c => !(c is DataAccessor || c is DiagramLabel || c is Comment))
        .ToList();

      foreach (var child in childrenToDelete)
      {
        child.Delete();
      }
    }

    /// <summary>
    /// The accessor is unwired first so that moving or deleting it leaves no half-connected wire. A
    /// connector-pane item goes back on the diagram, a container owning a connector-pane control
    /// moves to the unplaced items, and anything else is deleted.
    /// </summary>
    private static void ReparentOrDeleteDataAccessor(VirtualInstrument vi, DataAccessor dataAccessor)
    {
      DisconnectDataAccessor(dataAccessor);

      if (dataAccessor.DataItem.IsOnConnectorPane)
      {
        dataAccessor.ReparentUnder(vi.BlockDiagram);
      }
      else if (OwnsControlOnConnectorPane(dataAccessor))
      {
        // This check avoids reparenting an accessor that is already among the unplaced items.
        if (dataAccessor.Owner != vi.DiagramUnplacedItems)
        {
          dataAccessor.ReparentUnder(vi.DiagramUnplacedItems);
        }
      }
      else
      {
        dataAccessor.Delete();
      }
    }

    /// <summary>
    /// Both ends are cleared so neither terminal still points at the other; an unconnected terminal
    /// is left as it is.
    /// </summary>
    private static void DisconnectDataAccessor(DataAccessor dataAccessor)
    {
      var otherTerm = dataAccessor.Terminal.ConnectedTerminal;
      if (otherTerm != null)
      {
        otherTerm.ConnectedTerminal = null;
        dataAccessor.Terminal.ConnectedTerminal = null;
      }
    }

    /// <summary>
    /// Joins the template directory from the imported template source with the template file name
    /// using LongPath.
    /// </summary>
    private string GetTemplatePath(string templateName)
    {
      var typeDefinitionTemplateDirectory = this.TemplateSourceExport.Value.TemplateDirectory;
      return LongPath.Combine(typeDefinitionTemplateDirectory, templateName);
    }

    /// <summary>
    /// Any operation other than Read, Write included, picks a write template; AddErrorTerminals
    /// then chooses between the variant with error terminals and the one without.
    /// </summary>
    private string GetTemplateNameForMemberAccess(TypeDefinitionAccessorCreateOptions options)
    {
      if (options.Operation != TypeDefinitionAccessorCreateOptions.DataOperation.Read)
      {
        return GetWriteTemplateName(options.AddErrorTerminals);
      }
      else
      {
        return GetReadTemplateName(options.AddErrorTerminals);
      }
    }

    private string GetReadTemplateName(bool includeErrorTerminals)
    {
      return includeErrorTerminals
        ? this.TemplateSourceExport.Metadata.ReadTemplateName
        : this.TemplateSourceExport.Metadata.ReadWithoutErrorsTemplateName;
    }

    private string GetWriteTemplateName(bool includeErrorTerminals)
    {
      return includeErrorTerminals
        ? this.TemplateSourceExport.Metadata.WriteTemplateName
        : this.TemplateSourceExport.Metadata.WriteWithoutErrorsTemplateName;
    }

    private static TypeDefinitionMemberProperty CreateNewTypeDefinitionProperty(GTypeDefinition typeDefinition, string propertyName)
    {
      TypeDefinitionMemberProperty newTypeDefinitionProperty;
      using (var scopedTransaction =
        ((TypeDefinition)typeDefinition).Scope.TransactionManager
        .BeginTransaction("Add class members"))
      {
        newTypeDefinitionProperty = typeDefinition.AddMemberProperty(new QualifiedName(propertyName));
        scopedTransaction.Commit();
      }

      return newTypeDefinitionProperty;
    }

    /// <summary>
    /// Terminals are updated before the property node, and the Value terminal is retyped to the
    /// field's data type, not the class type.
    /// </summary>
    private static async Task UpdateAccessorVIBlockDiagram(GTypeDefinition typeDefinition, VirtualInstrument vi, string fieldName, TypeDefinitionAccessorCreateOptions.DataOperation operation, bool isDynamic)
    {
      await UpdateDeclaringTypeDataItemsAsync(vi, isDynamic);
      await UpdateValueDataItemsAsync(vi, typeDefinition, fieldName);
      UpdatePropertyNode(vi, ((TypeDefinition)typeDefinition).UnderlyingType, fieldName, operation);
    }

    /// <summary>
    /// The diagram and its view descendants must hold exactly one property node, or Single throws.
    /// The node is retyped to the class's underlying type, and its first terminal is pointed at the
    /// field with write access for Write and read access for any other operation.
    /// </summary>
    private static void UpdatePropertyNode(VirtualInstrument vi, ValriTor instanceType, string fieldName, TypeDefinitionAccessorCreateOptions.DataOperation operation)
    {
      using (var tran = vi.TransactionManager.BeginTransaction("Update PropertyNode on accessor VI's block diagram"))
      {
        var propertyNode = vi.BlockDiagram.GetSelfAndViewDescendants().OfType<PropertyNode>().Single();
        propertyNode.InstanceDataType = instanceType;

        var readWritePrefix = operation == TypeDefinitionAccessorCreateOptions.DataOperation.Write ? NIFieldAccessPolicies.Write : NIFieldAccessPolicies.Read;
        UpdatePropertyItemTerminal(propertyNode, fieldName, readWritePrefix);
        ((Node)propertyNode).ListViewAutoSize = true;

        tran.CommitAndDiscardUnsafely();
      }
    }

    /// <summary>
    /// Keeps the declaring type of the template's single path element but swaps its name for the
    /// field, marks it as a cluster element, and assigns the edited item back to the terminal.
    /// </summary>
    private static void UpdatePropertyItemTerminal(PropertyNode propertyNode, string fieldName, NIFieldAccessPolicies readWritePrefix)
    {
      var propertyItemTerminal = ((BasePropertyNode)propertyNode).PropertyItemTerminalsInSemanticOrder.First();
      PropertyItem item = propertyItemTerminal.Property;
      PropertyPathElement pathElement = item.Path.Single();
      var newPathElement = new PropertyPathElement(pathElement.DeclaringType, fieldName, ValriTorKind.Cluster);
      item.Path = new PropertyPath(new OneItemEnumerable<PropertyPathElement>(newPathElement));
      propertyItemTerminal.Property = item;
      propertyItemTerminal.Action = readWritePrefix;
    }

    private static async Task UpdateDeclaringTypeDataItemsAsync(VirtualInstrument vi, bool isDynamic)
    {
      // The class name is the declaring type's user-defined name without its extension, e.g.
      // "Motor" plus an extension becomes "Motor".
      var typeName = LongPath.GetFileNameWithoutExtension(vi.DeclaringType.GetUserDefinedName());
      // Contains is case-sensitive, so only names holding the placeholder in its exact case are
      // picked, even though the replacement below ignores case.
      var declarTypeDataItems = vi.DataItems.Where(di => di.Name.Contains(MemberTemplateTerminalName)).ToList();
      foreach (var declarTypeDataItem in declarTypeDataItems)
      {
        var newName = StringUtilities.Replace(declarTypeDataItem.Name, MemberTemplateTerminalName, typeName, StringComparison.CurrentCultureIgnoreCase);
        await UpdateDataItemAsync(declarTypeDataItem, vi.DeclaringType, newName, isDynamic);
      }
    }

    private static async Task UpdateValueDataItemsAsync(VirtualInstrument vi, GTypeDefinition typeDefinition, string fieldName)
    {
      // The template must have exactly one data item named exactly "Value"; it is renamed to the
      // field name and given the field's data type.
      var valueDataItem = vi.DataItems.Single(di => di.Name == "Value");
      var field = ((TypeDefinition)typeDefinition).UnderlyingType.GetField(fieldName);

      var fieldType = field.GetDataType();
      // Passing false leaves the Value terminal's call usage as the template set it.
      await UpdateDataItemAsync(valueDataItem, fieldType, fieldName, false);
    }

    private static async Task UpdateDynamicDispatchDataItemsAsync(VirtualInstrument vi, string overridenMemberName)
    {
      var memberName = LongPath.GetFileNameWithoutExtension(overridenMemberName);
      var className = LongPath.GetFileNameWithoutExtension(vi.DeclaringType.GetUserDefinedName());

      // Only items already marked dynamic dispatch are renamed, e.g. member "Start" and class
      // "Motor" turn an item named "Start in" into "Motor in".
      var dynDispDataItems = vi.DataItems.Where(di => di.CallUsage == ParameterCallUsage.DynamicDispatch).ToList();
      foreach (var dynDispDataItem in dynDispDataItems)
      {
        var newName = StringUtilities.Replace(dynDispDataItem.Name, memberName, className, StringComparison.CurrentCultureIgnoreCase);
        await UpdateDataItemAsync(dynDispDataItem, vi.DeclaringType, newName, isDynamic: true);
      }
    }

    /// <summary>
    /// Type, name and call usage change in one transaction; a false isDynamic leaves the existing
    /// call usage, and the control is rebuilt afterwards for the new type.
    /// </summary>
    private static async Task UpdateDataItemAsync(DataItem dataItem, ValriTor dataType, string name, bool isDynamic)
    {
      using (var tran = dataItem.TransactionManager.BeginTransaction("Update DynamicDispatch with new name and, type and callusage."))
      {
        dataItem.DataType = dataType;
        dataItem.Name = name;
        if (isDynamic)
        {
          dataItem.CallUsage = ParameterCallUsage.DynamicDispatch;
        }

        tran.CommitAndDiscardUnsafely();
      }

      await ReplaceMergeScriptAsync(dataItem);
    }

    private static async Task ReplaceMergeScriptAsync(DataItem dataItem)
    {
      // The merge script is awaited before the transaction opens, so the transaction does not stay
      // open across the await.
      var result = await GetDataItemMergeScriptAsync(dataItem);
      
      using (var tran = dataItem.TransactionManager.BeginTransaction("Replace mergescript with new information."))
      {
        dataItem.SingleBinding.Bindable.Control.Replace(MergeScript.FromResult(result, dataItem.Host));
        tran.CommitAndDiscardUnsafely();
      }
    }

    private static async Task<MergeScriptBuildResult> GetDataItemMergeScriptAsync(DataItem dataItem)
    {
      // Output items get an output control and any other direction gets an input control.
      var directionality = dataItem.CallDirection == ParameterCallDirection.Output
        ? Directionality.Output
        : Directionality.Input;

      var qualifiedScope = dataItem?.ParentScope;
      var context = new CreateControlContext(dataItem.Host, dataItem.GetPanelPaletteIdentifier(), qualifiedScope, dataItem.DataType, directionality);
      var mergeScriptResult = await ControlBuilder.GetControlBuilder(dataItem.Host).CreateControlAsync(context);
      // Takes the first build result, or the default value when the builder returns none.
      return mergeScriptResult.FirstOrDefault();
    }

    /// <summary>
    /// Adds a call-parent node and wires each data item that has a connector pane terminal to the
    /// node terminal whose identifier matches that terminal's side index. Items with no connector
    /// pane terminal are skipped, and the layout runs in the same transaction.
    /// </summary>
    private static void DropAndWireCallParentMethodNode(VirtualInstrument vi)
    {
      using (var tran = vi.TransactionManager.BeginTransaction("Drop and wire CallParentMethod node"))
      {
        var callParentNode = CallParentMethod.Create(NationalInstruments.SourceModel.ElementCreateInfo.ForNew);
        ((Diagram)vi.BlockDiagram).AddNode(callParentNode);

        foreach (var dataItem in vi.DataItems)
        {
          ConnectorPaneTerminal connectorPaneTerminal = dataItem.ConnectorPane.FindTerminalForParameter(dataItem);
          if (connectorPaneTerminal != null)
          {
            var sideIndex = connectorPaneTerminal.GetSideIndex();
            // The wiring uses the item's first accessor, which CleanUpDataAccessors moved onto the
            // block diagram for connector-pane items.
            var dataAccessorTerminal = dataItem.DataAccessors.First().Terminal;
            var cpParentTerminal = (WireableTerminal)((Connectable)callParentNode).Terminals.First(t => t.TerminalIdentifier == sideIndex.SideIndexIdentifier);
            vi.BlockDiagram.WireBetween(dataAccessorTerminal, cpParentTerminal);
          }
        }

        LayoutBlockDiagram(vi);
        tran.CommitAndDiscardUnsafely();
      }
    }
    /// <summary>
    /// Builds the default auto-layout context for the block diagram with an empty content sequence
    /// and runs the layout without its own transaction, so it is part of the caller's transaction.
    /// </summary>
    private static void LayoutBlockDiagram(VirtualInstrument vi)
    {
      AutoLayoutManager layoutManager = vi.Host.GetSharedExportedValue<AutoLayoutManager>();
      var autoLayoutContext = layoutManager.CreateDefaultAutoLayoutContext(vi.BlockDiagram, Enumerable.Empty<Content>());
      layoutManager.DoLayoutNonTransacted(vi.BlockDiagram, autoLayoutContext);
    }
  }
}
