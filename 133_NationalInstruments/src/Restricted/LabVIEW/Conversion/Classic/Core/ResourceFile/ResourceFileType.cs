using System;
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.ResourceFile
{ 
    /// <summary>
    /// All known valid resource file types.  
    /// The values of this enumeration should match those of FileType in
    /// //labview/branches/9090_Integration/source/include/LabVIEW/Services/FileTypeID.h
    /// </summary>
    internal enum ResourceFileType
    {
        /// <summary>
        /// Invalid value, used to represent default.
        /// </summary>
        Invalid = 0,

        /// <summary>
        /// The VirtualInstrument type '.vi'
        /// </summary>
        VirtualInstrument = 1280723278,

        /// <summary>
        /// The Custom Control type '.cst'
        /// </summary>
        CustomControl = 1280721731,

        /// <summary>
        /// The Control/Class type '.ctl'
        /// </summary>
        Class = 1129072962,

        /// <summary>
        /// The X-Node type '.xnod'
        /// </summary>
        XNode = 1481524297,

        /// <summary>
        /// The XControl type '.xctl'
        /// </summary>
        XControl = 1280727107,

        /// <summary>
        ///  The LLB Archive Type ('LVAR')
        /// </summary>
        Archive = 1280721234,

        /// <summary>
        ///  The 'LVRS' Resource File type
        /// </summary>
        Resource = 1280725587,

        /// <summary>
        /// The Menu type '.mnu'
        /// </summary>
        Menu = 1280134741,

        /// <summary>
        /// The RuntimeMenu its type id is 5
        /// </summary>
        RuntimeMenu = 5,
        
        /// <summary>
        /// The LabVIEW Resource 'lvr' extension
        /// </summary>
        LabVIEWResource = 1920164640,

        /// <summary>
        /// The LabVIEW Library '.lvlib' extension
        /// </summary>
        LabVIEWLibrary = 1279869522,

        /// <summary>
        /// The CVI project type.
        /// </summary>
        CVI_UI = 1767200620
    }
}
