namespace NationalInstruments.Compiler
{
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Envoys;
    using System.ComponentModel.Composition;
    using System.Linq;
    
    /// <summary>
    /// Contains helper methods for working with <see cref="IFunctionExecutionService"/> objects.
    /// </summary>
    public static class FunctionExecutionServiceHelper
    {
        /// <summary>
        /// Gets the <see cref="IFunctionExecutionService"/> for the given envoy, or
        /// null if the envoy provides no such service.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The <see cref="IFunctionExecutionService"/>.</returns>
        public static IFunctionExecutionService GetFunctionExecutionService(this Envoy envoy)
        {
            if (envoy == null)
            {
                return null;
            }
            // Only the first service QueryService yields is returned, or null if the envoy offers
            // none.
            return envoy.QueryService<IFunctionExecutionService>().FirstOrDefault();
        }
        
        /// <summary>
        /// Gets the <see cref="IFunctionExecutionService"/> for the given file's envoy, or
        /// null if the envoy provides no such service.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <returns>The <see cref="IFunctionExecutionService"/>.</returns>
        public static IFunctionExecutionService GetFunctionExecutionService(this SourceFileBase file)
        {
            if (file != null)
            {
                // A null ReferencingEnvoy is handled by the envoy overload, which returns null.
                return GetFunctionExecutionService(file.ReferencingEnvoy);
            }
            return null;
        }
    }
}
