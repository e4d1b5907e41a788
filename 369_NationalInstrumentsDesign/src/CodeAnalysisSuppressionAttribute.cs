using System;
using System.Diagnostics;

namespace NationalInstruments.Design
{
	/// <summary>
	/// Suppresses a code analysis rule on the marked type (kept only in code-analysis builds, like SuppressMessage).
	/// </summary>
	[Conditional("CODE_ANALYSIS")]
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
	internal sealed class CodeAnalysisSuppressionAttribute : Attribute
	{
		private readonly string _ruleId;

		public CodeAnalysisSuppressionAttribute(string ruleId)
		{
			_ruleId = ruleId;
		}

		public string RuleId
		{
			get { return _ruleId; }
		}

		public string Justification { get; set; }
	}

	/// <summary>
	/// The ids of the code analysis rules that the design classes suppress.
	/// </summary>
	internal static class CodeAnalysisRuleIds
	{
		public const string TypesShouldBeStaticOrSingleton = "Microsoft.Design:CA1000";
	}
}
