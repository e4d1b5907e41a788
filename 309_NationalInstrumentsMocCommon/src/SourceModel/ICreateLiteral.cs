using System.Threading.Tasks;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Creates a literal.
    /// </summary>
    public interface ICreateLiteral
    {
        /// <summary>
        /// Asynchronously creates a literal for the given context.
        /// </summary>
        Task<MergeScriptBuildResult> CreateLiteralAsync(ICreateLiteralContext context);
    }
}
