/*
 * Lists the root locations into which package content can be installed. Each member carries a
 * VelleviaPseudoPath attribute that holds its pseudo path string. The last five members are also
 * marked Experimental through CodeReadiness.
 */
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Root locations into which package content can be installed.
    /// </summary>
    public enum VelleviaRootLocation
    {
        /// <summary>
        /// Values are explicit and run from 0 to 16 with no gaps, so a new member takes the next
        /// number.
        /// </summary>
        [VelleviaPseudoPath("Addons_AllUsers")]
        AddonsAllUsers = 0,
        [VelleviaPseudoPath("Home_AllUsers")]
        HomeAllUsers = 1,
        [VelleviaPseudoPath("Desktop_AllUsers")]
        DesktopAllUsers = 2,
        [VelleviaPseudoPath("Documents_AllUsers")]
        DocumentsAllUsers = 3,
        [VelleviaPseudoPath("AppData_AllUsers")]
        AppDataAllUsers = 4,
        /// <summary>
        /// The 64 and 32 variants are separate members, each with its own pseudo path, rather than
        /// one member per location.
        /// </summary>
        [VelleviaPseudoPath("ApplicationFiles_64")]
        ApplicationFiles_64 = 5,
        [VelleviaPseudoPath("ApplicationFiles_32")]
        ApplicationFiles_32 = 6,
        [VelleviaPseudoPath("System_32")]
        System_32 = 7,
        [VelleviaPseudoPath("System_64")]
        System_64 = 8,
        [VelleviaPseudoPath("Temp")]
        Temp = 9,
        [VelleviaPseudoPath("SystemDrive")]
        SystemDrive = 10,
        /// <summary>
        /// This member's name does not repeat its pseudo path, so the attribute, not the name,
        /// gives the path.
        /// </summary>
        [VelleviaPseudoPath("ni-paths-NILMLICENSESDIR")]
        IxridexLicensesDirectory = 11,
        /// <summary>
        /// From here on, each member pairs its pseudo path with the Experimental readiness marker.
        /// </summary>
        [CodeReadiness(CodeReadiness.Experimental)]
        [VelleviaPseudoPath("ni-paths-NISHAREDDIR")]
        NISharedDirectory32 = 12,
        [CodeReadiness(CodeReadiness.Experimental)]
        [VelleviaPseudoPath("ni-paths-NISHAREDDIR64")]
        NISharedDirectory64 = 13,
        [CodeReadiness(CodeReadiness.Experimental)]
        [VelleviaPseudoPath("ni-paths-LVPDPDIR64")]
        LabVIEWPdpDirectory64 = 14,
        [CodeReadiness(CodeReadiness.Experimental)]
        [VelleviaPseudoPath("ni-paths-LVFTPDIR64")]
        LabVIEWTechPreviewDirectory64 = 15,
        [CodeReadiness(CodeReadiness.Experimental)]
        [VelleviaPseudoPath("ni-paths-LVNXG300DIR64")]
        LabVIEWNxgDirectory64 = 16
    }
}
