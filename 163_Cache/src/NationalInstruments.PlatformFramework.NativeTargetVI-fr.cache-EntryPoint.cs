/*
 * Returns the fixed string "0" as the root stub, keeping no state.
 */
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics.CodeAnalysis;

public static class EntryPoint
{
	public static string GetRootStub()
	{
		return "0";
	}
}
