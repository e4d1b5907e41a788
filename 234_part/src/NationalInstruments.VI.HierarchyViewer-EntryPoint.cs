/*
 * Each call returns the same constant string "0"; nothing is computed.
 */
using System.ComponentModel.Composition;
using Microsoft.Internal;
using Microsoft.Internal.Collections;
using System.ComponentModel.Composition.Primitives;

public static class EntryPoint
{
	public static string GetRootStub()
	{
		return "0";
	}
}
