/*
 * Renders an Expression tree as infix text by walking it recursively and appending to a
 * caller-supplied StringBuilder, which each method returns so calls can be chained.
 * AppendExpression switches on the node kind. Constants and variables are written directly; other
 * kinds recurse into their children. Multiply, shift and comparison kinds go through
 * AppendBinaryExpression, which brackets a side only when IsOperandOrEquivalent reports it is not
 * an operand. Add, Subtract, And, Or, Not, Max, Min and Question choose their own bracketing, and
 * a kind with no case appends nothing.
 */
using System.Text;

namespace NationalInstruments.Restricted.DataTypes.FixedPointExpressionParser
{
    internal static class ExpressionExtension
    {
        /// <summary>
        /// Writes Left, then op with one space on each side, then Right. For example, Multiply of x
        /// and (y + 1) gives "x * (y + 1)" when x passes IsOperandOrEquivalent and the Add node
        /// does not.
        /// </summary>
        public static StringBuilder AppendBinaryExpression(this StringBuilder result, Expression expression, string op)
        {
            if (expression.Left.IsOperandOrEquivalent())
            {
                AppendExpression(result, expression.Left);
                result.Append(" ");
                result.Append(op);
                result.Append(" ");
            }
            else
            {
                // The closing parenthesis and the space before op are appended together, so both
                // branches produce the same " op " spacing.
                result.Append("(");
                AppendExpression(result, expression.Left);
                result.Append(") ");
                result.Append(op);
                result.Append(" ");
            }
            // The right side is tested on its own, so either side can be bracketed without the
            // other. No trailing space is added after it.
            if (expression.Right.IsOperandOrEquivalent())
            {
                AppendExpression(result, expression.Right);
            }
            else
            {
                result.Append("(");
                AppendExpression(result, expression.Right);
                result.Append(")");
            }
            return result;
        }

        /// <summary>
        /// Leaves are written as-is. Every other case recurses, so nesting depth follows the tree's
        /// depth.
        /// </summary>
        public static StringBuilder AppendExpression(this StringBuilder result, Expression expression)
        {
            switch (expression.Kind)
            {
                case Expression.OpKinds.IntegerConstant:
                    result.Append(expression.Value);
                    break;
                case Expression.OpKinds.Variable:
                    result.Append(expression.Name);
                    break;
                // Add brackets neither side, so any grouping inside a child comes only from that
                // child's own case.
                case Expression.OpKinds.Add:
                    AppendExpression(result, expression.Left);
                    result.Append(" + ");
                    AppendExpression(result, expression.Right);
                    break;
                case Expression.OpKinds.Subtract:
                    AppendExpression(result, expression.Left);
                    result.Append(" - ");
                    // Only the right operand of a subtraction is bracketed, because a - (b - c)
                    // and a - b - c differ. The left side needs no brackets, since subtraction
                    // groups left to right.
                    if (expression.Right.IsOperandOrEquivalent())
                    {
                        AppendExpression(result, expression.Right);
                    }
                    else
                    {
                        result.Append("(");
                        AppendExpression(result, expression.Right);
                        result.Append(")");
                    }
                    break;
                // And and Or wrap the whole node instead of each operand, so nested And nodes
                // render as "((a & b) & c)".
                case Expression.OpKinds.And:
                    result.Append("(");
                    AppendExpression(result, expression.Left);
                    result.Append(" & ");
                    AppendExpression(result, expression.Right);
                    result.Append(")");
                    break;
                case Expression.OpKinds.Or:
                    result.Append("(");
                    AppendExpression(result, expression.Left);
                    result.Append(" | ");
                    AppendExpression(result, expression.Right);
                    result.Append(")");
                    break;
                // Not reads only Left and renders as "( ! a)", with spaces around the operator
                // inside the brackets.
                case Expression.OpKinds.Not:
                    result.Append("(");
                    result.Append(" ! ");
                    AppendExpression(result, expression.Left);
                    result.Append(")");
                    break;
                // Max and Min use call syntax, where the commas and the call's own parentheses
                // separate the arguments without extra brackets.
                case Expression.OpKinds.Max:
                    result.Append("max(");
                    AppendExpression(result, expression.Left);
                    result.Append(", ");
                    AppendExpression(result, expression.Right);
                    result.Append(")");
                    break;
                case Expression.OpKinds.Min:
                    result.Append("min(");
                    AppendExpression(result, expression.Left);
                    result.Append(", ");
                    AppendExpression(result, expression.Right);
                    result.Append(")");
                    break;
                case Expression.OpKinds.Multiply:
                    AppendBinaryExpression(result, expression, "*");
                    break;
                case Expression.OpKinds.ShiftRight:
                    AppendBinaryExpression(result, expression, ">>");
                    break;
                case Expression.OpKinds.ShiftLeft:
                    AppendBinaryExpression(result, expression, "<<");
                    break;
                case Expression.OpKinds.LessThan:
                    AppendBinaryExpression(result, expression, "<");
                    break;
                case Expression.OpKinds.GreaterThan:
                    AppendBinaryExpression(result, expression, ">");
                    break;
                case Expression.OpKinds.LessThanEqual:
                    AppendBinaryExpression(result, expression, "<=");
                    break;
                case Expression.OpKinds.GreaterThanEqual:
                    AppendBinaryExpression(result, expression, ">=");
                    break;
                case Expression.OpKinds.Equal:
                    AppendBinaryExpression(result, expression, "==");
                    break;
                case Expression.OpKinds.NotEqual:
                    AppendBinaryExpression(result, expression, "!=");
                    break;
                // The conditional uses IsOperand rather than IsOperandOrEquivalent, so every part
                // that is not a plain operand is bracketed. For example, a comparison a < b with
                // operand parts x and 0 gives "((a < b) ? x : 0)".
                case Expression.OpKinds.Question:
                    result.Append("(");
                    if (expression.Left.IsOperand)
                    {
                        AppendExpression(result, expression.Left);
                        result.Append(" ? ");
                    }
                    else
                    {
                        result.Append("(");
                        AppendExpression(result, expression.Left);
                        result.Append(") ? ");
                    }
                    if (expression.Middle.IsOperand)
                    {
                        AppendExpression(result, expression.Middle);
                        result.Append(" : ");
                    }
                    else
                    {
                        result.Append("(");
                        AppendExpression(result, expression.Middle);
                        result.Append(") : ");
                    }
                    if (expression.Right.IsOperand)
                    {
                        AppendExpression(result, expression.Right);
                        result.Append(")");
                    }
                    else
                    {
                        result.Append("(");
                        AppendExpression(result, expression.Right);
                        // Closes both the bracket around Right and the outer bracket opened at the
                        // start of this case.
                        result.Append("))");
                    }
                    break;
            }
            // Returns the same builder that was passed in, so the recursive calls above all write
            // into one buffer.
            return result;
        }
    }
}
