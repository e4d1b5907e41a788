/*
 * Holds one node of a binary expression tree and prints the tree in order: left subtree, token,
 * then right subtree. A leaf reached as a right child is wrapped in double quotes, so a tree with
 * token = over leaves a and b prints a="b". Parent is not read here.
 */
using System.Text;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    internal class ExpressionNode
    {
        internal ExpressionNode Parent { get; set; }

        internal ExpressionNode LeftChild { get; set; }

        internal ExpressionNode RightChild { get; set; }

        internal string Token { get; set; }

        public string ToNextGenExpression(bool isRightSide)
        {
            var stringBuilder = new StringBuilder();

            if (LeftChild != null)
            {
                stringBuilder.Append(LeftChild.ToNextGenExpression(false));
            }

            // Left children and inner nodes print their token bare.
            if (isRightSide && LeftChild == null && RightChild == null)
            {
                stringBuilder.Append("\"");
                stringBuilder.Append(Token);
                stringBuilder.Append("\"");
            }
            else
            {
                stringBuilder.Append(Token);
            }

            if (RightChild != null)
            {
                stringBuilder.Append(RightChild.ToNextGenExpression(true));
            }

            return stringBuilder.ToString();
        }
    }
}
