using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Interaction logic for SelectFriendDialog.xaml
    /// </summary>
    public partial class SelectFriendDialog : BaseWindow
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SelectFriendDialog()
        {
            // Friends must exist before the first binding pass reads it, so it is set right after
            // the component loads.
            InitializeComponent();
            Friends = new ObservableCollection<QualifiedName>();
        }

        /// <summary>
        /// Sets the friends
        /// </summary>
        /// <param name="type"></param>
        public void ShowFriendsForType(GTypeDefinition type)
        {
            // Clearing first lets the dialog be reused for another type without keeping old
            // entries.
            Friends.Clear();

            // these are the friends that are read-only since they are already in the list
            var readOnlyFriends = new HashSet<QualifiedName>(type.Friends);

            // these are the friends we will hide since they are in the same 
            // tree as ourselves - such as 2015/GValueData/VI.lvclass/GValueData.lvclass/GValueData.gvit
            var hiddenFriends = new HashSet<Envoy>(type.ReferencingEnvoy.LinkedEnvoys);
            // The type's own envoy is hidden too, so a type cannot list itself as a friend.
            hiddenFriends.Add(type.ReferencingEnvoy);

            // allow any referenced files or tests existing as child of the project, targeted to null
            foreach (var possibleTarget in type.ReferencingEnvoy.Project.AllQualifiedTargets)
            {
                // skip any invalid targets
                if (!possibleTarget.IsValidState())
                    continue;

                // we want to skip xroots as well
                if (!possibleTarget.IsReferencedFileEnvoy())
                    continue;

                // skip this possible target if it is not under the null target
                if (!possibleTarget.IsUnderNullTarget())
                    continue;

                // skip if it is a hidden file
                if (hiddenFriends.Contains(possibleTarget))
                    continue;

                // skip this target if it is a child of where this file is defined
                if (possibleTarget.ParentScope == type.Scope)
                    continue;

                // The relative name is what is compared with the type's existing friends, so both
                // must use the same naming form.
                var friend = possibleTarget.MakeRelativeDependencyName();
                if (!readOnlyFriends.Contains(friend))
                {
                    Friends.Add(friend);
                }
            }
        }

        /// <summary>
        /// The friends that will be used in the binding
        /// </summary>
        public ObservableCollection<QualifiedName> Friends
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the friends that have been selected
        /// </summary>
        public IEnumerable<QualifiedName> SelectedFriends
        {
            get;
            private set;
        }

        private void OnSelect(object sender, RoutedEventArgs e)
        {
            // The query is deferred and reads the list's selection when enumerated, not when
            // Select is clicked.
            SelectedFriends = from object friend in _friendsList.SelectedItems
                              select (QualifiedName)friend;
            // Setting DialogResult closes the modal dialog and reports success.
            DialogResult = true;
        }
    }
}
