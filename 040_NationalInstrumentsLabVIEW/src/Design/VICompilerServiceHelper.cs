using System.Linq;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.Design
{
    /// <summary>
    /// Contains a <see cref="SourceFile"/> extension method for accessing the <see cref="IVICompilerService"/> from the <see cref="SourceFile"/>
    /// </summary>
    public static class VICompilerServiceHelper
    {
        /// <summary>
        /// Returns the <see cref="IVICompilerService"/> instance associated with the source file
        /// </summary>
        /// <param name="file">Source file whose compiler service is wanted.</param>
        /// <returns>The compiler service, or null if there is none.</returns>
        public static IVICompilerService GetCompilerService(SourceFile file)
        {
            // A null file yields null instead of an exception, the same as a file without a
            // compiler service.
            if (file == null)
                return null;

            // If several compiler services are registered, only the first is returned. If none is
            // registered, the result is null.
            return file.Envoy.QueryService<IVICompilerService>().FirstOrDefault();
        }
    }
}
