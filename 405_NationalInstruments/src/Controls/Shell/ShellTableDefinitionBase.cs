using System;
using System.Windows;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// Base of the column, row and cell definitions of a <see cref="ShellTable"/>. A definition is sealed when the table
    /// applies its template; after that its setters throw.
    /// </summary>
    public abstract class ShellTableDefinitionBase : DependencyObject
    {
        /// <summary>
        /// Gets whether the definition is sealed.
        /// </summary>
        public bool IsSealed { get; private set; }

        /// <summary>
        /// Throws when the definition is sealed; every setter calls it before changing the definition.
        /// </summary>
        protected void VerifyNotSealed()
        {
            if (IsSealed)
            {
                throw new InvalidOperationException("Cannot change a table definition after the table is initialized.");
            }
        }

        /// <summary>
        /// Seals the definition and the definitions it holds.
        /// </summary>
        internal void Seal()
        {
            if (IsSealed)
            {
                return;
            }
            IsSealed = true;
            OnSealed();
        }

        /// <summary>
        /// Called once when the definition is sealed, to seal the definitions it holds.
        /// </summary>
        protected virtual void OnSealed()
        {
        }
    }
}
