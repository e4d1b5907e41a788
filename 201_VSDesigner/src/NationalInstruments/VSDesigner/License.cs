using System;

namespace NationalInstruments.VSDesigner
{
	/// <summary>
	/// A licence of the integration: the edition that was bought, an evaluation or a beta. LicenseManager picks it from
	/// Config.Edition; each kind is only a marker, and none holds a key.
	/// </summary>
	public abstract class License
	{
	}

	/// <summary>
	/// The licence used while no bought edition is known: generated code carries the evaluation notice.
	/// </summary>
	public class EvaluationLicense : License
	{
	}

	public class StandardLicense : License
	{
	}

	public class ProfessionalLicense : License
	{
	}

	public class EnterpriseLicense : License
	{
	}

	/// <summary>
	/// A beta licence, valid only within its period. Nothing in the tree grants one or gives its period, so its dates
	/// are unset and it is never valid.
	/// </summary>
	public class BetaLicense : License
	{
		public DateTime BeginDate { get; }

		public DateTime EndDate { get; }
	}
}
