/*
 * Supplies context help content for one editor by filling a single TextBlock, built once in the
 * constructor and exposed as ContentVisual. Each call to ChangeSourceVisualAsync clears the block,
 * asks the service provider for a dynamic content service and writes one line per resource
 * property. The block is then shown or collapsed depending on whether any text was written. Weight
 * and IsContentSizeStatic are fixed at construction.
 */
using NationalInstruments.Core;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core.Immutable;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.MocCommon.SourceModel;
using System.Collections.Immutable;
using System.Windows;
using NationalInstruments.SourceModel;
using System.Linq;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.SourceModel.Persistence;
using System.Text;
using System.Windows.Controls;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
  [Export(typeof(IContextHelpContentProvider))]
  public class ContextHelpDynamicContentProvider : IContextHelpContentProvider
  {
    /// <inheritdoc />
    public double Weight
    {
      get;
      private set;
    }

    /// <inheritdoc />
    public IEnumerable<string> EditorContexts 
    {
      get
      {
        // This is the only context yielded, so the content is offered for this editor type alone.
        yield return "NationalInstruments.SharedResourceCollections.Design.SharedResourceCollectionDocumentEditControl";
      }
    }

    /// <inheritdoc />
    public PlatformVisual ContentVisual
    {
      get;
      private set;
    }

    /// <inheritdoc />
    public bool IsContentSizeStatic
    {
      get;
      private set;
    }

    /// <summary>
    /// The same TextBlock is reused on every call, so its text must be cleared before it is
    /// refilled.
    /// </summary>
    TextBlock _textBlock = null;
    /// <inheritdoc />
    public ContextHelpDynamicContentProvider()
    {
      Weight = 0.1;
      IsContentSizeStatic = true;
      _textBlock = new TextBlock()
        {
          Margin = new System.Windows.Thickness(15, 5, 5, 5)
        };
      ContentVisual = _textBlock;
    }

    /// <inheritdoc />
    public void PreviewChangeSourceVisual(object serviceProvider)
    {

    }

    /// <inheritdoc />
    public Task ChangeSourceVisualAsync(object serviceProvider, NationalInstruments.Core.UIPosition mousePosition)
    {
      // Clearing first means that when the service or its properties are null, the block stays
      // empty and is collapsed below.
      _textBlock.Text = string.Empty;
      var contextHelpDynamicContentService = serviceProvider.QueryService<IContextHelpDynamicContentService>().FirstOrDefault();
      if (contextHelpDynamicContentService != null && contextHelpDynamicContentService.ResourceProperties != null)
      {
        int counter = 0;
        StringBuilder stringBuilder = new StringBuilder();
        foreach (var prop in contextHelpDynamicContentService.ResourceProperties)
        {
          // The counter puts a line break before every property except the first, so the text
          // never ends with a blank line.
          if (counter != 0)
          {
            stringBuilder.AppendLine();
          }

          stringBuilder.Append(prop.Item1);

          // An empty value shows the name alone. For example, ("Rate", "") gives "Rate" and
          // ("Rate", 5) gives "Rate : 5".
          var propValue = prop.Item2.ToString();
          if (!string.IsNullOrEmpty(propValue))
          {
            stringBuilder.Append(" : ");
            stringBuilder.Append(propValue);
          }

          counter++;
        }
        _textBlock.Text = stringBuilder.ToString();
      }

      _textBlock.Visibility = string.IsNullOrEmpty(_textBlock.Text) ? Visibility.Collapsed : Visibility.Visible;
      // All work runs synchronously, so an already completed task is returned.
      return Task.FromResult<object>(null);
    }
  }
}
