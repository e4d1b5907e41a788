namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// Represents a rule to map a prefix to an xmlns and and local type name to a new one.
    /// </summary>
    public sealed class NameMappingRule
    {
        /// <summary>
        /// Gets and sets the old xmlns that this rule matches
        /// </summary>
        public string OldXmlns
        {
            get;
            set;
        }

        /// <summary>
        /// Gets and sets the new xmlns that this rule maps to 
        /// </summary>
        public string NewXmlns
        {
            get;
            set;
        }

        /// <summary>
        /// Gets and sets the old local type name this rule matches
        /// </summary>
        public string OldName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets and sets the new local type name this rule maps to
        /// </summary>
        public string NewName
        {
            get;
            set;
        }

        /// <summary>
        /// Determines if this rule matches a full local type name
        /// </summary>
        public bool Match(NameWithNamespace name)
        {
            // A rule with neither old value set matches nothing, not everything. A null field acts
            // as a wildcard.
            if (OldXmlns != null || OldName != null)
            {
                return (OldXmlns == null || OldXmlns == name.Namespace) &&
                    (OldName == null || OldName == name.Name);
            }
            return false;
        }

        /// <summary>
        /// Determines if this rule matches only the namespace of the local type name
        /// </summary>
        public bool MatchNamespace(NameWithNamespace name)
        {
            // Only rules without OldName qualify, so a name-specific rule never rewrites
            // attributes or properties.
            return (OldName == null && OldXmlns != null && name.Namespace == OldXmlns);
        }

        /// <summary>
        /// Replaces the full local type name with a new name
        /// </summary>
        public NameWithNamespace Replace(NameWithNamespace name)
        {
            // A null new field keeps the original part. For example, NewXmlns "b" with NewName
            // null maps Foo in "a" to Foo in "b".
            if (NewXmlns != null || NewName != null)
            {
                return new NameWithNamespace(NewName ?? name.Name, NewXmlns ?? name.Namespace);
            }
            // Returns the same instance, not a copy, when the rule has nothing to replace.
            return name;
        }
    }
}
