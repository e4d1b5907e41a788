namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Provides canned Images.
    /// </summary>
    internal static class SystemDiagramSourceModelImages
    {
        #region Diagram Images

        /// <summary>
        /// Static instance of UnknownModule.
        /// </summary>
        public static readonly string UnknownModule =
            ResourceInfo.Prefix + "/PartsView_UnknownModules24x24.xml";

        #endregion

        /// <summary>
        /// Hidden from editor completion so that only the image constants above are offered.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal static class ResourceInfo
        {
            // ReSharper disable once MemberHidesStaticFromOuterClass
            public const string Prefix = "SystemDiagram/Design/Images/Diagram";
        }
    }
}
