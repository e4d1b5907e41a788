using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Restricted.SystemModel.Envoys;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Sets the alias name of a <see cref="ISystemModelContent"/>'s
    /// parent <see cref="Envoy"/>.
    /// </summary>
    public class AliasNameSetter
    {
        internal static readonly string RequiresRefactorErrorMessage =
            LocalizationHelpers.NotLocalized(
                "This content must be renamed by calling RefactorAndRenameAsync or RefactorAndRenameOnUI.");

        /// <summary>
        /// Builds an <see cref="AliasNameSetter"/>.
        /// </summary>
        public AliasNameSetter(ISystemModelContent content)
        {
            Content = content;
            // The facade is looked up once at construction; if the content later moves to another
            // facade, this setter still uses the old one.
            Facade = content.FindSystemModelFacade();
        }

        /// <summary>
        /// The SystemModelContent whose alias name to set.
        /// </summary>
        protected ISystemModelContent Content { get; }

        /// <summary>
        /// The SystemModelFacade that owns this content.
        /// </summary>
        protected IFacade Facade { get; }

        /// <summary>
        /// Sets the alias name of <see cref="ISystemModelContent"/>'s
        /// parent <see cref="Envoy"/> without doing a refactor.
        /// </summary>
        /// <param name="newAliasName">The new alias name.</param>
        public void RenameWithoutRefactor(string newAliasName)
        {
            // The associated envoy is checked for a required refactor before
            // the rename.
            var envoy = EnvoyManagementUtilities.GetAssociatedEnvoy(InternalsHelper.GetInternalsIfDefinedOrDesktopHost(Content));
            if (RequiresRefactor(envoy, newAliasName))
            {
                throw new System.InvalidOperationException(RequiresRefactorErrorMessage);
            }
            Rename(newAliasName);
        }

        /// <summary>
        /// Sets the alias name of <see cref="ISystemModelContent"/>'s
        /// parent <see cref="Envoy"/>.
        /// If the Envoy must be refactored during rename and the refactor
        /// has not been done, calling this method will throw an exception.
        /// </summary>
        /// <param name="newAliasName">The new alias name.</param>
        protected void Rename(string newAliasName)
        {
            // A system facade sets the alias directly, bypassing the refactor check that the
            // generic property path may apply.
            if (Facade is SystemFacade systemFacade)
            {
                systemFacade.SetAliasNameUnsafe(Content, newAliasName);
                return;
            }

            // With no facade found, the rename silently does nothing.
            Facade?.SetValue(Content, Symbols.AliasName, newAliasName);
        }

        /// <summary>
        /// Returns true if rename would cause a refactor.
        /// </summary>
        protected bool RequiresRefactor(Envoy envoy, string newAliasName)
        {
            // All three must hold: an envoy facade manager, a name that actually differs from the
            // alias, and content that itself needs a refactor. Any other facade type never
            // requires one.
            return Facade is EnvoyFacadeManager envoyManager
                && envoyManager.EnvoyNameDiffersFromAliasName(envoy, newAliasName)
                && this.Content.RequiresRefactor();
        }
    }
}
