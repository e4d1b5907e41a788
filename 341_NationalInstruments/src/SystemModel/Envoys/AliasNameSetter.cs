using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using Symbols = NationalInstruments.SystemModel.Symbols;

namespace NationalInstruments.SystemModel.Envoys
{
    /// <summary>
    /// This class provides alias name functionality that determines if content needs to be renamed or refactored given an enovy name
    /// </summary>
    public class AliasNameSetter
    {
        #region Fields

        internal const string RequiresRefactorErrorMessage = "This content must be renamed by calling RefactorAndRenameAsync or RefactorAndRenameOnUI.";

        private DynamicPropertySymbol<string> _symbol;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Constructs an AliasNameSetter over the specified ISystemModelContent
        /// </summary>
        /// <param name="content">The content on which to set the alias value</param>
        public AliasNameSetter(ISystemModelContent content)
        {
            _symbol = Symbols.AliasName;
            Content = content;
            Facade = content.FindSystemModelFacade();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the property symbol
        /// </summary>
        public DynamicPropertySymbol<string> Symbol
        {
            get
            {
                return _symbol;
            }

            set
            {
                // Any symbol other than the alias name itself must report alias name
                // synchronization support, so a rename through this setter always lands on a
                // name-like symbol.
                if (value != Symbols.AliasName &&
                    !value.SupportsAliasNameSynchronization())
                {
                    throw new ArgumentException("The symbol must support alias name synchronization (or be the alias name).");
                }

                _symbol = value;
            }
        }

        /// <summary>
        /// Gets the System Model content
        /// </summary>
        public ISystemModelContent Content
        {
            get;
        }

        /// <summary>
        /// Gets an <see cref="IFacade"/> associated with the content
        /// </summary>
        protected IFacade Facade
        {
            get;
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Renames the symbol associated with this content without refactoring to the specifed name
        /// </summary>
        /// <param name="newName">Name to set the content's name to</param>
        public void RenameWithoutRefactor(string newName)
        {
            // A rename that needs a refactor is refused; it must go through the refactor setter.
            var envoy = Content.GetInternalsIfDefinedOrDesktopHost().GetAssociatedEnvoy();
            if (!CanRenameWithoutRefactor(envoy, newName))
            {
                throw new InvalidOperationException(RequiresRefactorErrorMessage);
            }

            Rename(newName);
        }

        /// <summary>
        /// Determines whether a content can be renamed without requiring a refactor.
        /// This is a server-side only API.
        /// </summary>
        /// <param name="envoy">The envoy attached to the content's owner.</param>
        /// <param name="newName">The new name.</param>
        /// <returns>True if the rename can be done without requiring a refactor, false otherwise.</returns>
        protected virtual bool CanRenameWithoutRefactor(Envoy envoy, string newName)
        {
            return !RequiresRefactor(envoy, newName);
        }

        /// <summary>
        /// Renames the ISystemModelContent in the internal Definition
        /// </summary>
        /// <param name="newName">Name to rename the SMC to.</param>
        protected void Rename(string newName)
        {
            // The contents are gathered first so that a derived setter can widen the rename to
            // related contents, and every one of them gets the same new name.
            IEnumerable<ISystemModelContent> contentsToRename = FindAllContentsToRename();
            // The system facade path uses the unsafe setters, while any other facade goes through
            // the ordinary SetValue.
            var systemFacade = Facade as NationalInstruments.SourceModel.SystemFacade;
            if (systemFacade != null)
            {
                RenameUsingSystemFacade(systemFacade, contentsToRename, newName);
            }
            else
            {
                RenameUsingModelFacade(contentsToRename, newName);
            }
        }

        /// <summary>
        /// This is true when the symbol is the alias name or is the very symbol instance that the
        /// content's first envoy management service names for synchronization. It is false when the
        /// content has no such service.
        /// </summary>
        private bool SymbolToSetIsSynchronizedWithAliasName()
        {
            return Symbol == Symbols.AliasName || ReferenceEquals(
                Symbol,
                Content.GetInternalsIfDefined().QueryService<IEnvoyManagementService>().FirstOrDefault()?.AliasNameSynchronizationSymbol);
        }

        private void RenameUsingSystemFacade(NationalInstruments.SourceModel.SystemFacade systemFacade, IEnumerable<ISystemModelContent> contentsToRename, string newName)
        {
            foreach (var target in contentsToRename)
            {
                // The synchronized case goes through SetAliasNameUnsafe so the alias name and the
                // symbol stay in step in one call.
                if (SymbolToSetIsSynchronizedWithAliasName())
                {
                    systemFacade.SetAliasNameUnsafe(target, newName);
                }
                else
                {
                    systemFacade.SetValueUnsafe(target, Symbol, newName);
                }
            }
        }

        private void RenameUsingModelFacade(IEnumerable<ISystemModelContent> contentsToRename, string newName)
        {
            // With no facade at all, the rename does nothing.
            if (Facade != null)
            {
                foreach (var target in contentsToRename)
                {
                    Facade.SetValue(target, Symbol, newName);
                    // A synchronized symbol other than the alias name also writes the alias name,
                    // so the two values never drift apart. When the symbol is the alias name, the
                    // second write is skipped because the first one already set it.
                    if (Symbol != Symbols.AliasName && SymbolToSetIsSynchronizedWithAliasName())
                    {
                        Facade.SetValue(target, Symbols.AliasName, newName);
                    }
                }
            }
        }

        /// <summary>
        /// Finds other contents that also need to be renamed besides the one defined by the setter
        /// </summary>
        /// <returns>The contents to rename</returns>
        protected virtual IEnumerable<ISystemModelContent> FindAllContentsToRename()
        {
            return Content.ToEnumerable();
        }

        /// <summary>
        /// Checks if the new name is not equal to the envoy name, and also alias name is SMC name. If so, the envoy will
        /// need to be refactored before we change the name.
        /// This is a server-side only API.
        /// </summary>
        /// <param name="envoy">Envoy is used to get old name to compare to a potential new name</param>
        /// <param name="newName">Potential new name</param>
        /// <returns>True, if the new name is not equal to the envoy name. False otherwise</returns>
        protected bool RequiresRefactor(Envoy envoy, string newName)
        {
            // Content without an envoy has nothing to refactor.
            if (envoy == null)
            {
                return false;
            }

            if (!SymbolToSetIsSynchronizedWithAliasName())
            {
                return false;
            }

            var facade3 = Facade as EnvoyFacadeManager;
            // The comparison ignores case, so a change such as "Port" to "port" never requires a
            // refactor. A facade that is not an EnvoyFacadeManager also never requires one.
            return facade3 != null && facade3.EnvoyNameIsNotEqual(envoy, newName, StringComparison.OrdinalIgnoreCase) && Content.RequiresRefactor();
        }

        #endregion Methods
    }
}
