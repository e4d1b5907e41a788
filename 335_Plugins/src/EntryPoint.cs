/*
 * Exposes one static method that always returns the string "0".
 */
using System.ComponentModel.Composition;
using System.Security;

public static class EntryPoint
{
	public static string GetRootStub()
	{
		return "0";
	}
}
