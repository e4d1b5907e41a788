using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.LabVIEW.VI.Design;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Target;
using NationalInstruments.ExternalFileSupport;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.Base.View;
using NationalInstruments.X3.Localization;
using NationalInstruments.X3.Model.Block;
using NationalInstruments.X3.BrickServerShared;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.Model
{
	public class X3Deployment
	{
		public static readonly string RunSelectedVIName = "___RunSelected.ev3p";
		static readonly QualifiedName _runSelectedVIQualifiedName = new QualifiedName(RunSelectedVIName);

		readonly Dictionary<string, byte[]> _brickPathsToBuffers = new Dictionary<string, byte[]>();

		IDocumentManager _documentManager;
		IUserInterface _userInterface;
		IProvideProjectDeploymentInfo _projectDeploymentInfo;
		ArbitraryFileHelper _arbitraryFileHelper;
		ConfigTokens _configTokens;
		UserVisibleHelper _userVisibleHelper;
		List<string> _filesThatFailedToDeploy;
		DeviceModel _deviceModel;
		DeploymentType _deploymentType;
		string _appNameOverride;
		KeyValuePair<SourceFileDocument, VIDocument> _documentPairToRun;
		IEnumerable<KeyValuePair<SourceFileDocument, VIDocument>> _documentsAndSelvesOrCompanions;
		string _deployedPathPrefix;
		ErrorStringGenerator _errorStringGenerator;
		IEnumerable<string> _myBlocks;

		public X3Deployment(ICompositionHost host, DeploymentType deploymentType, string appNameOverride)
		{
			_myBlocks = host.GetExportedValue<BlockCollectionModel>().Blocks.Where(b => b.BlockFamily == BlockFamily.My).Select(b => b.LongDisplayName);
			_documentManager = host.GetExportedValue<IDocumentManager>();
			_userInterface = host.GetExportedValue<IUserInterface>();
			_projectDeploymentInfo = host.GetExportedValue<IProvideProjectDeploymentInfo>();
			_arbitraryFileHelper = host.GetExportedValue<ArbitraryFileHelper>();
			_deviceModel = host.GetExportedValue<DeviceModel>();
			_configTokens = host.GetExportedValue<ConfigTokens>();
			_userVisibleHelper = host.GetExportedValue<UserVisibleHelper>();
			_deploymentType = deploymentType;
			_appNameOverride = appNameOverride;
			_documentPairToRun = new KeyValuePair<SourceFileDocument, VIDocument>(null, null);
			_documentsAndSelvesOrCompanions = null;
			_filesThatFailedToDeploy = null;
			// The folder name is also used to build the application's executable name, so the
			// override must be applied in both places.
			var deploymentFolder = (_appNameOverride ?? _projectDeploymentInfo.DeploymentFolderName) + "/";
			_deployedPathPrefix = _deploymentType == DeploymentType.Application ? "Applications/" + deploymentFolder:
                                                  "Projects/" + deploymentFolder;
			_errorStringGenerator = CreateAndInitializeErrorStringGenerator();
		}

		/// <summary>
		/// Determines whether a SourceFileReference should be deployed to the EV3
		/// </summary>
		public bool ShouldDeploy(SourceFileReference sourceFileReference)
		{
			// The hidden run-selected program is a hidden dependency but is still allowed through.
			// Teacher-only files are rejected unless this is the teacher version.
			return (sourceFileReference.Parent is TargetEnvoy) &&
				   (!_configTokens.TeacherVersion && X3DocumentSettings.IsEnvoyTeacherOnlyFile(sourceFileReference)) == false &&
			       (!X3DocumentSettings.IsEnvoyHiddenDependency(sourceFileReference) || sourceFileReference.Name == _runSelectedVIQualifiedName) &&
				   !_userVisibleHelper.IsDataloggingAndDataloggingNotAllowed(sourceFileReference);
		}

		public void StartDownload()
		{
		    _deviceModel.IsDeploying = true;
			// Only programs and datalog experiments that pass ShouldDeploy are loaded. The hidden
			// run-selected program still passes ShouldDeploy; the switch below decides whether it
			// is kept.
			var thingsToEnsureLoad = _documentManager.ActiveProject.GetDescendantsBreadthFirst().OfType<SourceFileReference>().Where(t =>// only sfr for standalone vis and Envoys that we actually want to deploy
					(t.DocumentTypeIdentifier == "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument" || t.DocumentTypeIdentifier == "NationalInstruments.X3.DataLogExperiment.DataServices.DataLogExperiment") &&
                     ShouldDeploy(t));
            switch (_deploymentType)
            {
                case DeploymentType.Application:
                    if (_userInterface.ActiveDocument == null)  //if your active doc is null, something bad likely happened
                    {
                        throw new InvalidOperationException("Trying to deploy app without active document");
                    }
                    // An application deploys only the active document's program, so anything else
                    // in the project is left unloaded.
                    thingsToEnsureLoad = thingsToEnsureLoad.Where(t => t == _userInterface.ActiveDocument.Envoy);
                    break;
                case DeploymentType.RunSelected:
                    // Run-selected deploys only the generated run-selected program.
                    thingsToEnsureLoad = thingsToEnsureLoad.Where(t => t.Name == _runSelectedVIQualifiedName);
                    break;
                default:
                    // A normal download leaves out the generated run-selected program.
                    thingsToEnsureLoad = thingsToEnsureLoad.Where(t => t.Name != _runSelectedVIQualifiedName);
                    break;
            }
			foreach (var t in thingsToEnsureLoad)
			{//loads bound SourceFile in asynchronous fashion; null means no Dispatcher, no Action afterComplete
				if (!t.ReferencedFileLoaded)
					t.BeginGetSourceFile(null, null);
			}

			// Deployment has to wait until every asynchronous load started above has completed,
			// since compiling needs the bound source files.
			EditorHelpers.PerformActionWhenNoLoadsPending(_documentManager.ActiveProject, () =>
			{
				DeployOnceAllFilesLoaded(thingsToEnsureLoad);
			});
		}

		void DeployOnceAllFilesLoaded(IEnumerable<SourceFileReference> sourceToDeploy)
		{
			// Files that failed to load are reported but not removed. Deployment goes on with
			// whatever did load, and the Definition checks below filter out the rest.
			var loadFailed = sourceToDeploy.Where(t => !t.ReferencedFileLoaded);
			if (loadFailed.Any())
			{
				MessageDialog.ShowError(
					MessagesWarningsErrors.DeploymentUnableToLoadDocumentError + Environment.NewLine +
					string.Join(Environment.NewLine, loadFailed.Select(t => t.Name)));
			}

			// This query is lazy and is evaluated again each time it is enumerated, which means
			// BindDocument is called again each time. It is only enumerated once the loads have
			// settled.
			var vis = sourceToDeploy.Where(t => t.Definition is VirtualInstrument).Select(t => (VIDocument) _documentManager.BindDocument(t));

			var sourceToDeployCompanionsInstead = sourceToDeploy.Where(t => t.Definition is IProvideScriptingCompanion).Select(t => (SourceFileDocument) _documentManager.BindDocument(t));
			var scriptingCompanions = new List<VIDocument>();
			// The enumerator is shared across the chained callbacks, so each call of cause
			// advances exactly one provider. The query behind it is lazy, so BindDocument runs as
			// the enumerator moves.
			var enumerator = sourceToDeployCompanionsInstead.GetEnumerator();
			Action cause = null;
			// The companions are processed one at a time. Each step waits for pending loads before
			// it moves to the next provider, because scripting and binding a companion can start
			// new loads. The final step builds the document pairs and only then continues
			// deployment.
			cause = () => {//invoked after asynchronous operation of getting SourceFile
				X3Log.DebugLog.Assert(!_documentManager.ActiveProject.LoadsPending, "Warning: Loads should never be pending here");
				if (enumerator.MoveNext())
				{
					var current = enumerator.Current;
					IProvideScriptingCompanion companionProvider = (IProvideScriptingCompanion)current.SourceFileReference.Definition;

					companionProvider.EnsureScriptingCompanionExists();
					companionProvider.ScriptCompanionVI();
					var companion = (VIDocument)_documentManager.BindDocument(companionProvider.ScriptingCompanion.File.Envoy);
					companion.CompilerService.Compile(); //queues task for thread

					scriptingCompanions.Add(companion);
					EditorHelpers.PerformActionWhenNoLoadsPending(_documentManager.ActiveProject, cause);
				}
				else
				{
					// Each plain program is paired with itself as both the source document and the
					// compiled program. Scripting providers are paired with their companion
					// program instead. The Zip on companions relies on scriptingCompanions having
					// been filled in the same order as the enumeration of
					// sourceToDeployCompanionsInstead.
					var selves = vis.Cast<SourceFileDocument>().Zip(vis);
					var companions = sourceToDeployCompanionsInstead.Zip(scriptingCompanions);
					_documentsAndSelvesOrCompanions = selves.Concat(companions);
				    DeployOnceAllFilesLoadedCore();
				}
			};
		    EditorHelpers.PerformActionWhenNoLoadsPending(_documentManager.ActiveProject, cause);
		}

        void DeployOnceAllFilesLoadedCore()
        {
            // On compile or duplicate-name failure nothing is sent. Both deploying flags are
            // cleared so the user interface leaves the deploying state.
            if (!AddBrickExecutablesAndReturnSuccess())
            {
                _deviceModel.IsDeploying = false;
                _deviceModel.RunPending = false;
                return;
            }
            AddBrickSoundsAndImages();

            // The requests are only queued at this point. DeploymentFinished runs from the
            // callback of the last file.
            DownloadFiles();//all requests queued.  when download is done, we'll run
        }

		ErrorStringGenerator CreateAndInitializeErrorStringGenerator()
		{
			var errorStringGenerator = new ErrorStringGenerator();
			// The first condition that matches wins, so put the more specific conditions earlier.
			errorStringGenerator.AddConditionAndErrorString(t => t.Category == "Recursion", MessagesWarningsErrors.DeploymentRecursiveMyBlock);
			errorStringGenerator.AddConditionAndErrorString(t => t.Text == "X3UnlimitedDatalogInMyBlock", MessagesWarningsErrors.DatalogBlockInMyBlock);
			errorStringGenerator.AddConditionAndErrorString(t => t.Category == "Linking", MessagesWarningsErrors.BlockMissingError);
			errorStringGenerator.AddConditionAndErrorString(t => t.Text == LabVIEW.SemanticAnalysis.StructureSpecificUserMessages.CaseRangeOverlap.Description, MessagesWarningsErrors.DuplicateCaseError);
			errorStringGenerator.AddConditionAndErrorString(t => t.Text == LabVIEW.SemanticAnalysis.StructureSpecificUserMessages.CaseWithNoRange.Description, MessagesWarningsErrors.CaseHasInvalidValueError);
			errorStringGenerator.AddConditionAndErrorString(t => t.Text == LabVIEW.SemanticAnalysis.StructureSpecificUserMessages.RangeCaseSelectorTypeMismatch.Description, MessagesWarningsErrors.CaseHasInvalidValueError);
			return errorStringGenerator;
		}

		/// <summary>
		/// <para>Compiles documents and returns false if there were compile errors within, or if two documents would be written to the same brick path</para>
		/// <para>Files go into _brickPathsToBuffers</para>
		/// </summary>
		bool AddBrickExecutablesAndReturnSuccess()
		{
			var programsThatFailedToCompile = new List<string>();
			var programsThatCantBeDownloadedBecauseOfDuplicateName = new List<SourceFileDocument>();
			var nameOfViCurrentlyEditing = Path.GetFileNameWithoutExtension(_userInterface.ActiveDocument.DocumentName);
			var isEditingMyBlock = _myBlocks.Contains(nameOfViCurrentlyEditing);
		    X3Log.DebugLog.Assert(_deviceModel != null, "Warning: _deviceModel is null");
		    X3Log.DebugLog.Assert(_deviceModel.ExecutionVIPathToBrickPath != null, "Warning: _deviceModel.ExecutionVIPathToBrickPath is null");
			// The map is cleared so that duplicate detection only compares programs within this
			// batch.
			_deviceModel.ExecutionVIPathToBrickPath.Clear();
		    X3Log.DebugLog.Assert(_documentsAndSelvesOrCompanions != null, "Warning: _documentsAndSelvesOrCompanions is null");
			// Ordering by "is the active document" puts the active document's program last. If two
			// documents map to the same brick path, the one compiled earlier keeps the path, so
			// the other active-document pair ends up in the duplicate list and is reported.
			foreach (var documentAndSelfOrCompanion in _documentsAndSelvesOrCompanions.OrderBy(t => t.Key == _userInterface.ActiveDocument))//bool order-- false first, and true last
			{
				var viDocument = documentAndSelfOrCompanion.Value;
			    X3Log.DebugLog.Assert(viDocument != null, "Warning: viDocument is null");
                X3Log.DebugLog.Assert(viDocument.CompilerService != null, "Warning: viDocument.CompilerService is null");
			    X3Log.DebugLog.Assert(documentAndSelfOrCompanion.Key != null, "Warning: documentAndSelfOrCompanion.Key is null");
				viDocument.CompilerService.Compile();//queues task for thread
				var exVi = (ExecutionAndDebugVI)viDocument.CompilerService.ExecutionVI;
				if (exVi == null || viDocument.CompilerService.HasSourceErrors())
				{
					var viName = string.Empty;
					var sfr = documentAndSelfOrCompanion.Key.SourceFileReference;
					if (sfr != null)
						viName = sfr.Name.ToString();
                    X3Log.DebugLog.Assert(viDocument.VirtualInstrument != null, "Warning: viDocument.VirtualInstrument is null");
					viName += _errorStringGenerator.Generate(viDocument);
					programsThatFailedToCompile.Add(viName);
					X3Log.DebugLog.WriteLine("Failed to compile " + (sfr != null ? sfr.Name.ToString() : string.Empty));
					viDocument.SourceFile.AllMessages.ForEach(m => X3Log.DebugLog.WriteLine(m.Text));
					continue;
				}


				// Files must be inlined so the package binary is self-contained on the device.
				exVi.HackExecutionDoesNotDeployFiles = true; //Force code gen to inline values rather than linking
				X3Log.DebugLog.Assert(exVi.DeployedPackage != null, "Warning: ExVi.DeployedPackage is null");
				var package = exVi.DeployedPackage.Package;
				X3Log.DebugLog.Assert(package != null, "Warning: package is null");
				X3Log.DebugLog.Assert(package.BuiltPackageIdentity != null, "Warning: package.BuiltPackageIdentity is null");
                X3Log.DebugLog.Assert(package.BuiltPackageIdentity != null, "Warning: package.BuiltPackageIdentity is null");

                string brickPath, filePath;
			    if (_deploymentType == DeploymentType.Application)
			    {
			        // An application gets a single executable named after its folder. For example,
			        // the override "Demo" on a non-NXT device gives "Applications/Demo/Demo.rbf".
			        brickPath = _deployedPathPrefix + (_appNameOverride ?? _projectDeploymentInfo.DeploymentFolderName)
			                    + (_deviceModel.ConnectedDevice.RuntimeType == "NXT" ? ".rxe" : ".rbf");

			        filePath = _deployedPathPrefix + package.BuiltPackageIdentity.Name;
			    }
			    else
			    {
                    X3Log.DebugLog.Assert(documentAndSelfOrCompanion.Key.DocumentName != null, "Warning: documentAndSelfOrCompanion.Key.DocumentName is null");
			        if (_deviceModel.ConnectedDevice.RuntimeType == "NXT")
			        {
			            // NXT programs go to the root of the device without the project prefix.
			            // This makes name collisions across the project more likely.
			            brickPath = Path.GetFileNameWithoutExtension(documentAndSelfOrCompanion.Key.DocumentName) + ".rxe";
			            filePath = package.BuiltPackageIdentity.Name;
			        }
			        else
			        {
			            brickPath = _deployedPathPrefix + Path.GetFileNameWithoutExtension(documentAndSelfOrCompanion.Key.DocumentName) + ".rbf";
			            filePath = _deployedPathPrefix + package.BuiltPackageIdentity.Name;
			        }
			    }
				
				// A program is rejected if its brick path or its package path is already taken in
				// this batch. The first one to claim the path keeps it.
				if(_deviceModel.ExecutionVIPathToBrickPath.ContainsValue(brickPath) || _deviceModel.ExecutionVIPathToBrickPath.ContainsKey(filePath))
				{//this doc wants to write to a filename that is already being used by another doc in this batch, only write out one of the duplicates
					programsThatCantBeDownloadedBecauseOfDuplicateName.Add(documentAndSelfOrCompanion.Key);
					continue;
				}
				
				_deviceModel.ExecutionVIPathToBrickPath[filePath] = brickPath;
			    // In run-selected mode every accepted pair overwrites this one, so the last
			    // program accepted is the one that runs. Otherwise the active document's program
			    // is chosen.
			    if (_deploymentType == DeploymentType.RunSelected || documentAndSelfOrCompanion.Key == _userInterface.ActiveDocument)
			    {
			        _documentPairToRun = documentAndSelfOrCompanion;
			    }
				switch (_deploymentType)
			    {
                case DeploymentType.Download:
				        _brickPathsToBuffers[brickPath] = package.GetBinary();
				        break;
                
                default:
				        // When not in Download mode, only the block being edited, or non-block
				        // programs while an app is being edited, get a binary. Other blocks stay
				        // in the path map but are not sent.
				        bool isMyBlock = _myBlocks.Contains(Path.GetFileNameWithoutExtension(package.TopViName));
				        if (isEditingMyBlock && ( _userInterface.ActiveDocument.DocumentName.Equals(package.TopViName) || (_deploymentType == DeploymentType.RunSelected)))
				        { //this is what we want
				            _brickPathsToBuffers[brickPath] = package.GetBinary();//we are editing the block itself, and this block has to be selected when running (don't rely on behavior of deploying & running myblocks)
				        }
				        else if (!isEditingMyBlock && !isMyBlock)
				        { //this is what we want
				            _brickPathsToBuffers[brickPath] = package.GetBinary();//we're editing an app, and it's not a block
				        }
				        break;
			    }
			}
			return DoErrorReportingAndReturnSuccess(programsThatFailedToCompile, programsThatCantBeDownloadedBecauseOfDuplicateName);
	    }

		static bool DoErrorReportingAndReturnSuccess(List<string> programsThatFailedToCompile, List<SourceFileDocument> programsThatCantBeDownloadedBecauseOfDuplicateName)
		{
			if (programsThatFailedToCompile.Any())
			{
				// Compile errors are reported before duplicates. If both occur, the duplicates are
				// not shown until the compile errors are fixed.
				MessageDialog.ShowError(MessagesWarningsErrors.DeploymentUnableToCompileError + Environment.NewLine + string.Join(Environment.NewLine, programsThatFailedToCompile));
				return false;
			}
			if (programsThatCantBeDownloadedBecauseOfDuplicateName.Any())
			{
				var names = programsThatCantBeDownloadedBecauseOfDuplicateName.Select(t => t.SourceFileReference == null ? string.Empty : t.SourceFileReference.Name.ToString());
				MessageDialog.ShowError(MessagesWarningsErrors.DeploymentDuplicateNameError1 + Environment.NewLine + MessagesWarningsErrors.DeploymentDuplicateNameError2 + Environment.NewLine + string.Join(Environment.NewLine, names));
				return false;
			}
			return true;
		}

		void AddBrickSoundsAndImages()
		{
			var files = _arbitraryFileHelper.GetFileNamesInProject();
		    X3Log.DebugLog.Assert(files != null, "Warning: files is null");
		    foreach (var fileName in files)
		    {
                X3Log.DebugLog.Assert(fileName != null, "fileName is null");
				// The null check only guards the first EndsWith. A null name would still throw on
				// the later ones.
				if (fileName != null && fileName.EndsWith(".rgf", StringComparison.OrdinalIgnoreCase) || fileName.EndsWith(".rsf", StringComparison.OrdinalIgnoreCase) ||
				    fileName.EndsWith(".rso", StringComparison.OrdinalIgnoreCase) || fileName.EndsWith(".ric", StringComparison.OrdinalIgnoreCase))
				{
					var stream = _arbitraryFileHelper.ReadFileFromProject(fileName);
                    X3Log.DebugLog.Assert(stream != null, "Warning: stream is null");
					// Position is reset because the stream may already have been read.
					stream.Position = 0;
					var buffer = new byte[stream.Length];
					// The whole stream is read in a single Read call, so a file over int range
					// will not fit.
					stream.Read(buffer, 0, (int) stream.Length);
                    if(_deviceModel.ConnectedDevice.RuntimeType == "NXT" && fileName.EndsWith(".rsf", StringComparison.OrdinalIgnoreCase))
				    {
				        //Changing this to rso allows the X3 server to have the same filter for audio file extensions. It also allows for those files to be 
				        //opened on the brick with Brick Command Center.
                        var newFileName = fileName.Remove(fileName.Length - 4) + ".rso";	
						_brickPathsToBuffers[_deployedPathPrefix + newFileName] = buffer;
				    }else if(_deviceModel.ConnectedDevice.RuntimeType == "NXT" && fileName.EndsWith(".rgf",StringComparison.OrdinalIgnoreCase))
				    {
				        var newFileName = fileName.Remove(fileName.Length - 4) + ".ric";	
				        // NXT devices take a different image format, so the image data is
				        // converted as well as renamed.
				        var dataBuf = RGFhelper.Convert2RIC(buffer);
						_brickPathsToBuffers[_deployedPathPrefix + newFileName] = dataBuf;
				    }
				    else
				    {
						_brickPathsToBuffers[_deployedPathPrefix + fileName] = buffer;
				    }
				}
			}
		}

		#region Download

		/// <summary>
		/// Makes requests to send the complied ev3p and all arbitrary files to the brick
		/// </summary>
		void DownloadFiles()
		{
			X3Log.DebugLog.WriteLine("Started downloading files to brick");
			// The project folder is cleaned of files that are not in this batch. Run-selected
			// skips this so the files already deployed are kept.
			if (_deploymentType != DeploymentType.RunSelected)
			{
				_deviceModel.IssueQueuedRequest(
					new CleanProjectDirectoryRequest
					{
						ProjectDirectory = _deployedPathPrefix,
                        FileNames = _brickPathsToBuffers.Keys.ToList()
					}, null);
			}

			_filesThatFailedToDeploy = new List<string>();
			foreach (var brickPathAndBuffer in _brickPathsToBuffers)
			{
				// Only the request for the last key fires DeploymentFinished. If there are no
				// files to send, DeploymentFinished is called directly below.
				DownloadFile(brickPathAndBuffer.Key, brickPathAndBuffer.Value, brickPathAndBuffer.Key == _brickPathsToBuffers.Last().Key);
			}
			if (_brickPathsToBuffers.Count == 0)
				DeploymentFinished();
		}

		void DeploymentFinished()
		{
			X3Log.DebugLog.WriteLine("Finished downloading files to brick");
			// Any failed file blocks the run entirely.
			if (_filesThatFailedToDeploy.Any())
			{
				MessageDialog.ShowError(string.Join(Environment.NewLine, _filesThatFailedToDeploy));
				_deviceModel.IsDeploying = false;
				_deviceModel.RunPending = false;
				return;
			}

			if (!_deviceModel.IsDeviceSelected)
			{
				//deployment ok, but we're not currently connected to a device so nothing more to do
				_deviceModel.IsDeploying = false;
				_deviceModel.RunPending = false;
				return;
			}

			// The run below is queued after this request, so it happens after the download is
			// completed on the device.
			_deviceModel.IssueQueuedRequest(new DownloadCompleteRequest() { },
				(sender, args) =>
				{
					if (_deploymentType == DeploymentType.Application)
					{
						if (args.Error != null || args.Cancelled)
						{
							MessageDialog.ShowMessage(MessagesWarningsErrors.AppDownloadFailedError);
							return;
						}
						MessageDialog.ShowMessage(MessagesWarningsErrors.AppDownloadSuccessfulMessage);
					}
				});

			//Continue with run if needed, after the download requests have been queued.
			if ((_deploymentType == DeploymentType.Download || _deploymentType == DeploymentType.RunSelected) && _documentPairToRun.Value != null)
			{
				_deviceModel.RunningVIDocument = _documentPairToRun.Value;
				var exVi = _deviceModel.RunningVIDocument.CompilerService.ExecutionVI;
				// A null ExecutionVI means the program was edited during deployment, so there is
				// nothing current to run.
				if (exVi != null)
				{
					// Some documents need a notification before the run starts. In that case they
					// start the run themselves through the callback.
					var runnablePair = _documentPairToRun.Key as IRequirePreRunNotification;
					if (runnablePair != null)
						runnablePair.GoingToRun(() => _deviceModel.RunExecutionVI(exVi));
					else
						_deviceModel.RunExecutionVI(exVi);
				}
				else
				{
					_deviceModel.RunPending = false;
					_deviceModel.RunningVIDocument = null;
					X3Log.DebugLog.WriteLine("executionVI is null by the time we have deployed everything...");
					MessageDialog.ShowMessage(MessagesWarningsErrors.CannotRunDueToChangesMadeDuringDeployment);
				}
			}

			_deviceModel.IsDeploying = false;
		}

		void DownloadFile(string filename, byte[] buffer, bool lastFile)
		{
			var request = new DownloadFileToDeviceRequest { FilePath = filename, Data = buffer, Overwrite = true };
			_deviceModel.IssueQueuedRequest(request, (theSender, e) =>
			{
				var response = (DownloadFileToDeviceResponse)e.Response;
				if (e.Error != null || e.Cancelled || response.Error)
				{
					string str;
					// The response is read even when the request was cancelled or errored. An
					// out-of-storage result takes priority over the error code message.
					if (response.InsufficientStorage)
						str = MessagesWarningsErrors.BrickOutOfMemoryError;
					else
						str = MessagesWarningsErrors.DeployFileError + " " + MessagesWarningsErrors.ErrorCodeLabel + response.ErrorCode;
					// The message text may contain a format placeholder that is filled with the
					// file path.
					_filesThatFailedToDeploy.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, str, filename));
				}
				if (lastFile)
				{//after issuing the last request, make sure that we evaluate this when it is done
					DeploymentFinished();
				}
			});
		}
		#endregion

		/// <summary>
		/// ErrorStringGenerator object that can take a VIDocument and generate a descriptive error string from it.
		/// It sorts through all messages associated with the VIDocument, and attempts to match errors based on conditions that
		/// are defined by the user by using AddConditionAndErrorString.
		/// </summary>
		class ErrorStringGenerator
		{
			/// <summary>
			/// Adds a condition to check against all compile errors, and if a match is found, adds
			/// a description to the filename when the file fails to compile
			/// </summary>
			/// <param name="predicate">The condition to check against. Should return true when there is a match.</param>
			/// <param name="errorString">The error string. This is appended to the filename.</param>
			public void AddConditionAndErrorString(Predicate<Message> predicate, string errorString)
			{
				_conditionsAndErrorStrings.Add(new Tuple<Predicate<Message>, string>(predicate, errorString));
			}

			/// <summary>
			/// Generates a string based on the VIDocument that was passed in. Checks all
			/// messages associated with the VIDocument, and checks if they match conditions established
			/// with calls to AddConditionAndErrorString.
			/// </summary>
			/// <param name="viDocument">The VIDocument to check against.</param>
			/// <returns>A string that contains information describing why there is an error with with the specified VIDocument</returns>
			public string Generate(VIDocument viDocument)
			{
				var messages = viDocument.SourceFile.AllMessages.Where(t => t.Severity == MessageSeverity.Error);
				foreach (var conditionAndErrorString in _conditionsAndErrorStrings)
				{
				    // Only messages with Error severity are tested, and only the first matching
				    // description is appended.
				    if (messages.Where(t => conditionAndErrorString.Item1(t)).Any())
						return ": " + conditionAndErrorString.Item2;
				}
				return string.Empty;
			}
			List<Tuple<Predicate<Message>, string>> _conditionsAndErrorStrings = new List<Tuple<Predicate<Message>, string>>();
		}
	}
}
