using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Shows command content as visuals in a visual collection, and keeps the visuals it made so that showing new content
    /// reuses the visual of a command whose factory can reuse it, puts the visuals in the content's order and removes the
    /// visuals of the commands that are gone. A group's content goes into the collection its layout factory gives for the
    /// group's visual. Written new (declared in no part of this generation) from its callers: the studio window's bars,
    /// the palettes, and the panes of 259, 341, 361, 372 and 373.
    /// </summary>
    public class VisualRecycler
    {
        private readonly Dictionary<IVisualCollectionProvider, List<Entry>> _entries = new Dictionary<IVisualCollectionProvider, List<Entry>>();

        /// <summary>Initializes a new instance of the <see cref="VisualRecycler"/> class.</summary>
        public VisualRecycler()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="VisualRecycler"/> class.</summary>
        /// <param name="gestureLocation">The name of the place its visuals stand in (a bar's root command id).</param>
        public VisualRecycler(string gestureLocation)
        {
        }

        /// <summary>Gets or sets whether the visuals it makes get labels (by default they do).</summary>
        public bool InitialCreateLabel { get; set; } = true;

        /// <summary>Gets or sets the margin of the visuals it makes; null leaves theirs.</summary>
        public System.Windows.Thickness? InitialMargin { get; set; }

        /// <summary>Shows content in a visual collection, reusing the visuals made for it before.</summary>
        /// <param name="provider">The visual collection.</param>
        /// <param name="content">The content, in display order.</param>
        /// <param name="context">The context the commands are attached in.</param>
        public void PopulateVisuals(IVisualCollectionProvider provider, IEnumerable<CommandContent> content, CommandVisualFactoryContext context)
        {
            Populate(provider, content ?? Enumerable.Empty<CommandContent>(), context, null, PlatformVisual.NullVisual);
        }

        /// <summary>Finds the command source of a visual this recycler shows a command in.</summary>
        /// <param name="command">The command.</param>
        /// <param name="show">Whether the visual is brought into view.</param>
        /// <returns>The command source, or null when no visual shows the command.</returns>
        public ICommandSourceEx FindCommandSource(ICommandEx command, bool show)
        {
            var entry = _entries.Values.SelectMany(entries => entries)
                .FirstOrDefault(candidate => CommandVisualFactoryContext.SameCommand(candidate.Command, command)
                    || CommandVisualFactoryContext.SameCommand((candidate.Command as ShellCommandInstance)?.Command, command));
            if (entry == null)
            {
                return null;
            }
            if (show)
            {
                (entry.Visual.Visual as FrameworkElement)?.BringIntoView();
            }
            return entry.Factory.GetCommandSourceForVisual(entry.Visual);
        }

        /// <summary>Finds the command sources of the shown visuals whose commands match a filter.</summary>
        /// <param name="filter">The filter of the commands.</param>
        /// <returns>The command sources; empty when no visual shows a matching command or the visuals are hidden.</returns>
        public IEnumerable<ICommandSourceEx> FindCommandSources(Predicate<ICommandEx> filter)
        {
            return _entries.Values.SelectMany(entries => entries)
                .Where(entry => filter(entry.Command) || ((entry.Command as ShellCommandInstance)?.Command is ICommandEx command && filter(command)))
                .Where(entry => (entry.Visual.Visual as UIElement)?.IsVisible != false)
                .Select(entry => entry.Factory.GetCommandSourceForVisual(entry.Visual))
                .Where(source => source != null)
                .ToList();
        }

        private void Populate(IVisualCollectionProvider provider, IEnumerable<CommandContent> contents, CommandVisualFactoryContext context, VisualLayoutFactory parentLayout, PlatformVisual parentVisual)
        {
            List<Entry> previous;
            previous = _entries.TryGetValue(provider, out previous) ? previous.ToList() : new List<Entry>();
            var shown = new List<Entry>();
            foreach (var content in contents)
            {
                var factory = content.VisualFactory ?? parentLayout?.GetDefaultVisualFactory(content.Command);
                if (factory == null)
                {
                    // No factory, no visual: the bar has no default for the command.
                    continue;
                }
                var entry = previous.FirstOrDefault(candidate => CommandVisualFactoryContext.SameCommand(candidate.Command, content.Command) && factory.CanReuse(candidate.Factory));
                if (entry != null)
                {
                    previous.Remove(entry);
                    entry.Factory.Detach(entry.Visual);
                    entry.Command = content.Command;
                    entry.Factory = factory;
                }
                else
                {
                    var visual = factory.Create(new CreateVisualContext { CreateLabel = InitialCreateLabel });
                    if (visual.IsEmpty)
                    {
                        continue;
                    }
                    if (InitialMargin.HasValue && visual.Visual is System.Windows.FrameworkElement element)
                    {
                        element.Margin = InitialMargin.Value;
                    }
                    entry = new Entry { Command = content.Command, Factory = factory, Visual = visual };
                }
                factory.Attach(content.Command, entry.Visual, context);
                parentLayout?.DescendantAttaching(parentVisual, content.Command, entry.Visual, factory);
                Place(provider, entry.Visual, shown.Count);
                shown.Add(entry);

                var group = content as VisualLayoutCommandContent;
                var layout = factory as VisualLayoutFactory;
                var childProvider = group != null ? layout?.GetVisualCollectionProvider(entry.Visual) : null;
                if (childProvider != null)
                {
                    entry.ChildProvider = childProvider;
                    Populate(childProvider, group.Content, context, layout, entry.Visual);
                }
            }
            foreach (var entry in previous)
            {
                entry.Factory.Detach(entry.Visual);
                Remove(provider, entry.Visual);
                if (entry.ChildProvider != null)
                {
                    // The visuals of a group that is gone go with it.
                    _entries.Remove(entry.ChildProvider);
                }
            }
            _entries[provider] = shown;
        }

        private static void Place(IVisualCollectionProvider provider, PlatformVisual visual, int index)
        {
            var ordered = provider as VisualCollectionProvider;
            if (ordered != null)
            {
                ordered.SetDisplayIndex(visual, index);
                return;
            }
            var list = (provider as CollectionOrderVisualCollectionProvider)?.Collection;
            if (list != null)
            {
                var current = list.IndexOf(visual.Visual);
                if (current != index)
                {
                    if (current >= 0)
                    {
                        list.RemoveAt(current);
                    }
                    list.Insert(Math.Min(index, list.Count), visual.Visual);
                }
            }
        }

        private static void Remove(IVisualCollectionProvider provider, PlatformVisual visual)
        {
            var ordered = provider as VisualCollectionProvider;
            if (ordered != null)
            {
                ordered.Remove(visual);
                return;
            }
            (provider as CollectionOrderVisualCollectionProvider)?.Collection.Remove(visual.Visual);
        }

        private sealed class Entry
        {
            public ICommandEx Command { get; set; }

            public ICommandVisualFactory Factory { get; set; }

            public PlatformVisual Visual { get; set; }

            public IVisualCollectionProvider ChildProvider { get; set; }
        }
    }
}
