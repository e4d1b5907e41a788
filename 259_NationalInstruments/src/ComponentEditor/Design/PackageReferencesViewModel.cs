/*
 * Lists a project's package references in a tool window and adds or removes them inside project
 * transactions. The constructor registers the view model as an observer of the referencing envoy
 * and sets up lazy creation of the bound view. Initialize must run to fill the list with the
 * existing references. After that, ComponentAdded and ComponentRemoved keep it in step with the
 * model. Only envoys that reference a package interface definition become items.
 */
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.ComponentEditor.Design
{
    public class PackageReferencesViewModel : ToolWindowViewModelBase, IModelObserver
    {
        /// <summary>
        /// The cast holds because the constructor assigns a PackageReferencesDefinition to Model.
        /// </summary>
        private PackageReferencesDefinition PackageReferences => (PackageReferencesDefinition)Model;
        /// <summary>
        /// Holds the list the view binds to through Items. Initialize fills it, and the observer
        /// callbacks then add or remove entries.
        /// </summary>
        private readonly ObservableCollection<PackageReferenceItemViewModel> _treeItems =
            new ObservableCollection<PackageReferenceItemViewModel>();
        public PackageReferencesViewModel(PackageReferencesDefinition model)
        {
            Model = model;
            // Observing the referencing envoy is what makes ComponentAdded and ComponentRemoved
            // fire when references change.
            model.ReferencingEnvoy.AddObserver(this);
            CreateViewHandler = () =>
            {
                var view = new PackageReferencesControl { DataContext = this };
                view.Initialize();
                return view;
            };
        }
        public Project Project => Project.GetProject(PackageReferences);
        public IEnumerable<PackageReferenceItemViewModel> Items => _treeItems;

        public override void Initialize(IToolWindowTypeInfo info)
        {
            base.Initialize(info);
            // Starts from the package-references envoy under the project's null target, not from
            // the model passed to the constructor.
            IEnumerable<Envoy> packageInterfaceEnvoys = Project.GetPackageReferencesEnvoyUnderNullTarget().Envoys.Where(e => e.ReferencesPackageInterfaceDefinition());
            _treeItems.AddRange(packageInterfaceEnvoys.Select(pr => new PackageReferencePackageItemViewModel(pr, this)));
        }

        public void RemovePackageReference(string path)
        {
            using (var tx = Project.TransactionManager.BeginTransaction("RemovePackageReference"))
            {
                Project.RemovePackageReferenceFromProject(path);
                tx.Commit();
            }
        }

        public async Task AddPackageReferenceAsync(string packagePath)
        {
            if (!packagePath.StartsWith("ref://"))
            {
                // The lookup is by file name only. If "C:\a\X.nipkg" is added while "D:\b\X.nipkg"
                // is present, a message is shown; if the same path is already present, the method
                // returns silently.
                var existingReference = Project.NullTarget.Scope.Resolve(new QualifiedName(Core.IO.LongPath.GetFileName(packagePath))).FirstOrDefault();
                if (existingReference != null)
                {
                    if (existingReference.GetFilePath() != packagePath)
                        NIMessageBox.Show(Resources.LocalizedStrings.PackageReferencesSelector_BrowseToAlreadyAddedPackageReferenceErrorMessage);
                    return;
                }
            }

            // When the project has no targets, a default one is created and made active in its own
            // transaction before the package loads.
            if (!Project.GetTargets().Any())
            {
                using (var tr = Project.TransactionManager.BeginTransaction("AddPackageReference - CreateDefaultTarget"))
                {
                    Project.ActiveTarget = Project.CreateDefaultTarget();
                    tr.Commit();
                }
            }
            await Project.AddAndLoadPackageReferenceAsync(packagePath, true);
            // Marks the project dirty after the load completes.
            Project.TransactionManager.DefaultDirtyState = true;
        }

        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        { }

        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            var reference = newComponent as Envoy;
            if (reference != null && reference.ReferencesPackageInterfaceDefinition())
                _treeItems.Add(new PackageReferencePackageItemViewModel(reference, this));
        }

        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            var reference = oldComponent as Envoy;
            if (reference != null && reference.ReferencesPackageInterfaceDefinition())
                _treeItems.RemoveWhere(ti => ReferenceEquals(ti.AssociatedEnvoy, reference));
        }

        public bool ModelDetached(Element modelElement) => true;
    }
}
