namespace NationalInstruments.ConfigurationUI.DataFilesPane.Resources {
    /// <summary>
    ///   The data files pane's strings (written new: the tree holds neither this class nor its table).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class LocalizedStrings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal LocalizedStrings() {
        }

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("NationalInstruments.ConfigurationUI.DataFilesPane.Resources.LocalizedStrings", typeof(LocalizedStrings).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string CancelExport => ResourceManager.GetString("CancelExport", resourceCulture);
        public static string CannotDeleteFileBody => ResourceManager.GetString("CannotDeleteFileBody", resourceCulture);
        public static string CannotDeleteFileHeader => ResourceManager.GetString("CannotDeleteFileHeader", resourceCulture);
        public static string CannotRenameFileBody => ResourceManager.GetString("CannotRenameFileBody", resourceCulture);
        public static string CannotRenameFileHeader => ResourceManager.GetString("CannotRenameFileHeader", resourceCulture);
        public static string CannotRenameInvalidFileName => ResourceManager.GetString("CannotRenameInvalidFileName", resourceCulture);
        public static string CannotRenameNameAlreadyExists => ResourceManager.GetString("CannotRenameNameAlreadyExists", resourceCulture);
        public static string DeleteFile => ResourceManager.GetString("DeleteFile", resourceCulture);
        public static string DeletingFileFromProjectHeader => ResourceManager.GetString("DeletingFileFromProjectHeader", resourceCulture);
        public static string DeletingFileHeader => ResourceManager.GetString("DeletingFileHeader", resourceCulture);
        public static string DeletingManyFilesBody => ResourceManager.GetString("DeletingManyFilesBody", resourceCulture);
        public static string DeletingManyFilesFromProjectBody => ResourceManager.GetString("DeletingManyFilesFromProjectBody", resourceCulture);
        public static string DeletingSingleFileBody => ResourceManager.GetString("DeletingSingleFileBody", resourceCulture);
        public static string DeletingSingleFileFromProjectBody => ResourceManager.GetString("DeletingSingleFileFromProjectBody", resourceCulture);
        public static string Export => ResourceManager.GetString("Export", resourceCulture);
        public static string ExportingActiveString => ResourceManager.GetString("ExportingActiveString", resourceCulture);
        public static string OpenInFileViewer => ResourceManager.GetString("OpenInFileViewer", resourceCulture);
        public static string RecordingActiveString => ResourceManager.GetString("RecordingActiveString", resourceCulture);
        public static string RemoveFileFromProject => ResourceManager.GetString("RemoveFileFromProject", resourceCulture);
        public static string RenameFile => ResourceManager.GetString("RenameFile", resourceCulture);
        public static string ShowInFileExplorer => ResourceManager.GetString("ShowInFileExplorer", resourceCulture);
        public static string Sort => ResourceManager.GetString("Sort", resourceCulture);
        public static string SortAscendingByDate => ResourceManager.GetString("SortAscendingByDate", resourceCulture);
        public static string SortAscendingByExtension => ResourceManager.GetString("SortAscendingByExtension", resourceCulture);
        public static string SortAscendingByName => ResourceManager.GetString("SortAscendingByName", resourceCulture);
        public static string SortDescendingByDate => ResourceManager.GetString("SortDescendingByDate", resourceCulture);
        public static string SortDescendingByExtension => ResourceManager.GetString("SortDescendingByExtension", resourceCulture);
        public static string SortDescendingByName => ResourceManager.GetString("SortDescendingByName", resourceCulture);
    }
}
