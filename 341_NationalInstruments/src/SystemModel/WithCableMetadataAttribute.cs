using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Export attribute that specifies metadata for import purposes on an implementation of type <see cref="NationalInstruments.SystemModel.Hardware"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class WithCableMetadataAttribute : BaseExportMetadataAttribute
    {
        public WithCableMetadataAttribute(string aliasName)
        {
            // This records the given alias name as cable metadata on the decorated type.
            this.AddCableMetadata(aliasName);
        }
    }
}
