/*
 * Holds the relative path of the card image shown for an unknown resource, with its folder kept
 * separately as a prefix constant.
 */
using System.ComponentModel;

namespace NationalInstruments.SharedResourceCollections.SourceModel
{
    #region Source Model Images
    internal static class SharedResourceCollectionSourceModelImages
    {
        public const string TargetCardUnknownResourcePath = @"SharedResourceCollections/SourceModel/Images/TargetCardUnknownResource_96.xml";

        /// <summary>
        /// Value is the folder part of TargetCardUnknownResourcePath.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static class PathPrefix
        {
            // Do not change this value without updating the other localized resources.
            public const string Value = @"SharedResourceCollections/SourceModel/Images";
        }
    }
    #endregion
}
