/*
 * Rebuilds each expression of an inlined template as new nodes, passing every subexpression to
 * RewriteExpression and rebuilding the node around the results. Argument and variable references
 * are the leaves where names actually change.
 */
using System.CodeDom;

internal partial class CodeDomRewriter
{
	/// <summary>
	/// Copies one expression of an inlined template: its parameters become what they are bound to (LookupVariable),
	/// its locals take the prefix and suffix; literals, this, snippets and type references stand as they are.
	/// </summary>
	private CodeExpression TranslateExpression(CodeExpression ce)
	{
		if (ce is CodeArgumentReferenceExpression)
		{
			// A parameter reference is replaced by whatever LookupVariable returns for that name.
			return LookupVariable(((CodeArgumentReferenceExpression)ce).ParameterName);
		}
		if (ce is CodeVariableReferenceExpression)
		{
			// With prefix "a" and suffix "2", the template local i becomes ai2, which keeps it
			// apart from other inlined copies.
			return new CodeVariableReferenceExpression(prefix + ((CodeVariableReferenceExpression)ce).VariableName + suffix);
		}
		if (ce is CodeBinaryOperatorExpression)
		{
			CodeBinaryOperatorExpression cboe = ce as CodeBinaryOperatorExpression;
			return new CodeBinaryOperatorExpression(RewriteExpression(cboe.Left), cboe.Operator, RewriteExpression(cboe.Right));
		}
		if (ce is CodeMethodInvokeExpression)
		{
			CodeMethodInvokeExpression cmie = ce as CodeMethodInvokeExpression;
			// A new node is built rather than the old one edited, so the template's own tree stays
			// unchanged for the next inlining.
			CodeMethodInvokeExpression result = new CodeMethodInvokeExpression(RewriteExpression(cmie.Method.TargetObject), cmie.Method.MethodName);
			foreach (CodeExpression parameter in cmie.Parameters)
			{
				result.Parameters.Add(RewriteExpression(parameter));
			}
			return result;
		}
		if (ce is CodeFieldReferenceExpression)
		{
			CodeFieldReferenceExpression cfre = ce as CodeFieldReferenceExpression;
			return new CodeFieldReferenceExpression(RewriteExpression(cfre.TargetObject), cfre.FieldName);
		}
		if (ce is CodeArrayIndexerExpression)
		{
			CodeArrayIndexerExpression caie = ce as CodeArrayIndexerExpression;
			CodeArrayIndexerExpression result = new CodeArrayIndexerExpression(RewriteExpression(caie.TargetObject));
			foreach (CodeExpression index in caie.Indices)
			{
				result.Indices.Add(RewriteExpression(index));
			}
			return result;
		}
		if (ce is CodeDirectionExpression)
		{
			CodeDirectionExpression cde = ce as CodeDirectionExpression;
			return new CodeDirectionExpression(cde.Direction, RewriteExpression(cde.Expression));
		}
		if (ce is CodeObjectCreateExpression)
		{
			CodeObjectCreateExpression coce = ce as CodeObjectCreateExpression;
			// The type reference is reused as it stands; only the arguments are rewritten.
			CodeObjectCreateExpression result = new CodeObjectCreateExpression(coce.CreateType);
			foreach (CodeExpression parameter in coce.Parameters)
			{
				result.Parameters.Add(RewriteExpression(parameter));
			}
			return result;
		}
		if (ce is CodeArrayCreateExpression)
		{
			CodeArrayCreateExpression cace = ce as CodeArrayCreateExpression;
			CodeArrayCreateExpression result = new CodeArrayCreateExpression(cace.CreateType, RewriteExpression(cace.SizeExpression));
			foreach (CodeExpression initializer in cace.Initializers)
			{
				result.Initializers.Add(RewriteExpression(initializer));
			}
			return result;
		}
		// Any other kind, such as literals, this or snippets, is returned as the same instance, so
		// the template and the output share it.
		return ce;
	}
}
