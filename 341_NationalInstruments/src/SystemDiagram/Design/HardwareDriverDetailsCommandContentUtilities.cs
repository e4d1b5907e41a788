using System;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.SystemManagement;
using NationalInstruments.Restricted.SystemModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Utility class containing method to add hardware driver details to command context
    /// </summary>
    [Obsolete("2017-11-09: Use DriverDetailsCommands.Add", true)]
    public static class HardwareDriverDetailsCommandContentUtilities
    {

        /// <summary>
        /// Add a group of commands to the context displaying the name and version of the required package for a given target
        /// </summary>
        public static void AddHardwareDriverDetailsGroupToContext(ICommandPresentationContext context, ISystemModelContent content)
        {
            DriverDetailsCommands.Add(context, content);
        }
    }
}
