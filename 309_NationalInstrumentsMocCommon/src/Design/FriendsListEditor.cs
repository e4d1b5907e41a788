using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Resources;

namespace NationalInstruments.MocCommon.Design
{
    // Written new (declared in no part): the editor FriendsListVisualFactory puts in the configuration pane.

    /// <summary>
    /// The configuration pane's friends list of a class: its header, the friends of the class whose
    /// <see cref="TypeDefinitionViewModel"/> is the data context, and a button that adds the friends chosen in the
    /// select friends dialog.
    /// </summary>
    public class FriendsListEditor : StackPanel
    {
        /// <summary>
        /// Creates the editor.
        /// </summary>
        public FriendsListEditor()
        {
            Children.Add(new TextBlock { Text = LocalizedStrings.FriendsListEditor_Header });
            var friends = new ListBox { DisplayMemberPath = nameof(TypeDefinitionFriendViewModel.Name) };
            friends.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(TypeDefinitionViewModel.FriendViewModels)));
            Children.Add(friends);
            var select = new Button { Content = LocalizedStrings.FriendsListEditor_Select };
            select.Click += OnSelectClick;
            Children.Add(select);
        }

        private void OnSelectClick(object sender, RoutedEventArgs e)
        {
            if (DataContext is TypeDefinitionViewModel viewModel)
            {
                AddSelectedFriendsAsync(viewModel).IgnoreAwait();
            }
        }

        private static async System.Threading.Tasks.Task AddSelectedFriendsAsync(TypeDefinitionViewModel viewModel)
        {
            viewModel.AddFriends(await SelectFriendsDialog.ShowDialogAsync(viewModel.TypeDefinition));
        }
    }
}
