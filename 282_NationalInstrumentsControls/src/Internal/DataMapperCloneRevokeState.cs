/*
 * A one-way flag: once Revoke is called, Revoked stays true.
 */
namespace NationalInstruments.Controls.Internal {
    internal sealed class DataMapperCloneRevokeState {
        public bool Revoked { get; private set; }

        public void Revoke() {
            Revoked = true;
        }
    }
}
