/*
 * Gives certificate operation results integer codes, with zero meaning success and each failure
 * having its own negative value, so a returned number can be matched to a member.
 */
namespace NationalInstruments.Config.Certificates.Models
{
	/// <summary>
	/// The error codes returned by Certificate operations.
	/// </summary>
	public enum CertificateStatusCode   
	{
		Success							= 0,
		InvalidCertificateFile			= -225785,
		WrongCertificateType			= -225786,
        InvalidPrivateKeyFile           = -225787,
		PrivateKeyMismatch				= -225788,
		IncorrectPassword				= -225789,
		InvalidFilesPosted              = -225790,
        CertificateStorageOutOfSpace    = -225791,
        InvalidCertificateID            = -225792,
	}
}
