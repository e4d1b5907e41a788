/*
 * Describes a view factory by a single read-only string, ViewID, matching the ViewID property that
 * ExportViewFactoryAttribute supplies as export metadata.
 */
using NationalInstruments.Internal.MAX.Interop;

namespace NationalInstruments.Internal.MAX.Hosting
{
     [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1710", Justification = "The concrete class has no need for this specific name.  Names that end in Provider are are too verbose.")]
     public interface IViewFactoryInfo
     {
          string ViewID { get; }
     }
}
