/*
 * Defines the source file document exported for package interfaces, created non-shared so each
 * request gets a new instance, and it supplies no default edit controls.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Design
{
   /// <summary>
   /// The package interface documentation for the ComponentEditor
   /// </summary>
   [Export(typeof(SourceFileDocument))]
   [PartCreationPolicy(CreationPolicy.NonShared)]
   public class PackageInterfaceDocument : SourceFileDocument
   {
      /// <inheritdoc/>
      protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
      {
         // No default edit controls are created, so the document opens with an empty set of
         // editors.
         return Enumerable.Empty<IDocumentEditControlInfo>();
      }
   } //class PackageInterfaceDocument
} //namespace
