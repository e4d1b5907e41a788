/*
 * Immutable, identified set of auth statements. A null id or null statements raises
 * ArgumentNullException, but an empty id or an empty sequence is accepted.
 */
using System.Collections.Generic;

namespace NationalInstruments.Skyline.MessageBus.Auth
{
    public sealed class AuthPolicyTemplate
    {
        public AuthPolicyTemplate(string id, IEnumerable<AuthStatement> statements)
        {
            Id = id ?? throw new System.ArgumentNullException(nameof(id));
            Statements = statements ?? throw new System.ArgumentNullException(nameof(statements));
        }

        public string Id { get; }

        public IEnumerable<AuthStatement> Statements { get; }
    }
}
