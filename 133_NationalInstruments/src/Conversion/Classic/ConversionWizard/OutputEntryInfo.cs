/*
 * A node in the wizard's output tree, one per converted file or folder. The constructor keeps only
 * not-converted and source-file messages and sets HasAbort from them. The tooltip and icon are
 * derived from those messages, the file type and the expanded state. AddChild places a descendant
 * by splitting its path relative to this node and creating folder nodes for missing directories,
 * and the recursive walkers then visit the finished tree.
 */
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.Conversion;
using NationalInstruments.Restricted.Conversion.Classic.ConversionWizard;
using NationalInstruments.VI;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
   public class OutputEntryInfo : INotifyPropertyChanged
   {
      /// <summary>
      /// Names passed to PropertyChanged; they must match the property names the view binds to.
      /// </summary>
      internal const string IsExpandedPropertyName = "IsExpanded";
      internal const string IsVisiblePropertyName = "IsVisible";
      internal const string SourcePropertyName = "Source";


      private readonly ObservableCollection<OutputEntryInfo> _childOutputEntries = new ObservableCollection<OutputEntryInfo>();
      private readonly List<String> _topLevelItems = new List<string>();

      /// <summary>
      /// Nodes start expanded and visible.
      /// </summary>
      private bool _isExpanded = true;
      private bool _isVisible = true;
      public OutputEntryInfo(LVPath nextGenFilePath, String name,
         FileType fileType, IEnumerable<ConversionMessage> conversionMessages,
         IEnumerable<String> topLevelItems)
      {
         NextGenFilePath = nextGenFilePath;
         FileType = fileType;
         Name = name;
         // Messages carrying neither tag are dropped here, so they appear neither in the tooltip
         // nor in the error icon.
         ConversionMessages = conversionMessages.Where(m =>
             m.MessageTags.Contains(MessageTag.NotConverted) ||
             m.MessageTags.Contains(MessageTag.SourceFile)).ToList();
         // True when at least one kept message exists. For example, a single NotConverted message
         // makes the node show the error icon.
         HasAbort = ConversionMessages.Any();
         // ToList takes a copy, so later changes to the caller's sequence do not alter the
         // tooltip.
         _topLevelItems = topLevelItems.ToList();
      }
      public OutputEntryInfo(LVPath nextGenFilePath,
         FileType fileType, IEnumerable<ConversionMessage> conversionMessages,
         IEnumerable<String> topLevelItems)
         : this(nextGenFilePath, LVPathHelper.GetFileName(nextGenFilePath), fileType, conversionMessages, topLevelItems)
      {
      }
      public event PropertyChangedEventHandler PropertyChanged;
      protected virtual void OnPropertyChanged(string name)
      {
         // Copying the handler to a local avoids a race with unsubscription between the null check
         // and the call.
         var handler = PropertyChanged;
         if (handler != null)
         {
            handler(this, new PropertyChangedEventArgs(name));
         }
      }
      public LVPath NextGenFilePath { get; set; }
      public String Name { get; set; }
      public Boolean HasAbort { get; private set; }

      public String ToolTip
      {
         get
         {
            // Messages "A" and "B" with referencing item "X" give "A" and "B", a blank line, then
            // "Referenced by:" and "X", each on its own line. With neither messages nor references
            // the result is an empty string.
            string contextInfo = String.Join(Environment.NewLine, ConversionMessages.Select(x => x.Text));
            if (!string.IsNullOrEmpty(contextInfo))
            {
               contextInfo += Environment.NewLine + Environment.NewLine;
            }
            if (_topLevelItems.Any())
            {
               contextInfo += "Referenced by:" + Environment.NewLine + string.Join(Environment.NewLine, _topLevelItems);
            }
            return contextInfo;
         }
      }
      public List<ConversionMessage> ConversionMessages { get; private set; }
      public Boolean IsExpanded
      {
         get { return _isExpanded; }
         set
         {
            if (value != _isExpanded)
            {
               _isExpanded = value;
               OnPropertyChanged(IsExpandedPropertyName);
               // Source is raised as well because a folder's icon depends on the expanded state.
               OnPropertyChanged(SourcePropertyName);
            }
         }
      }
      public Boolean IsVisible
      {
         get { return _isVisible; }
         set
         {
            if (value != _isVisible)
            {
               _isVisible = value;
               OnPropertyChanged(IsVisiblePropertyName);
            }
         }
      }
      public RenderDataCollection Source
      {
         get
         {
            // The error icon takes precedence over any type-specific icon. Each read loads the
            // image again.
            if (HasAbort)
            {
               return RenderDataCollection.LoadFrom(new NationalInstruments.SourceModel.ResourceUri(typeof(ConversionResourceKey), @"Classic/ConversionWizard/Resources/ErrorRed_16x16.xml").Uri);
            }
            switch (FileType)
            {
               case FileType.Folder:
                  if (_isExpanded)
                  {
                     return RenderDataCollection.LoadFrom(new NationalInstruments.SourceModel.ResourceUri(typeof(PlatformFrameworkResourceKey), @"ProjectExplorer/Images/FolderExpanded_16x16.png").Uri);
                  }
                  return RenderDataCollection.LoadFrom(new NationalInstruments.SourceModel.ResourceUri(typeof(PlatformFrameworkResourceKey), @"ProjectExplorer/Images/Folder_16x16.png").Uri);
               case FileType.LabVIEWVI:
                  return RenderDataCollection.LoadFrom(new NationalInstruments.SourceModel.ResourceUri(typeof(VIResourceKey), @"Design/Presentation/Resources/VI_16x16.xml").Uri);
               case FileType.LabVIEWProject:
                  return RenderDataCollection.LoadFrom(new NationalInstruments.SourceModel.ResourceUri(typeof(PlatformFrameworkResourceKey), @"ProjectExplorer/Images/ProjectRoot_16x16.png").Uri);
               // FileType.None has no icon.
               case FileType.None:
                  return null;
               default:
                  return RenderDataCollection.LoadFrom(new NationalInstruments.SourceModel.ResourceUri(typeof(PlatformFrameworkResourceKey), @"ProjectExplorer/Images/ExternalDocument_16x16.png").Uri);
            }
         }
      }
      public FileType FileType { get; set; }
      public ObservableCollection<OutputEntryInfo> ChildOutputEntries
      {
         get { return _childOutputEntries; }
      }
      internal void AddChild(OutputEntryInfo newChild)
      {
         var newChildPath = newChild.NextGenFilePath;
         // Null or invalid paths are ignored without error.
         if (LVPathHelper.IsNullOrInvalid(newChildPath)) { return; }

         // The child's path must begin with this node's path, compared ordinally and
         // case-sensitively, or an ArgumentException is thrown.
         if (!LVPathHelper.StartsWith(newChildPath, NextGenFilePath, StringComparison.Ordinal))
         {
            throw new ArgumentException("Entry does not belong under this path");
         }

         // For this node at path P and a child at P, separator, "a", separator, "b.vi", the prefix
         // P is removed and the leading separators are trimmed. The rest is split into "a" and
         // "b.vi".
         var remainingPathElements = LVPathHelper.SplitToString(
            LVPathHelper.TrimStart(LVPathHelper.Substring(newChildPath, LVPathHelper.Length(NextGenFilePath)),
            LongPath.DirectorySeparatorChar), LongPath.DirectorySeparatorChar);
         // A child whose path equals this node's path leaves nothing to split and is not added.
         if (remainingPathElements.Any())
         {
            AddChild(remainingPathElements, newChild);
         }
      }
      private void AddChild(IEnumerable<String> relativePathElements, OutputEntryInfo newChild)
      {
         // A single remaining element is the child itself, so it is added at this level.
         if (relativePathElements.Count() == 1)
         {
            ChildOutputEntries.Add(newChild);
            return;
         }
         var currentElement = relativePathElements.First();
         // Intermediate folders are matched by Name using case-sensitive comparison.
         var matchingChild = ChildOutputEntries.FirstOrDefault(e => e.Name.Equals(currentElement));
         if (matchingChild == null)
         {
            // A missing folder is created as a Folder node with no messages or references, so it
            // shows a plain folder icon.
            matchingChild = new OutputEntryInfo(LVPathHelper.Combine(NextGenFilePath, currentElement), FileType.Folder,
               new List<ConversionMessage>(), Enumerable.Empty<string>());
            ChildOutputEntries.Add(matchingChild);
         }
         // Recurses with the first element consumed. In the example above, "a" is found or created
         // here and "b.vi" is then added under it.
         matchingChild.AddChild(relativePathElements.Skip(1), newChild);
      }
      public void UpdateSelfAndChildren(Action<OutputEntryInfo> updateAction)
      {
         // Pre-order, depth-first: each node is updated before its children.
         updateAction(this);
         ChildOutputEntries.ForEach(i => i.UpdateSelfAndChildren(updateAction));
      }
      public bool AnyOfSelfAndChildren(Func<OutputEntryInfo, bool> predicate)
      {
         // Stops at the first node for which the predicate is true.
         return predicate(this) || ChildOutputEntries.Any(i => i.AnyOfSelfAndChildren(predicate));
      }
   }
}
