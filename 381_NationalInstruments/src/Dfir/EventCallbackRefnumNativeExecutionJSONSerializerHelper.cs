/*
 * A MEF-exported helper claims event callback refnum types and returns native execution
 * information built from the EventCallbackRefnum kind; both methods use the same
 * IsEventCallbackRefnum check.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Runtime;
using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.Dfir
{
	[Export(typeof(IRefnumNativeExecutionJSONSerializerHelper))]
	public sealed class EventCallbackRefnumNativeExecutionJsonSerializerHelper : IRefnumNativeExecutionJSONSerializerHelper
	{
		public bool HandlesRefnumType(ValriTor refnumType)
		{
			return refnumType.IsEventCallbackRefnum();
		}

		public RefnumNativeExecutionInformation GetNativeExecutionInformation(ValriTor refnumType)
		{
			if (refnumType.IsEventCallbackRefnum())
			{
				return RefnumNativeExecutionInformation.FormRefnumInfoForRefnum(RefnumKind.EventCallbackRefnum);
			}
			// Any other refnum type has no information here, so callers should check
			// HandlesRefnumType first.
			throw new ArgumentException("Cannot find NativeExecutionInformation for " + refnumType, "refnumType");
		}
	}
}
