/*
 * Named policy resource holding a type, its statements and string properties; three chained
 * constructors build it either from a policy or from raw statements.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.MessageBus.Auth
{
    public class PolicyResource
    {
        public PolicyResource(AuthPolicy authPolicy)
            : this(authPolicy, null, PolicyType.Internal, null)
        {
        }

        /// <summary>
        /// A null authPolicy passes null statements on, which the last constructor rejects with
        /// ArgumentNullException.
        /// </summary>
        public PolicyResource(AuthPolicy authPolicy, string name, PolicyType type, Dictionary<string, string> properties)
            : this(name, type, authPolicy?.Statements, properties)
        {
        }

        public PolicyResource(string name, PolicyType type, IEnumerable<AuthStatement> statements, Dictionary<string, string> properties)
        {
            Name = name;
            Type = type;
            Statements = statements ?? throw new ArgumentNullException(nameof(statements));
            // Missing properties become an empty dictionary, so Properties is never null.
            Properties = properties ?? new Dictionary<string, string>();
        }

        public string Name { get; }

        public PolicyType Type { get; }

        public IEnumerable<AuthStatement> Statements { get; }

        public Dictionary<string, string> Properties { get; }
    }
}
