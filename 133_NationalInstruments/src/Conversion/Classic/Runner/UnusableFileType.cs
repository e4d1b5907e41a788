using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.FileTypes.Common;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Defines the behavior for ignoring some legacy file types by naming extension.
    /// </summary>
    public abstract class UnusableFileType : ClassicFileType
    {
        /// <inheritdoc />
        public override bool IsLoadable => false;

        /// <inheritdoc />
        public override bool IsConvertible => false;

        /// <inheritdoc />
        public override bool IsContainer => false;

        /// <inheritdoc />
        public override bool DoNotCopyFile => true;

        /// <inheritdoc />
        public override bool AddToProject => false;

        /// <inheritdoc />
        public override BindingKeyword NextGenModelDefinitionType => BindingKeyword.Empty;

        /// <inheritdoc />
        public override ClassicFile CreateFile(ICompositionHost host, LVPath path) => new UnknownFileType(host, path, this);
    }
}
