/*
 * Templated WPF header for a distribution group that exposes a title, an add command, the error
 * state and a remove-errors command as dependency properties for its style to bind.
 * DistributionGroupFactory.CreateHeader builds it with an edit site and a root command, then binds
 * HasErrors and ErrorsText. When the template is applied, it finds a panel named
 * PART_CommandsPanel and fills it with visuals for the root command's content, taken from the edit
 * site's active command context. If that content is not registered yet, the panel stays empty.
 */
using NationalInstruments.Core;
using NationalInstruments.Shell;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NationalInstruments.ComponentEditor.Design
{
	/// <summary>Represents the header of a <see cref="DistributionGroupControl"/>.</summary>	
	public class DistributionGroupHeader : Control
	{
		/// <summary>
		/// Supplies the command content manager, active document and host used when populating
		/// commands.
		/// </summary>
		private readonly DocumentEditSite _editSite;

		/// <summary>Defines the TitleProperty.</summary>
		public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(nameof(Title), typeof(string), typeof(DistributionGroupHeader));
		/// <summary>
		/// Defines the AddCommandProperty.
		/// </summary>
		public static readonly DependencyProperty AddCommandProperty = DependencyProperty.Register(
			nameof(AddCommand),
			typeof(ICommand),
			typeof(DistributionGroupHeader));
		/// <summary>
		/// Defines the AddButtonVisibilityProperty.
		/// </summary>
		public static readonly DependencyProperty AddButtonVisibilityProperty = DependencyProperty.Register(
			nameof(AddButtonVisibility),
			typeof(Visibility),
			typeof(DistributionGroupHeader));
		
		/// <summary>Defines the Has Errors Property</summary>
		public static readonly DependencyProperty HasErrorsProperty = DependencyProperty.Register(nameof(HasErrors), typeof(bool), typeof(DistributionGroupHeader));
		/// <summary>Defines the Errors Text Property</summary>
		public static readonly DependencyProperty ErrorsTextProperty = DependencyProperty.Register(nameof(ErrorsText), typeof(string), typeof(DistributionGroupHeader));
		/// <summary>Defines the RemoveErrors Command Property</summary>
		public static readonly DependencyProperty RemoveErrorsCommandProperty = DependencyProperty.Register(nameof(RemoveErrorsCommand), typeof(ICommandEx), typeof(DistributionGroupHeader));

		/// <summary>
		/// Root command whose registered content is shown in the commands panel; null skips that
		/// step.
		/// </summary>
		private ICommandEx _rootCommand;

		static DistributionGroupHeader()
		{
			// Keys the default style to this type, so a theme style for DistributionGroupHeader
			// supplies its template.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(DistributionGroupHeader), new FrameworkPropertyMetadata(typeof(DistributionGroupHeader)));
		}

		public DistributionGroupHeader(DocumentEditSite editSite, ICommandEx rootCommand)
		{
			_editSite = editSite;
			_rootCommand = rootCommand;
		}

		public string Title
		{
			get { return (string)GetValue(TitleProperty); }
			set { SetValue(TitleProperty, value); }
		}

		public Visibility AddButtonVisibility
		{
			get { return (Visibility)GetValue(AddButtonVisibilityProperty); }
			set { SetValue(AddButtonVisibilityProperty, value); }
		}

		/// <summary>
		/// Gets or sets the Add Command for Distribution Global folders
		/// </summary>
		public ICommand AddCommand
		{
			get { return (ICommand)GetValue(AddCommandProperty); }
			set { SetValue(AddCommandProperty, value); }
		}

		/// <summary>Gets or sets whether this Distribution Folder has errors</summary>
		public bool HasErrors
		{
			get { return (bool)GetValue(HasErrorsProperty); }
			set { SetValue(HasErrorsProperty, value); }
		}

		/// <summary>Gets or sets the text showing the errors under this folder</summary>
		public string ErrorsText
		{
			get { return (string)GetValue(ErrorsTextProperty); }
			set { SetValue(ErrorsTextProperty, value); }
		}

		/// <summary>Gets or sets the Remove Errors Command for this Distribution Folder</summary>
		public ICommandEx RemoveErrorsCommand
		{
			get { return (ICommandEx)GetValue(RemoveErrorsCommandProperty); }
			set { SetValue(RemoveErrorsCommandProperty, value); }
		}

		/// <inheritdoc />
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			// Both the named panel and a root command are needed; a template without
			// PART_CommandsPanel shows no commands.
			if (GetTemplateChild("PART_CommandsPanel") is Panel commandsPanel && _rootCommand != null)
			{
				PopulateCommandContent(commandsPanel);
			}
		}

		private void PopulateCommandContent(Panel commandsPanel)
		{
			// Matches by reference against the RootCommandContent entries of the active edit
			// control context.
			var rootContent = _editSite.CommandContentManager.ActiveEditControlContext.CommandContents.OfType<RootCommandContent>()
				.FirstOrDefault(i => i.Command == _rootCommand);
			if (rootContent == null)
				return; //Not yet initialized

			var commandContent = rootContent.Content;
			var visualRecycler = new VisualRecycler { InitialCreateLabel = true };
			NationalInstruments.Design.CollectionOrderVisualCollectionProvider tabCollectionProvider = new NationalInstruments.Design.CollectionOrderVisualCollectionProvider(commandsPanel.Children);
			// The context uses the site's active document and host, with an empty set of view
			// models.
			var commandContext = new CommandVisualFactoryContext(_editSite.ActiveDocument, Enumerable.Empty<IViewModel>(), _editSite.Host, _editSite, commandContent, false);
			// Visuals for commandContent are written into commandsPanel.Children through the
			// collection provider.
			visualRecycler.PopulateVisuals(tabCollectionProvider, commandContent, commandContext);
		}
	}
}
