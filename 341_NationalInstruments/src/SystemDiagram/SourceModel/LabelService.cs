using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.SystemDiagram.SourceModel
{
   /// <summary>
   /// Base class for label services.
   /// Main or sub labels are available by default for all modules.
   /// Device and chassis may offer different or more options than default.
   /// </summary>
   public abstract class LabelService
   {
      /// <summary>
      /// Value for alias name live parameter.
      /// </summary>
      public const string LiveAliasName = "$aliasName";

      /// <summary>
      /// Value for model name live parameter.
      /// </summary>
      public const string LiveModelName = "$modelName";

      /// <summary>
      /// Value for product family live parameter.
      /// </summary>
      public const string LiveProductFamily = "$productFamily";

      /// <summary>
      /// Value for serial number live parameter.
      /// </summary>
      public const string LiveSerialNumber = "$serialNumber";

      /// <summary>
      /// Value for hardware name live parameter.
      /// </summary>
      public const string LiveHardwareName = "$hardwareName";

      /// <summary>
      /// Value for combined hardware name and model name.
      /// </summary>
      public const string LiveHardwareNameAndModelName = "$hardwareName, $modelName";

      /// <summary>
      /// Alias name, serial number and hardware alias are the symbols that, by default, trigger a
      /// label refresh for both the main label and the sub label.
      /// </summary>
      private static readonly DynamicPropertySymbol[] _mainLabelSymbols = new[] { SystemModel.Symbols.AliasName, DiscoverySymbols.SerialNumber, DiscoverySymbols.HardwareAlias };

      /// <summary>
      /// Gets the default value of a diagram label.
      /// </summary>
      /// <param name="content">The system document to get the label for.</param>
      /// <returns>The desired default label value.</returns>
      public static string GetDefaultDiagramLabelValue(ISystemModelContent content) => content?.QueryService<LabelService>().Select(x => x.GetDefaultDiagramLabelValueCore(content)).FirstOrDefault(x => !string.IsNullOrEmpty(x)) ?? string.Empty;

      /// <summary>
      /// Allows implementers to define the default diagram label text in order to override default behavior when <see cref="GetDefaultDiagramLabelValue"/> is called.
      /// This is particularly useful with the hardware diagram child content.
      /// </summary>
      /// <param name="content">The content to get the default diagram label for.</param>
      /// <returns>The default diagram label.</returns>
      protected virtual string GetDefaultDiagramLabelValueCore(ISystemModelContent content) => GetDefaultLabelValue(content);

      /// <summary>
      /// Gets the default value of the main diagram label.
      /// </summary>
      /// <param name="content">The system document to get the label for.</param>
      /// <returns>The desired default label value.</returns>
      public static string GetDefaultLabelValue(ISystemModelContent content) => content?.QueryService<LabelService>().Select(x => x.GetDefaultLabelValueCore(content)).FirstOrDefault(x => !string.IsNullOrEmpty(x)) ?? string.Empty;

      /// <summary>
      /// Allow subclasses to implement the default value of main diagram label.
      /// </summary>
      /// <param name="content">The system document to get the label for.</param>
      /// <returns>The desired default label value.</returns>
      protected virtual string GetDefaultLabelValueCore(ISystemModelContent content) => string.Empty;

      /// <summary>
      /// Gets the default value of the secondary diagram label.
      /// </summary>
      /// <param name="content">The system document to get the label for.</param>
      /// <returns>The desired default label value.</returns>
      public static string GetDefaultSubLabelValue(ISystemModelContent content) => content?.QueryService<LabelService>().Select(x => x.GetDefaultSubLabelValueCore(content)).FirstOrDefault(x => !string.IsNullOrEmpty(x)) ?? string.Empty;

      /// <summary>
      /// Allow subclasses to implement the default value of sub-label.
      /// </summary>
      /// <param name="content">The system document to get the label for.</param>
      /// <returns>The desired default label value.</returns>
      protected virtual string GetDefaultSubLabelValueCore(ISystemModelContent content) => string.Empty;

      /// <summary>
      /// Gets the options the user can choose from for a label or a sub-label..
      /// </summary>
      /// <param name="content">The system document to get the options for.</param>
      /// <returns>Enumeration of options available to the user.</returns>
      public static IEnumerable<LabelOption> GetLabelOptions(ISystemModelContent content)
      {
         IEnumerable<LabelOption> result = Enumerable.Empty<LabelOption>();
         // Services are visited in reverse, so the first-queried service is applied last and can
         // add to or replace the options of the others.
         foreach (LabelService labelService in content.QueryService<LabelService>().Reverse())
         {
            result = labelService.GetLabelOptionsCore(content, result);
         }

         // Options are sorted by visible name, so the order from the services does not reach the
         // user.
         return result.OrderBy(x => x.VisibleName);
      }

      /// <summary>
      /// Allows sub-classes to extend the set of labels available to the user.
      /// </summary>
      /// <param name="content">The content to get the label options for.</param>
      /// <param name="currentOptions">The options set by LabelService.</param>
      /// <returns>The list of default options the user can choose from.</returns>
      protected virtual IEnumerable<LabelOption> GetLabelOptionsCore(ISystemModelContent content, IEnumerable<LabelOption> currentOptions) => currentOptions;

      /// <summary>
      /// Resolves the live label parameters.
      /// If the resulting string is not empty, use it as the value for the diagram label.
      /// </summary>
      /// <param name="currentLabelValue">The current value of the label.</param>
      /// <param name="content">The content of the label.</param>
      /// <returns>The label string derived from the given label and the content.</returns>
      public static string GetLabelString(string currentLabelValue, ISystemModelContent content)
      {
         // Content not attached to a root resolves to nothing.
         if (!content.IsRooted())
            return string.Empty;

         var result = currentLabelValue;
         // Each service sees the previous service's result, so resolution is chained in query
         // order.
         foreach (var labelService in content.QueryService<LabelService>())
         {
            result = labelService.GetLabelStringCore(result, content);
         }

         // An empty result means nothing was resolved and the caller should keep its own text; a
         // string that is not a live parameter passes through unchanged.
         return result != currentLabelValue ? result : string.Empty;
      }

      /// <summary>
      /// Allows implementers to define custom actions when the label string is changed from the top level view.
      /// </summary>
      /// <param name="content">The content to get the label from.</param>
      /// <param name="labelName">The name of the label.</param>
      /// <param name="newLabelValue">The new label string.</param>
      /// <param name="site">The site of the new label value</param>
      /// <returns>A task.</returns>
      protected internal virtual Task SetLabelStringCoreAsync(ISystemModelContent content, string labelName, string newLabelValue, DocumentEditSite site) => Task.CompletedTask;

      /// <summary>
      /// Resolves the label string for a particular resolution.
      /// </summary>
      /// <param name="currentLabelValue">The current label value.</param>
      /// <param name="content">The content to get the label for.</param>
      /// <returns>The resolved label value.</returns>
      protected virtual string GetLabelStringCore(string currentLabelValue, ISystemModelContent content)
      {
         string resolvedString = null;
         // Only exact matches of the live parameter constants are resolved; any other text,
         // including a combination not listed, is returned unchanged.
         switch (currentLabelValue)
         {
            case LiveHardwareNameAndModelName:
               resolvedString = GetLiveHardwareNameAndModelNameLabelString(content);
               break;
            case LiveAliasName:
               resolvedString = content.AliasName;
               break;
            case LiveProductFamily:
               {
                  if (content.FindSystemModelFacade() is ISystemFacade siblingFacade)
                  {
                     // The product family is read as the catalog value of the alias name symbol;
                     // if the facade is missing or the lookup fails, the label stays unresolved.
                     siblingFacade.TryGetCatalogValue<string>(content, SystemModel.Symbols.AliasName, out resolvedString);
                  }
               }
               break;
            case LiveHardwareName:
               resolvedString = content.GetDiscoveryContentHardwareAlias();
               break;
            case LiveModelName:
               resolvedString = content.GetModelName();
               break;
            case LiveSerialNumber:
               // Becomes, for example, the short serial-number caption followed by a space and the
               // serial number.
               if (content.TryGetValue(DiscoverySymbols.SerialNumber, out string serialNumber))
               {
                  resolvedString = $"{LocalizedStrings.SystemDiagramCommands_ShortSerialNumber} {serialNumber}";
               }
               break;
         }

         // Null means this service could not resolve the value, so the input is handed on
         // unchanged.
         return resolvedString ?? currentLabelValue;
      }

      /// <summary>
      /// Allows LabelService to resolve even the fallback case if no label is defined.
      /// </summary>
      /// <remarks>
      /// This includes overriding the default node label behavior for DAQ (e.g. ADD:Dev1) into the more device specific Dev1.
      /// </remarks>
      /// <param name="content">The content of the label.</param>
      /// <returns>The label string.</returns>
      public static string GetLabelStringOrDefault(ISystemModelContent content)
      {
         // Only the first service is consulted here, not the whole chain.
         var labelService = content.QueryService<LabelService>().FirstOrDefault();
         if (labelService is object)
         {
            var defaultLabelValue = labelService.GetDefaultLabelValueCore(content);
            if (!string.IsNullOrEmpty(defaultLabelValue))
            {
               return labelService.GetLabelStringCore(defaultLabelValue, content);
            }
         }

         // Without a service or a non-empty default, the alias name is used.
         return content.AliasName;
      }

      /// <summary>
      /// Determines in alias/label names of content defined using the label must be unique.
      /// </summary>
      /// <param name="content">The system document to return the result for.</param>
      /// <returns>Alias/label names must be unique.</returns>
      public static bool LabelMustBeUnique(ISystemModelContent content) => content?.QueryService<LabelService>().FirstOrDefault()?.LabelMustBeUniqueCore ?? true;

      /// <summary>
      /// Allows implementers to disallow the alias/label names of child content to be non-unique.
      /// </summary>
      protected virtual bool LabelMustBeUniqueCore => true;

      /// <summary>
      /// Determines if the given property symbol name is one of the symbols that affect the main label text for the given content.
      /// </summary>
      /// <param name="content">The content to check.</param>
      /// <param name="propertyName">The name of the symbol to check.</param>
      /// <returns>True if the symbol affects the main label, otherwise false.</returns>
      public static bool DoesPropertyChangeAffectMainLabel(ISystemModelContent content, string propertyName) => content?.QueryService<LabelService>().FirstOrDefault()?.SymbolsAffectingMainLabel.Select(x => x.Name).Contains(propertyName) == true;

      /// <summary>
      /// Determines if the given property symbol name is one of the symbols that affect the sub label text for the given content.
      /// </summary>
      /// <param name="content">The content to check.</param>
      /// <param name="propertyName">The name of the symbol to check.</param>
      /// <returns>True if the symbol affects the sub label, otherwise false.</returns>
      public static bool DoesPropertyChangeAffectSubLabel(ISystemModelContent content, string propertyName) => content?.QueryService<LabelService>().FirstOrDefault()?.SymbolsAffectingSubLabel.Select(x => x.Name).Contains(propertyName) == true;

      /// <summary>
      /// Returns the contents that can change the properties that are reflected in the main or sub labels.
      /// </summary>
      /// <param name="content">The content to get descendants contents for.</param>
      /// <returns>The descendants that affect the labels.</returns>
      public static IEnumerable<ISystemModelContent> GetDescendantContentsAffectingLabels(ISystemModelContent content) => content.QueryService<LabelService>().SelectMany(service => service.GetDescendantContentsAffectingLabelsCore(content)).Distinct();

      /// <summary>
      /// Gets the descendant contents that can change the properties that are reflected in the main or sub labels.
      /// </summary>
      /// <param name="content">The content to get the children for.</param>
      /// <returns>The contents that affect the labels.</returns>
      protected virtual IEnumerable<ISystemModelContent> GetDescendantContentsAffectingLabelsCore(ISystemModelContent content) => Enumerable.Empty<ISystemModelContent>();

      /// <summary>
      /// Gets the symbols the main label text depends on.
      /// </summary>
      protected virtual IEnumerable<DynamicPropertySymbol> SymbolsAffectingMainLabel => _mainLabelSymbols;

      /// <summary>
      /// Gets the symbols the sub label text depends on.
      /// </summary>
      protected virtual IEnumerable<DynamicPropertySymbol> SymbolsAffectingSubLabel => _mainLabelSymbols;

      internal virtual bool DisableSubLabelSelection => false;

      private string GetLiveHardwareNameAndModelNameLabelString(ISystemModelContent content)
      {
         var modelName = content.GetModelName();
         var alias = DiagramDiscoveryUtilities.GetDiscoveryContentHardwareAlias(content);
         // Without a hardware alias the model name alone is shown, with no separator.
         if (string.IsNullOrEmpty(alias))
         {
            return modelName;
         }

         // Using $(alias), $(hardwareName) format to standardize across *All* languages. Making this configurable would be unwieldy and unmaintainable.
         return string.Format(CultureInfo.InvariantCulture, LocalizedStrings.SystemDiagramCommands_LabelSubLabelFormat, alias, modelName);
      }
   }
}
