/*
 * Holds a sequence of auth statements and compares policies by the content of those statements
 * rather than by reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Skyline.MessageBus.Auth
{
    public class AuthPolicy
    {
        public IEnumerable<AuthStatement> Statements { get; }

        public AuthPolicy(IEnumerable<AuthStatement> statements)
        {
            Statements = statements ?? throw new ArgumentNullException(nameof(statements));
        }

        /// <summary>
        /// Built from one statement with every constructor argument set to the wildcard "*".
        /// </summary>
        public static AuthPolicy AdminPolicyInfo { get; } = new AuthPolicy(new[]
        {
            new AuthStatement(new[] { "*" }, new[] { "*" }, "*")
        });

        public override bool Equals(object obj)
        {
            // SequenceEqual compares in order, so the same statements listed in a different order
            // make policies unequal. The hash below ignores order, and equal policies still get
            // equal hashes.
            return obj is AuthPolicy policy &&
                   Statements.SequenceEqual(policy.Statements);
        }

        public override int GetHashCode()
        {
            // Simulate a HashSet by using a multiplication operator which is commutative, so it doesn't depend on the order
            int sumOfMappingsHash = 665268994;
            foreach(AuthStatement statement in Statements)
            {
                // Each factor is the statement's hash offset by a constant, and the running
                // product wraps around on overflow in the default unchecked context.
                sumOfMappingsHash *= -1997410482 + EqualityComparer<AuthStatement>.Default.GetHashCode(statement);
            }
            return sumOfMappingsHash;
        }
    }
}
