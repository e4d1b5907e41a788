/*
 * Holds compile-time constants, a link-demand security action and a hex-encoded public key string,
 * which attribute arguments elsewhere can reference because both are const.
 */
namespace NationalInstruments.RecipeProcessor
{
    public class Config
    {
        public const System.Security.Permissions.SecurityAction SecurityAction = System.Security.Permissions.SecurityAction.LinkDemand;

        public const string PublicKey = "00240000048000009400000006020000002400005253413100040000010001003300e3b6e53c2622ef3c5fde7236accaa9e8c5822414a8ecceff394f62385c7127ab095742b0c800d37f6a83bedf5326e161b4bd5a01034663195410c6bdf9ae6cc9f4dcb119964e7f60bd0f885fbdb99b71f8e3f54fbe1b78d45822cad8fee6db73e75b1e3d9083bfaad701a28ba849854c1944f3b788835ff4a8010138a5b1";

        /// <summary>
        /// Protected constructor keeps outside code from creating instances while still letting
        /// derived classes be built.
        /// </summary>
        protected Config()
        {
        }
    }
}
