using System.Threading.Tasks;
using NationalInstruments.Compiler;

namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// Performs semantic analysis.
	/// </summary>
	public interface ITextCodeSemanticAnalysis
	{
		/// <summary>
		/// Parses asynchronously.
		/// </summary>
		Task<IParseResult> ParseAsync(CompileCancellationToken cancellationToken);
	}
}
