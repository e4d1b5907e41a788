/*
 * Declares the kind for external reference file processes. It is a software kind, exported under a
 * name qualified by the system model namespace.
 */
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.SystemModel
{
    [ExportKind(typeof(ExternalReferenceFileKind))]
    public class ExternalReferenceFileKind : SoftwareKind
    {
        /// <summary>
        /// Name.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.ExternalReferenceFile", "http://www.ni.com/SystemDesigner/SystemModel");
    }
}
