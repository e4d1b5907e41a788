namespace NationalInstruments.GuidedHelpFramework.Model
{
    using NationalInstruments.GuidedHelpFramework.Model.Interfaces;
    using System;
    using System.ComponentModel.Composition;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Shared MEF part that signs content bytes and checks signatures with RSA using the
    /// EMSA-PKCS1-v1_5 SHA-256 scheme.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(SigningHelper))]
    public class SigningHelper : IPartImportsSatisfiedNotification, IDisposable
    {
        /// <summary>
        /// The public key, known to everyone.
        /// </summary>
        //RSACrypto addition
        private string _publicKeyXML = "<RSAKeyValue><Modulus>l/LlpPzl51BOPg5ONIaNblzd6VNLqJ0RiWcbQcrFm23QmEcKTtPEgxTe0XEZi4XULqf+DQNMIYbC3DIGmukJxQ==</Modulus><Exponent>AAEAAQ==</Exponent></RSAKeyValue>";
        
        /// <summary>
        /// The private key, used by people maintaining GuidedHelp to sign GuidedHelp content.
        /// </summary>
        private string _privateKeyXML = null;

        private RSA _rsaCrypto;

        [Import(typeof(IConfigTokens))]
        public IConfigTokens ConfigTokens { get; set; }

        /// <summary>
        /// The public key is loaded at construction, so CheckSignature works even when no private
        /// key is configured.
        /// </summary>
        public SigningHelper()
        {
            _rsaCrypto = RSA.Create();
            _rsaCrypto.FromXmlString(_publicKeyXML);
        }

        /// <summary>
        /// The config token holds the private key XML in Base64 of its UTF-8 bytes. When the token
        /// is empty, only checking is possible.
        /// </summary>
        public void OnImportsSatisfied()
        {
            if (!string.IsNullOrEmpty(ConfigTokens.GuidedHelpPrivateKey))
            {
                try
                {
                    var privateKeyBytes = Convert.FromBase64String(ConfigTokens.GuidedHelpPrivateKey);
                    _privateKeyXML = Encoding.UTF8.GetString(privateKeyBytes, 0, privateKeyBytes.Length);
                    _rsaCrypto.FromXmlString(_privateKeyXML);
                }
                catch (Exception) { } // just ignore.
            }
        }

        /// <summary>
        /// Creates a digital signature of hashed data.
        /// </summary>
        /// <param name="data">the data to sign</param>
        /// <returns>signature</returns>
        internal string CreateSignature(byte[] data)
        {
            // Without a private key this returns null instead of a signature.
            if (_privateKeyXML != null)
            {
                var result = _rsaCrypto.SignData(data, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                return Convert.ToBase64String(result);
            }
            else
                return null;
        }

        /// <summary>
        /// Verifies signature.
        /// </summary>
        /// <param name="signature">The signature to verify.</param>
        /// <param name="data">the hashed data to verify.</param>
        /// <returns>True iff signed correctly.</returns>
        internal bool CheckSignature(string signature, byte[] data)
        {
            // A null or empty signature counts as not signed.
            if (string.IsNullOrEmpty(signature)) return false;

            try
            {
                var bytes = Convert.FromBase64String(signature);
                return _rsaCrypto.VerifyData(data, bytes, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            } catch (FormatException)
            {
                return false;
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
        }

        #endregion
    }

}
