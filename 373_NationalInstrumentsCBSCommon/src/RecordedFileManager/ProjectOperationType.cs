using NationalInstruments.Enums;
using NationalInstruments.Localization.Enums;

namespace NationalInstruments.CBSCommon.RecordedFileManager
{
    /// <summary>
    /// Types of operations that can be performed on a project.
    /// </summary>
    [LocalizableEnum(typeof(CBSCommonResources))]
    public enum ProjectOperationType
    {
        /// <summary>
        /// Notifies all open folders that the project has been closed.
        /// </summary>
        ProjectClosed,
    }
}
