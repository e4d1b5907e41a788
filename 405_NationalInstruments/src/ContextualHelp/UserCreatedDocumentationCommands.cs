using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

// Written new (declared in no part): the configuration pane's editors of the documentation users write on elements
// (their description and info tip, UserCreatedDocumentation, and a definition's custom title), which the configuration
// panes of 295, 307, 341, 351 and 381 add, and 219's HTML controls take the info tip out of.
namespace NationalInstruments.ContextualHelp
{
    /// <summary>
    /// The commands that edit the documentation users write on elements.
    /// </summary>
    public static class UserCreatedDocumentationCommands
    {
        /// <summary>The text box of an element's description (its context help text).</summary>
        public static readonly ICommandEx DescriptionCommand = new ElementsPropertySymbolCommand(UserCreatedDocumentation.GetPropertySymbol(HelpTypes.ContextHelp))
        {
            LabelTitle = LocalizedStrings.ConfigurationPaneCommands_DescriptionGroupCommandLabel,
            UniqueId = "NI.UserCreatedDocumentationCommands:DescriptionCommand"
        };

        /// <summary>The text box of an element's info tip.</summary>
        public static readonly ICommandEx InfoTipCommand = new ElementsPropertySymbolCommand(UserCreatedDocumentation.GetPropertySymbol(HelpTypes.InfoTip))
        {
            LabelTitle = LocalizedStrings.ConfigurationPaneCommands_InfoTipGroupCommandLabel,
            UniqueId = "NI.UserCreatedDocumentationCommands:InfoTipCommand"
        };

        /// <summary>The text box of a definition's custom title (empty: its default title).</summary>
        public static readonly ICommandEx CustomTitleCommand = new ElementsPropertySymbolCommand(Definition.CustomTitlePropertySymbol)
        {
            LabelTitle = LocalizedStrings.ConfigurationPaneCommands_CustomTitleCommandLabel,
            UniqueId = "NI.UserCreatedDocumentationCommands:CustomTitleCommand"
        };

        /// <summary>
        /// Binds a property of the elements in its parameter (else of the selection's models) to its text box.
        /// </summary>
        private sealed class ElementsPropertySymbolCommand : PropertySymbolCommand
        {
            private IEnumerable<Element> _attachedElements;

            public ElementsPropertySymbolCommand(PropertySymbol symbol)
                : base(symbol)
            {
            }

            public override IEnumerable<Element> GetSelectedModelsWithSymbols(IEnumerable<IViewModel> selection, IEnumerable<Element> selectedModels)
            {
                return _attachedElements ?? selectedModels;
            }

            public override void AttachToVisual(PlatformVisual visual, ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
            {
                _attachedElements = parameter?.Parameter as IEnumerable<Element>;
                try
                {
                    base.AttachToVisual(visual, parameter, selection, host, site);
                }
                finally
                {
                    _attachedElements = null;
                }
            }
        }
    }

    /// <summary>
    /// Adds the editors of the documentation users write on elements to a configuration pane.
    /// </summary>
    public static class ContentUserCreatedDocumentationCommands
    {
        /// <summary>Adds the description and info tip of an element, in the documentation group.</summary>
        /// <param name="context">The configuration pane's content.</param>
        /// <param name="element">The element.</param>
        public static void AddUserCreatedDocumentationCommandContent(this ICommandPresentationContext context, Element element)
        {
            context.AddUserCreatedDocumentationCommandContent(ConfigurationPaneCommands.DocumentationGroupCommand, element);
        }

        /// <summary>Adds the description and info tip of an element, in a group.</summary>
        /// <param name="context">The configuration pane's content.</param>
        /// <param name="group">The group.</param>
        /// <param name="element">The element.</param>
        public static void AddUserCreatedDocumentationCommandContent(this ICommandPresentationContext context, ICommandEx group, Element element)
        {
            AddCommandContent(context, group, element == null ? new Element[0] : new[] { element });
        }

        /// <summary>
        /// Adds the description and info tip of a collection's elements (each item an element, or a view model of one),
        /// edited together, in the documentation group; nothing when an item has no element.
        /// </summary>
        /// <typeparam name="T">The type of the items.</typeparam>
        /// <param name="context">The configuration pane's content.</param>
        /// <param name="items">The items.</param>
        public static void AddUserCreatedDocumentationCommandContentForCollection<T>(this ICommandPresentationContext context, IEnumerable<T> items)
        {
            var elements = items.Select(item => item as Element ?? (item as IViewModel)?.Model as Element).ToList();
            AddCommandContent(context, ConfigurationPaneCommands.DocumentationGroupCommand, elements.Contains(null) ? new Element[0] : elements);
        }

        /// <summary>Adds the custom title of a definition, in a group; nothing for an element that is no definition.</summary>
        /// <param name="context">The configuration pane's content.</param>
        /// <param name="group">The group.</param>
        /// <param name="element">The element.</param>
        public static void AddSetCustomTitleCommands(this ICommandPresentationContext context, ICommandEx group, Element element)
        {
            if (element is Definition)
            {
                using (context.AddGroup(group))
                {
                    context.Add(UserCreatedDocumentationCommands.CustomTitleCommand.SetParameter(new[] { element }), TextBoxFactory.ForConfigurationPane);
                }
            }
        }

        private static void AddCommandContent(ICommandPresentationContext context, ICommandEx group, IReadOnlyCollection<Element> elements)
        {
            if (elements.Count == 0)
            {
                return;
            }
            using (context.AddGroup(group))
            {
                context.Add(UserCreatedDocumentationCommands.DescriptionCommand.SetParameter(elements), TextBoxFactory.ThreeLineTextBox);
                context.Add(UserCreatedDocumentationCommands.InfoTipCommand.SetParameter(elements), TextBoxFactory.ForConfigurationPane);
            }
        }
    }
}
