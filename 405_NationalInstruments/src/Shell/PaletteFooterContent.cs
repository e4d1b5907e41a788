using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

// Written new (declared in no part): the command content a document adds below a palette item of its docked palette
// (the docked palette view model shows the visuals of the content of each palette item's unique identifier), and the
// content it adds to the context palette's top shelf (the context palette window shows it above its palettes); 341's
// system diagram document adds its add-hardware launcher to both.
namespace NationalInstruments.Shell
{
    /// <summary>
    /// Command content shown in the docked palette below the item of <see cref="PaletteUniqueId"/>.
    /// </summary>
    public class PaletteFooterContent : RootCommandContent
    {
        /// <summary>Initializes a new instance of the <see cref="PaletteFooterContent"/> class.</summary>
        /// <param name="command">The command of the group.</param>
        /// <param name="paletteUniqueId">The unique identifier of the palette item the content stands below.</param>
        /// <param name="content">The content.</param>
        public PaletteFooterContent(ICommandEx command, string paletteUniqueId, IEnumerable<CommandContent> content)
            : base(command, content)
        {
            PaletteUniqueId = paletteUniqueId;
        }

        /// <summary>Gets the unique identifier of the palette item the content stands below.</summary>
        public string PaletteUniqueId { get; }
    }

    /// <summary>Adds the content of a palette item's footer and of the context palette's top shelf.</summary>
    public static class PaletteFooterContentBuilderHelpers
    {
        private static readonly ICommandEx TopShelfCommand = new ShellRelayCommand { UniqueId = "NI.Shell:ContextPaletteTopShelf" };

        /// <summary>Adds content below a palette item of the docked palette until the result is disposed.</summary>
        /// <param name="context">The context.</param>
        /// <param name="paletteUniqueId">The unique identifier of the palette item.</param>
        /// <returns>The scope of the footer.</returns>
        public static IDisposable AddPaletteFooterContent(ICommandPresentationContext context, string paletteUniqueId)
        {
            return context.AddRootContentBuilder(new PaletteFooterContentBuilder(paletteUniqueId));
        }

        /// <summary>Adds content to the context palette's top shelf until the result is disposed.</summary>
        /// <param name="context">The context.</param>
        /// <returns>The scope of the top shelf.</returns>
        public static IDisposable AddContextPaletteTopShelfPaletteCommandContent(this ICommandPresentationContext context)
        {
            return context.AddRootContentBuilder(new RootCommandContentBuilder { Command = TopShelfCommand });
        }

        /// <summary>Gets the contents added to the context palette's top shelf in a context (none when nothing was).</summary>
        /// <param name="context">The context.</param>
        /// <returns>The contents, in display order.</returns>
        public static IEnumerable<CommandContent> GetContextPaletteTopShelfPaletteCommandContent(CommandVisualFactoryContext context)
        {
            return context?.CommandContents.OfType<RootCommandContent>()
                .Where(root => CommandVisualFactoryContext.SameCommand(root.Command, TopShelfCommand))
                .SelectMany(root => root.Content) ?? Enumerable.Empty<CommandContent>();
        }

        private sealed class PaletteFooterContentBuilder : RootCommandContentBuilder
        {
            private readonly string _paletteUniqueId;

            public PaletteFooterContentBuilder(string paletteUniqueId)
            {
                _paletteUniqueId = paletteUniqueId;
                Command = new ShellRelayCommand { UniqueId = "NI.Shell:PaletteFooter:" + paletteUniqueId };
            }

            protected internal override RootCommandContent CreateContent(IEnumerable<CommandContent> content)
            {
                return new PaletteFooterContent(Command, _paletteUniqueId, content);
            }
        }
    }
}
