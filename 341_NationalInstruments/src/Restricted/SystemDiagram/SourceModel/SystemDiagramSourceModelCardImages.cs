namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Provides canned Images for Cards.
    /// </summary>
    internal static class SystemDiagramSourceModelCardImages
    {
        #region Target Card Images

        /// <summary>
        /// Static instance of TargetCardClockLocal.
        /// </summary>
        public static readonly string TargetCardClockLocal =
            ResourceInfo.Prefix + "/TargetCardClockLocal_96.xml";

        #endregion

        /// <summary>
        /// Hidden from editor completion so that only the image constants above are offered.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal static class ResourceInfo
        {
            // ReSharper disable once MemberHidesStaticFromOuterClass
            public const string Prefix = "SystemDiagram/Design/Images/Cards";
        }
    }
}
