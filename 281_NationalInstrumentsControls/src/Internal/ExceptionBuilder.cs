/*
 * Factory methods create overflow, disabled-automation-element and missing-key exceptions, pass
 * each through the base class's Trace, and return it for the caller to throw.
 */
using NationalInstruments.Restricted;
using System;
using System.Collections.Generic;
using System.Windows.Automation;

namespace NationalInstruments.Controls.Internal
{
	internal sealed class ExceptionBuilder : ExceptionBuilderBase
	{
		private ExceptionBuilder()
		{ }

		public static Exception Overflow()
		{
			return Trace(new OverflowException());
		}

		public static Exception AutomationPeerTargetNotEnabled()
		{
			return Trace(new ElementNotEnabledException());
		}

		public static Exception KeyNotFound()
		{
			return Trace(new KeyNotFoundException());
		}
	}
}
