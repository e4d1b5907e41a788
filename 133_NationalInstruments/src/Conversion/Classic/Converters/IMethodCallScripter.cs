using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// A converter plugin to provide scripting for method call subVIs (typedef-based).
    /// </summary>
    public interface IMethodCallScripter
    {
        /// <summary>
        /// Scripts an object to support LabVIEW NG's method call paradigm.
        /// Note that this is not called for NamedMethodTable's method call members. Only for MethodCallTable's members.
        /// </summary>
        /// <param name="context">Conversion context.</param>
        /// <param name="subVICall">VI use to script</param>
        /// <returns>A task that completes when scripting is done</returns>
        Task ScriptMethodCallAsync(BasicObjectConversionContext context, InstrumentUse subVICall);

        /// <summary>
        /// Determines whether the scripter figures out automatically the object to script, or it explicitly needs 
        /// to know what object to script.
        /// </summary>
        /// <returns>
        /// If <c>true</c>, the scripter does automatic determination of object to script and there is no need to
        /// give a VI use to script.
        /// Otherwise, it means that a validity verification will be done before calling ScriptMethodCall.
        /// </returns>
        bool NeedScripting(LVPath methodCallPseudopath);

        /// <summary>
        /// Obtains the list of dependencies on #files.
        /// </summary>
        /// <param name="host">Conversion host.</param>
        /// <param name="obj">Object whose dependencies are requested</param>
        /// <returns>List of file dependencies</returns>
        IEnumerable<FileDependency> ObjectDependencies(ICompositionHost host, BasicObject obj);
    }
}
