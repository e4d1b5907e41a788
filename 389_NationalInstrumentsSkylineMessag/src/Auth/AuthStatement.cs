/*
 * Immutable permission statement pairing a list of actions and a list of resources with an
 * optional workspace. Equality compares both lists element by element in order and the workspace
 * by value, and the hash walks the same elements, so equal statements always hash alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.MessageBus.Auth
{
    public class AuthStatement
    {
        /// <summary>
        /// The JsonProperty attribute lets Newtonsoft.Json bind a JSON "resource" key to this
        /// parameter when it deserializes through the constructor.
        /// </summary>
        public AuthStatement(
            IEnumerable<string> actions,
            [JsonProperty("resource")] IEnumerable<string> resources,
            string workspace)
        {
            Actions = actions ?? throw new ArgumentNullException(nameof(actions));
            Resources = resources ?? throw new ArgumentNullException(nameof(resources));
            // Workspace is optional and may be null.
            Workspace = workspace;
        }

        public IEnumerable<string> Actions { get; }

        public IEnumerable<string> Resources { get; }

        public string Workspace { get; }

        public override bool Equals(object obj)
        {
            var policyStatement = obj as AuthStatement;

            return
                policyStatement != null &&
                Actions.SequenceEqual(policyStatement.Actions) &&
                Resources.SequenceEqual(policyStatement.Resources) &&
                Workspace == policyStatement.Workspace;
        }

        public override int GetHashCode()
        {
            var hashCode = -265881034;

            foreach (var action in Actions)
            {
                hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(action);
            }

            foreach (var resource in Resources)
            {
                hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(resource);
            }

            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Workspace);
            return hashCode;
        }
    }
}
