using System;
using System.Collections.Generic;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A singleton <see cref="IEqualityComparer{QualifiedName}"/> that uses 
    /// <see cref="QualifiedName.EqualsIgnoreResolveUp(QualifiedName)"/> and 
    /// <see cref="EqualityComparer{QualifiedName}.GetHashCode(QualifiedName)"/>.  
    /// 
    /// This means that it will ignore any <see cref="QualifiedName.ResolveUps"/>; all
    /// other parts of the <see cref="QualifiedName"/> are compared and the <see cref="GetHashCode(QualifiedName)"/>
    /// method will take the same number and order of ResolveUps into account.
    /// </summary>
    public class QualifiedNameIgnoreResolveUpComparer : EqualityComparer<QualifiedName>
    {
        private static readonly Lazy<QualifiedNameIgnoreResolveUpComparer> _instance = 
            new Lazy<QualifiedNameIgnoreResolveUpComparer>(() => new QualifiedNameIgnoreResolveUpComparer());

        private QualifiedNameIgnoreResolveUpComparer()
        {
        }

        /// <summary>
        /// The singleton instance of the comparer.
        /// </summary>
        public static QualifiedNameIgnoreResolveUpComparer Instance { get { return _instance.Value; } }

        /// <inheritdoc />
        public override bool Equals(QualifiedName x, QualifiedName y)
        {
            // A null x throws; only a null y is passed on to EqualsIgnoreResolveUp.
            return x.EqualsIgnoreResolveUp(y);
        }

        /// <inheritdoc />
        public override int GetHashCode(QualifiedName obj)
        {
            // Uses the name's normal hash, so names that differ only in resolve-ups should hash
            // alike for the dictionary to find them.
            return obj.GetHashCode();
        }
    }
}
