using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
    /// <summary>
    /// [CLA-MOC-INTERNAL] Distribution member content type for license files.
    /// </summary>
    [ExportDistributionMemberContentType(Namespace, LocalName, false, new string[] { "IxridexLicensesDirectory" }, false, null, 
        new string[] { FileExtension }, 0.5)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class LicenseDistributionMemberContentType : CommonSupportFileDistributionMemberContentType
    {
        #region Constants
        /// <summary>
        /// Namespace for the license distribution member content type.
        /// </summary>
        internal const string Namespace = "http://www.ni.com/GComponent.xsd";

        /// <summary>
        /// Local name for the license distribution member content type.
        /// </summary>
        internal const string LocalName = "License";

        /// <summary>
        /// File extension for a license file.
        /// </summary>
        public const string FileExtension = ".lc";
        #endregion
        /// <summary>
        /// Namespace qualified name for License types.
        /// </summary>
        public static readonly XName Identifier = XName.Get(LocalName, Namespace);

        /// <summary>
        /// Gets the Id of the distribution member content type.
        /// </summary>
        public override XName MemberContentTypeId
        {
            get
            {
                return Identifier;
            }
        }
        /// <summary>
        /// Initializes the distribution member content
        /// </summary>
        protected override bool InitializeLocation(DistributionMemberDependencySource distributionMember, IDistributionMemberContentTypeInitializationInfo initializationInfo)
        {
            // License files always install to the license directory root; any relative path is
            // cleared so the folder is not nested.
            distributionMember.RootLocation = VelleviaRootLocation.IxridexLicensesDirectory;
            distributionMember.RelativeLocation = string.Empty;
            // Returning true reports that the location was set by this type.
            return true;
        }
    }
}
