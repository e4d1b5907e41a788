/*
 * Factory contract for literals built from an ICreateLiteralContext: a capability check, a
 * constant-value lookup, three creation methods (fixed constant, synchronous, asynchronous) and a
 * hook that receives the created literal.
 */
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Factory for literals.
    /// </summary>
    public interface ILiteralFactory
    {
        bool CanCreateLiteral(ICreateLiteralContext context);

        bool TryGetLiteralConstantValue(ICreateLiteralContext context, out object value);

        Literal CreateFixedConstantLiteral(ICreateLiteralContext context);

        Literal CreateLiteral(ICreateLiteralContext context);

        Task<Literal> CreateLiteralAsync(ICreateLiteralContext context);

        void OnAnyLiteralCreated(ICreateLiteralContext context, Literal literalModel);
    }
}
