/*
 * Represents a parsed expression as a tree: each node holds its source token and ordered children,
 * built through the chaining constructors or by adding to Children, and ToString renders it as
 * prefix text.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;

namespace VirtualMachine.TextCompiler
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public class AstNode
    {
        //---------------------------------------------------------------------
        // Public properties
        //---------------------------------------------------------------------
        public Token Op { get; set; }
        /// <summary>
        /// Operands in source order: left then right for a binary node, or function arguments as
        /// written.
        /// </summary>
        public IList<AstNode> Children { get; private set; }

        //---------------------------------------------------------------------
        // Public methods
        //---------------------------------------------------------------------
        public AstNode(Token token)
        {
            Op = token;
            Children = new List<AstNode>();
        }

        public AstNode(Token token, AstNode input1) : this(token)
        {
            Children.Add(input1);
        }

        public AstNode(Token token, AstNode input1, AstNode input2)
            : this(token, input1)
        {
            Children.Add(input2);
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append(Op.Value);
            // Only Op-typed nodes print parenthesized children, so leaves and Bogus function nodes
            // print bare text; "1+2*3" gives "+(1, *(2, 3))".
            if (Op.TokenType == TokenType.Op)
            {
                var bAppendComma = true;
                sb.Append("(");
                foreach (var astNode in Children)
                {
                    // True only before the first child, so ", " goes between children only.
                    if (!bAppendComma)
                        sb.Append(", ");
                    else
                        bAppendComma = false;
                    sb.Append(astNode.ToString());
                }
                sb.Append(")");
            }
            return sb.ToString();
        }
    }
}
