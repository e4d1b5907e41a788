/*
 * Static helpers that build and run the conversion wizard. InvokeWizard obtains a WPF Application.
 * InitializeWizard then sets the UI language, fills a ConversionInfo from the given directories
 * and files, and builds a WizardWindow whose view model starts at the input or conversion stage.
 * RunWizard shows the window modally inside a host or runs it as the application's main window,
 * then sets the process exit code; closing the window shuts down the ConversionInfo's background
 * task. The class also maps file extensions to FileType, supplies icon resource paths and wraps
 * the file, folder and text-file browse dialogs.
 */
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.Dialogs;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.PackageManagement;
using NationalInstruments.Restricted.Conversion;
using NationalInstruments.Restricted.Conversion.Classic.ConversionWizard;
using NationalInstruments.Conversion.Classic.ConversionWizard.Resources;
using NationalInstruments.Shell;
using NationalInstruments.VI;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
   public static class ConversionWizardHelpers
   {
      /// <summary>
      /// Created lazily on the first read of FeatureSet and then shared by every caller. Outside
      /// test code it is given the application's license activation storage.
      /// </summary>
      private static ConversionApplicationFeatureSet _featureSet;
      public static ConversionApplicationFeatureSet FeatureSet
      {
         get
         {
            if (_featureSet == null)
            {
               _featureSet = new ConversionApplicationFeatureSet();
               if (!GlobalTestingState.IsInTestCode)
               {
                  _featureSet.LicenseActivationStorage = ConversionApplication.LicenseActivationStorage;
               }
            }
            return _featureSet;
         }
      }
      /// <summary>
      /// Formats the product URL resource with the major.minor product version. When no version is
      /// available an empty string is inserted instead.
      /// </summary>
      internal static Uri GetBaseProductUrl()
      {
         return new Uri(String.Format(CultureInfo.InvariantCulture, NationalInstruments.Restricted.Conversion.ConversionReport.Resources.ConversionIdUrlResources.ProductUrl, GetProductMajorMinorVersion()));
      }
      /// <summary>
      /// The title format receives the same version text, which is empty when there is no startup
      /// info.
      /// </summary>
      internal static string GetConversionToolTitle()
      {
         return String.Format(CultureInfo.InvariantCulture, NationalInstruments.Conversion.Classic.ConversionWizard.Resources.ConversionWizardResources.ConversionToolTitle, GetProductMajorMinorVersion());
      }
      /// <summary>
      /// Null when ProductStartupInfo is null. Otherwise a new feature set is created on each call
      /// just to read its version.
      /// </summary>
      internal static Version GetProductVersion()
      {
         return ProductStartupInfo?.CreateFeatureSet().ApplicationVersion;
      }
      private static string GetProductMajorMinorVersion()
      {
         Version productVersion = GetProductVersion();
         return productVersion == null ? string.Empty : productVersion.ToString(2);
      }
      /// <summary>
      /// Extensions are matched case-insensitively, so ".VI" and ".vi" both resolve to LabVIEWVI.
      /// The same keys build the open-file filter, and any extension not listed maps to
      /// FileType.Other.
      /// </summary>
      private static readonly Dictionary<string, FileType> _acceptableFileTypes = new Dictionary<string, FileType>(StringComparer.OrdinalIgnoreCase)
      {
         { ".lvproj", FileType.LabVIEWProject },
         { ".vi", FileType.LabVIEWVI },
         { ".ctl", FileType.Control },
         { ".lvclass", FileType.LVClass },
         { ".llb", FileType.LLB },
         { ".lvlib", FileType.LVLib },
         { ".rtm", FileType.RuntimeMenu },
         { ".mnu", FileType.PaletteMenu },
         { ".vit", FileType.VITemplate }
      };
      /// <summary>
      /// A relative path that RunWizard resolves through SplashScreen against this class's
      /// assembly. The other image strings are component resource paths, and ConversionItemInfo
      /// picks several of them by FileType.
      /// </summary>
      public static readonly string SplashScreenImage = @"Classic/ConversionWizard/Resources/SplashScreen.bmp";
      public static readonly string CGProjectIcon = @"/NationalInstruments.Conversion;component/Classic/ConversionWizard/Resources/LVProject.ico";
      public static readonly string VirtualInstrumentIcon = @"/NationalInstruments.Conversion;component/Classic/ConversionWizard/Resources/VI.ico";
      public static readonly string FolderIcon = @"/NationalInstruments.Conversion;component/Classic/ConversionWizard/Resources/Folder_96x96.png";
      public static readonly string CGFolderIcon = @"/NationalInstruments.Conversion;component/Classic/ConversionWizard/Resources/Folder_96x96.ico";
      public static readonly string NGProjectIcon = @"/NationalInstruments.Conversion;component/Classic/ConversionWizard/Resources/NationalInstruments_Project.ico";
      public static readonly string SettingsButtonImage = @"Classic/ConversionWizard/Resources/SettingsButtonContent.png";
      public static readonly string AddFilesButtonImage = @"Classic/ConversionWizard/Resources/AddFilesButtonContent.png";
      public static readonly string AbortImage = @"/NationalInstruments.Conversion;component/Classic/ConversionWizard/Resources/Abort_16x16.png";
      public static readonly string ErrorImage = @"/NationalInstruments.Conversion;component/Classic/ConversionWizard/Resources/Error_16x16.png";
      public static readonly string WarningImage = @"/NationalInstruments.Conversion;component/Classic/ConversionWizard/Resources/WarningsTriangle_16x16.png";
      public static readonly string LLBImage = @"/NationalInstruments.Conversion;component/Classic/ConversionWizard/Resources/llb.ico";
      public static readonly string ControlImage = @"/NationalInstruments.Conversion;component/Classic/ConversionWizard/Resources/ctl.ico";
      public static readonly string LVClassImage = @"/NationalInstruments.Conversion;component/Classic/ConversionWizard/Resources/lvclass.ico";
      public static readonly string LVLibImage = @"/NationalInstruments.Conversion;component/Classic/ConversionWizard/Resources/lvlib.ico";
      public static readonly string MenuImage = @"/NationalInstruments.Conversion;component/Classic/ConversionWizard/Resources/mnu.ico";
      public static readonly string RuntimeMenuImage = @"/NationalInstruments.Conversion;component/Classic/ConversionWizard/Resources/rtm.ico";
      public static readonly string VITemplateImage = @"/NationalInstruments.Conversion;component/Classic/ConversionWizard/Resources/vit.ico";
      public static readonly string UndefinedImage = @"/NationalInstruments.Conversion;component/Classic/ConversionWizard/Resources/undefined.ico";
      /// <summary>
      /// Static initializers run in declaration order, so ProductInformation is set before
      /// ProductStartupInfo reads it. A null ProductInformation leaves ProductStartupInfo null
      /// through the null-conditional call.
      /// </summary>
      internal static ProductInformation ProductInformation { get; } = ProductInformationSupport.GetProductInformation();
      internal static StartupInfo ProductStartupInfo { get; } = ProductInformation?.CreateStartupInfo();
      /// <summary>
      /// Opens a file browser and lets the User select the files that needs to get converted.
      /// </summary>
      /// <returns>List of files that need to be converted.</returns>
      public static String[] GetFilesFromBrowseDialog()
      {
         String[] selectedFileList = null;
         // Multiselect lets FileNames hold several paths at once.
         OpenFileDialog fileDialog = new OpenFileDialog();
         fileDialog.Multiselect = true;
         fileDialog.DefaultExt = ".vi";
         fileDialog.Filter = GetSupportedFileExtensionsFilter();
         // ShowDialog returns a nullable bool, and only an explicit true counts. On cancel the
         // method returns null rather than an empty array.
         bool? result = fileDialog.ShowDialog();
         if (result == true)
         {
            selectedFileList = fileDialog.FileNames;
         }
         return selectedFileList;
      }
      /// <summary>
      /// Generates string containing information about the supported file extensions. To be used in the OpenFileDialog filter.
      /// </summary>
      private static string GetSupportedFileExtensionsFilter()
      {
         var supportedExtensions = _acceptableFileTypes.Keys;
         // Each key is prefixed with "*", so ".vi" becomes "*.vi". The keys are joined by
         // semicolons into the first filter entry and followed by an All Files entry, giving
         // "LabVIEW Files |*.lvproj;*.vi;...|All Files (*.*)|*.*".
         return "LabVIEW Files |" + String.Join(";", supportedExtensions.Select(extension => "*" + extension)) + "|All Files (*.*)|*.*";
      }
      /// <summary>
      /// Gets the file type as per the extension of the file.
      /// </summary>
      /// <param name="filePath">File from which the extension needs to be fetched.</param>
      /// <returns>File type of the file.</returns>
      public static FileType GetFileType(this LVPath filePath)
      {
         var extension = LVPathHelper.GetExtension(filePath);
         // Directory existence is checked before the extension lookup, so a folder whose name ends
         // in .vi is still FileType.Folder.
         if (IsFolderPath(filePath))
         {
            return FileType.Folder;
         }
         FileType fileType;
         // An unknown or empty extension returns FileType.Other.
         return _acceptableFileTypes.TryGetValue(extension, out fileType) ? fileType : FileType.Other;
      }
      private static bool IsFolderPath(LVPath filePath)
      {
         // In-memory paths are never treated as folders and never reach the directory check on
         // disk.
         if (filePath is InMemoryFilePath)
         {
            return false;
         }
         return LVPathHelper.DirectoryExists(filePath, null, null);
      }
      private static CommonOpenFileDialog GetCommonFileDialog(bool multiSelectFolder)
      {
         // Folder-picker settings shared by the single- and multi-folder browse methods; only
         // Multiselect differs between them.
         CommonOpenFileDialog folderDialog = new CommonOpenFileDialog
         {
            IsFolderPicker = true,
            EnsureValidNames = true,
            EnsurePathExists = true,
            EnsureFileExists = true,
            Multiselect = multiSelectFolder
         };
         return folderDialog;
      }
      internal static string GetFolderPathFromBrowseDialog()
      {
         string selectedFolderPath = null;
         // The using block disposes the native dialog once the choice has been read. Null is
         // returned on cancel.
         using (var folderDialog = GetCommonFileDialog(false))
         {
            if (folderDialog.ShowDialog() == CommonFileDialogResult.Ok)
            {
               selectedFolderPath = folderDialog.FileName;
            }
         }
         return selectedFolderPath;
      }
      internal static string[] GetFolderPathsFromBrowseDialog()
      {
         string[] selectedFolderPath = null;
         using (var folderDialog = GetCommonFileDialog(true))
         {
            if (folderDialog.ShowDialog() == CommonFileDialogResult.Ok)
            {
               // FileNames is copied into an array before the dialog is disposed.
               selectedFolderPath = folderDialog.FileNames.ToArray();
            }
         }
         return selectedFolderPath;
      }
      internal static string GetTextFilePathFromBrowseDialog()
      {
         // Unlike the other browse methods, cancelling yields an empty string here rather than
         // null.
         string selectedTextFilePath = string.Empty;
         OpenFileDialog fileDialog = new OpenFileDialog();
         fileDialog.DefaultExt = ".txt";
         fileDialog.Filter = "Text documents|*.txt|All Files (*.*)|*.*";
         fileDialog.CheckPathExists = true;
         fileDialog.CheckFileExists = true;
         bool? result = fileDialog.ShowDialog();
         if (result == true)
         {
            selectedTextFilePath = fileDialog.FileName;
         }
         return selectedTextFilePath;
      }
      /// <summary>
      /// Invoke conversion wizard.
      /// </summary>
      /// <param name="log">Log to receive Message during conversion.</param>
      /// <param name="userInterfaceSettings">User interface settings to be used in the wizard.</param>
      /// <param name="directories">List of directories that need to be converted.</param>
      /// <param name="files">List of files that need to be converted.</param>
      internal static void InvokeWizard(CoreEventLog log, IConversionFeatureSetProvider featureSet, ConversionUISettings userInterfaceSettings, IEnumerable<LVPath> directories, IEnumerable<LVPath> files)
      {
         // The application is obtained before the window is built. RunWizard then either uses its
         // MainWindow as the owner or calls Run on it, and this path supplies no host
         // configuration.
         var app = GetOrCreateApplication(userInterfaceSettings);
         var wizard = InitializeWizard(log, featureSet, userInterfaceSettings, directories, files, null);
         RunWizard(userInterfaceSettings, app, wizard);
      }
      /// <summary>
      /// Gets the application used for the conversion.  If NIE is not loaded, this creates the application.
      /// Otherwise, the existing one is used, as NIE is using its own application object.
      /// </summary>
      private static Application GetOrCreateApplication(ConversionUISettings userInterfaceSettings)
      {
         // In-product conversion and command-line tests reuse the host's Application.Current
         // without creating one. Elsewhere a new Application is created only if none exists,
         // because WPF permits a single Application per AppDomain.
         if (userInterfaceSettings.InProductConversion || TestLogger.CommandLineTest)
         {
            //use application owned by host system
            return Application.Current;
         }
         //if there is no application yet, create it here
         return Application.Current ?? new Application();
      }
      internal static WizardWindow InitializeWizard(CoreEventLog log, IConversionFeatureSetProvider featureSet,  ConversionUISettings userInterfaceSettings,
         IEnumerable<LVPath> directories, IEnumerable<LVPath> files, IHostConfiguration hostConfiguration)
      {
         // Runs first so the language preference is in place before the view model and window are
         // created.
         InitializeLanguage(userInterfaceSettings);

         ConversionInfo conversionData = InitializeConversionInfo(directories, files, userInterfaceSettings, log, hostConfiguration);

         // With two files passed the list count is 2, and the wizard opens on the drop view
         // listing them. With none it opens on the drag-and-drop view.
         InputViewStage inputViewStage = InputViewStage.DragAndDropView;
         if (conversionData.ConversionItemInfoList.Count > 0)
         {
            inputViewStage = InputViewStage.DropView;
         }

         var wizard = InitializeWizardWindow(inputViewStage, featureSet, conversionData);
         return wizard;
      }
      /// <summary>
      /// Public entry point without a host: it uses default UI settings and no host configuration.
      /// </summary>
      public static ConversionInfo InitializeConversionInfo(IEnumerable<LVPath> directories, IEnumerable<LVPath> files, CoreEventLog log)
      {
         return InitializeConversionInfo(directories, files, new ConversionUISettings(), log, null);
      }
      internal static ConversionInfo InitializeConversionInfo(IEnumerable<LVPath> directories, IEnumerable<LVPath> files, ConversionUISettings userInterfaceSettings, CoreEventLog log, IHostConfiguration hostConfiguration)
      {
         // Directories are added before files, straight into the list, so AddFileInfo's duplicate
         // check is not applied here.
         var conversionData = new ConversionInfo(log, userInterfaceSettings);
         foreach (var directory in directories)
         {
            conversionData.ConversionItemInfoList.Add(new ConversionItemInfo(directory));
         }
         foreach (var file in files)
         {
            conversionData.ConversionItemInfoList.Add(new ConversionItemInfo(file));
         }
         conversionData.HostConfiguration = hostConfiguration;
         return conversionData;
      }
      private static void InitializeLanguage(ConversionUISettings userInterfaceSettings)
      {
         //LabVIEW and the command line utility both use the built-in language detection from NIE.
         string languagePreference = LocalizationSettings.GetApplicationLanguagePreference();
         // Reading FeatureSet here also creates the shared feature set on first use.
         var featureSet = FeatureSet;
         //Command line conversions can force a particular language which skips language detection.
         if (string.IsNullOrEmpty(languagePreference) && !userInterfaceSettings.InProductConversion)
         {
            // Outside a host, an empty preference is passed as it is to the matching lookup,
            // relying on its default.
            languagePreference = featureSet.FindClosestMatchingUICultureNameOrDefault(languagePreference);
         }

         // Inside a host, an empty preference is replaced by the supported culture name closest to
         // the thread's current UI culture. This branch and the one above are exclusive because
         // they test InProductConversion oppositely.
         if (string.IsNullOrEmpty(languagePreference) && userInterfaceSettings.InProductConversion)
         {
            var currentCulture = CultureInfo.CurrentUICulture;
            languagePreference = featureSet.FindClosestMatchingUICultureNameOrDefault(currentCulture.Name);
         }
         //Initialize the NIE localization based on the detected / forced language preference
         LocalizationSettings.Initialize(languagePreference);

         //Set application language to NIE localized language preference.
         userInterfaceSettings.SetActiveLanguagePreference(languagePreference, SettingsLifetime.DoNotPersist);
         //Set the user interface settings to match the current language preference.
         userInterfaceSettings.SetUserInterfaceLanguage(FeatureSet.FindClosestMatchingUICultureNameOrDefault(languagePreference), SettingsLifetime.DoNotPersist);
      }

      private static WizardWindow InitializeWizardWindow(InputViewStage inputViewStage, IConversionFeatureSetProvider featureSet, ConversionInfo conversionData)
      {
         // Error reporting is started only for standalone runs; in-product conversions skip it.
         if(!conversionData.UserInterfaceSettings.InProductConversion)
            NIErrorReporting.Initialize(featureSet.ApplicationTitle, featureSet.CodeReadiness.ToString());
         // Readiness is raised only when the prototype level is already allowed. AllowPrototype
         // wins over AllowIncomplete, and if neither is set the level is left unchanged.
         if (CodeReadinessSupport.AllowReadiness(CodeReadiness.Prototype))
         {
            if (conversionData.UserInterfaceSettings.AllowPrototype)
            {
               CodeReadinessSupport.ReadinessLevel = CodeReadiness.All;
            }
            else if (conversionData.UserInterfaceSettings.AllowIncomplete)
            {
               CodeReadinessSupport.ReadinessLevel = CodeReadiness.AllIncomplete;
            }
         }
         ApplicationViewModel applicationViewModel;
         // AutoRun opens straight on the conversion stage instead of the input stage. The input
         // stage is passed either way.
         if (conversionData.UserInterfaceSettings.AutoRun)
         {
            TestLogger.LogCommandLine("AutoRun", true);
            applicationViewModel = new ApplicationViewModel(WizardStage.ConversionView, inputViewStage, conversionData);
         }
         else
         {
            applicationViewModel = new ApplicationViewModel(WizardStage.InputView, inputViewStage, conversionData);
         }

         // The minimize button is hidden when the wizard runs inside the product.
         var wizardWindow = new WizardWindow { DataContext = applicationViewModel, Title = featureSet.ApplicationTitle, ShowMinimizeButton = !conversionData.UserInterfaceSettings.InProductConversion };

         // Stored so ShutdownWizard can close this window later.
         conversionData.ConversionWindow = wizardWindow;

         // Closing the window, whether by the user or through ShutdownWizard, stops the background
         // conversion task via CleanUpDuringShutdown. This expects ConversionTask to have been
         // assigned by then.
         wizardWindow.Closed += (a, b) => CleanUpDuringShutdown(conversionData);

         if (conversionData.UserInterfaceSettings.AutoRun)
         {
            TestLogger.LogCommandLine("AutoRun", true);
            //In the LabVIEW conversion case it's up to the caller to shut the app down when the conversion finished.  (Note this applies to the result dialog as well)
            //for the command line utility, everything is just closed.
            if (applicationViewModel.ConversionViewModel != null)
            {
               // When the conversion view asks to close, the window is closed. That fires the
               // Closed handler above, which shuts the task down.
               applicationViewModel.ConversionViewModel.RequestClose += (a,b) => ShutdownWizard(conversionData);
            }
            // Keeps the window from taking focus when it is shown.
            wizardWindow.SetAutoRun();
         }
         return wizardWindow;
      }
      private static void RunWizard(ConversionUISettings userInterfaceSettings, Application conversionApplication, WizardWindow wizard)
      {
         if (userInterfaceSettings.InProductConversion || TestLogger.CommandLineTest)
         {
            // Hosted or command-line-test runs show the wizard modally, owned by the application's
            // main window. ShowDialog blocks until the window closes.
            wizard.Owner = conversionApplication.MainWindow;
            wizard.ShowDialog();
         }
         else
         {
            //NIE uses its own application object, don't force a current conversion one.
            var splashScreen = new SplashScreen(typeof(ConversionWizardHelpers).Assembly, SplashScreenImage);
            // Show(true) closes the splash screen automatically once the application has loaded.
            // Run then blocks until the application shuts down.
            splashScreen.Show(true);
            conversionApplication.Run(wizard);
         }
         if (!userInterfaceSettings.InProductConversion)
         {
            // Standalone runs hand the runner's exit code to the process once the wizard has
            // ended.
            Environment.ExitCode = ConversionRunner.ExitCode;
         }
      }
      public static void ShutdownWizard(ConversionInfo conversionData)
      {
         // The null-conditional call does nothing if no window has been assigned yet.
         conversionData.ConversionWindow?.Close();
      }
      /// <summary>
      /// Called from the window's Closed handler. Both lines dereference ConversionTask, so it must
      /// be set before the window closes.
      /// </summary>
      public static void CleanUpDuringShutdown(ConversionInfo conversionData)
      {
         conversionData.ConversionTask.ConversionProgressHelper.ResetBackgroundWorker();
         conversionData.ConversionTask.Shutdown();
      }
   }
}
