using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.Restricted.NativeTarget.Compiler;
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.NativeTarget.Compiler;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Class into which the ELF executable data is inserted as a binary blob
    /// </summary>
    internal sealed class ELFApplicationFileBuilder : NativeFileBuilder
    {
        /// <summary>
        /// Set only by the constructor, from the code id.
        /// </summary>
        private readonly string _templateFileName;
        
        /// <summary>
        /// Name of section where the executable is embedded in the ELF file
        /// </summary>
        public const string ELFSectionNameOfExecutableData = ".leif"; // dot is necessary, section names always start with a dot in ELF

        /// <summary>
        /// Accepts only LinuxArm and the x64 Linux targets, each with its own application-shell template. Any
        /// other code id throws ArgumentException.
        /// </summary>
        public ELFApplicationFileBuilder(CodeId codeId, DfirRoot targetDfir, ComponentBuildResult componentBuildResult, IExecutableDataBuilder leifBuilder, LeifConfiguration leifConfiguration)
            : base(targetDfir, componentBuildResult, leifBuilder, leifConfiguration)
        {
            switch (codeId)
            {
                case CodeId.LinuxArm:
                _templateFileName = "linuxArm_appshell";
                break;

                case CodeId.Target_X64_Linux:
                case CodeId.Target_X64_Linux_RealTime:
                _templateFileName = "linuxX64_appshell";
                break;

                default:
                    // The message is not localized.
                    throw new ArgumentException(LocalizationHelpers.NotLocalized("Trying to create an Application file with unsupported compiler code id: ") + codeId);
            }
        }

        protected override string TemplateFileName => _templateFileName;

        /// <summary>
        /// This format depends on no external files, so nothing is copied and the list is empty.
        /// </summary>
        protected override IEnumerable<string> CopyExternalFilesThatMembersDependOn(string componentOutputDirectory)
        {
            return Enumerable.Empty<string>();
        }

        /// <summary>
        /// Intentionally empty: this file format holds no front panel data.
        /// </summary>
        protected override void AddFrontPanelData(string applicationFilePath)
        {
        }

        protected override void AddExecutableData(byte[] executableData, string applicationFilePath)
        {
            // The executable data goes into the ".leif" section of the file at
            // applicationFilePath.
            NativeCompilerLibrary.Instance.AddElfResource(applicationFilePath, ELFSectionNameOfExecutableData, executableData);
        }
    }
}
