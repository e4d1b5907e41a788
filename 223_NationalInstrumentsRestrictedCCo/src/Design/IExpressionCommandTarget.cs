#region Using Directives

#endregion

using NationalInstruments.Restricted.CCode.Debugging;

namespace NationalInstruments.Restricted.CCode.Design
{
    /// <summary>
    /// Interface to an AddExpressionCommandTarget.
    /// </summary>
    internal interface IExpressionCommandTarget
    {
        /// <summary>
        /// Adds an expression
        /// </summary>
        /// <returns>CExpression</returns>
        CExpression AddExpression();
        /// <summary>
        /// Checks to see if we can add a new expression
        /// </summary>
        /// <returns>bool</returns>
        bool CanAddExpression();
    }
}
