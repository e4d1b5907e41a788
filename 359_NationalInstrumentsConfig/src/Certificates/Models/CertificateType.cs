namespace NationalInstruments.Config.Certificates.Models
{
	/// <summary>
	/// The kind of a certificate.
	/// </summary>
	public enum CertificateType
	{
		/// <summary>
		/// Values are fixed numbers, so reordering members would change what stored or transmitted
		/// values mean.
		/// </summary>
		RootCertificateAuthority			= 0,
		IntermediateCertificateAuthority	= 1,
		ClientCertificate					= 2,
	}
}
