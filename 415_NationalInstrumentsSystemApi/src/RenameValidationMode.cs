/*
 * Flags for rename validation.
 */
using System;

namespace NationalInstruments.SystemApi
{
    [Flags]
    public enum RenameValidationMode
    {
        None = 0,
        RenameIfNameConflict = 1,
        RenameIfDependenciesExist = 2,
        /// <summary>
        /// 6 is 2 | 4, so setting UpdateDependencies also sets the RenameIfDependenciesExist bit.
        /// </summary>
        UpdateDependencies = 6,
    }
}
