/*
 * Designer for a DaqComponent at design time: it supplies context-menu verbs and a smart-tag
 * panel, each built on first request and then cached. Every verb and smart-tag method ends either
 * in the help topic or in RunDesignerWizard. RunDesignerWizard checks licensing, opens a designer
 * transaction and builds a wizard from the component's template, then commits or cancels depending
 * on the wizard's result. One DesignerHost wrapper, created from the IDesignerHost service, is
 * shared by the verbs, the wizard and service lookup. The nested action lists read and write
 * component properties through TypeDescriptor instead of touching the component directly.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;

using NationalInstruments.MeasurementStudio;
using NationalInstruments.MeasurementStudio.Interfaces90;

namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    /// <summary>
    /// The designer also acts as the IDesignerWizardContext and IServiceProvider given to the
    /// wizard, so the wizard works against this designer's component, host and services.
    /// </summary>
    internal class DaqComponentDesigner : System.ComponentModel.Design.ComponentDesigner, IDaqComponentDesigner, IDesignerWizardContext, IServiceProvider
    {
        #region Constructor

        /// <summary>
        /// All three caches start empty, and Host, Verbs and ActionLists fill them on first access.
        /// </summary>
        public DaqComponentDesigner()
        {
            _host = null;

            _verbs = null;
            _actions = null;
        }

        #endregion // Constructor

        #region Public Properties

        public override DesignerVerbCollection Verbs
        {
            get
            {
                // Built only once; later reads return the cached collection.
                if (_verbs == null)
                {
                    try
                    {
                        _verbs = base.Verbs;

                        // Generate UI is offered only when the host reports a Windows Forms
                        // designer, and Help is added in either case. If Host throws because the
                        // IDesignerHost service is missing, neither verb is added.
                        DesignerType designerType = Host.DesignerType;
                        if (designerType == DesignerType.WindowsForms)
                        {
                            _verbs.Add(new DesignerVerb("Generate UI ...", OnDesignerVerbGenerateUI));
                        }

                        _verbs.Add(new DesignerVerb("Help ...", OnDesignerVerbShowHelp));
                    }
                    catch (Exception e)
                    {
                        // Any exception from building the verbs is passed to
                        // DesignUtility.HandleDesignerException.
                        DesignUtility.HandleDesignerException(this, e);
                    }
                }

                return _verbs;
            }
        }

        public override DesignerActionListCollection ActionLists
        {
            get
            {
                if (_actions == null)
                {
                    try
                    {
                        // Constructing either action list reads DaqComponent, which throws when
                        // the designed component is not a DaqComponent; that exception goes to the
                        // handler below.
                        _actions = new DesignerActionListCollection();

                        // The property list is added first, then the verb list.
                        _actions.Add(new DaqComponentPropertyActionList(this));
                        _actions.Add(new DaqComponentVerbActionList(this));
                    }
                    catch (Exception e)
                    {
                        DesignUtility.HandleDesignerException(this, e);
                    }
                }

                return _actions;
            }
        }

        #endregion // Public Properties

        #region Protected Properties

        protected DaqComponent DaqComponent
        {
            get
            {
                // Throws instead of returning null when the designed component is not a
                // DaqComponent, so callers never need a null check.
                DaqComponent component = Component as DaqComponent;
                if (component == null)
                {
                    throw ExceptionBuilder.DaqComponentDesignerInvalidComponentType();
                }
                return component;
            }
        }

        protected DesignerHost Host
        {
            get
            {
                // Looked up from the IDesignerHost service and wrapped only once. When the service
                // is missing nothing is cached, so every access throws again.
                if (_host == null)
                {
                    IDesignerHost designerHostService = GetService<IDesignerHost>();
                    if (designerHostService == null)
                    {
                        throw ExceptionBuilder.MissingService<IDesignerHost>();
                    }
                    _host = new DesignerHost(designerHostService);
                }
                return _host;
            }
        }

        #endregion // Protected Properties

        #region IDesignerWizardContext Members

        DaqComponent IDesignerWizardContext.Component
        {
            get { return DaqComponent; }
        }

        DesignerHost IDesignerWizardContext.Host
        {
            get { return Host; }
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            ParameterCheck.NoValidation(serviceType, "serviceType");

            object service = null;
            // A null service type yields null. Lookup tries this designer's own services first and
            // falls back to the host wrapper only when that finds nothing. The fallback reads
            // Host, which throws if there is no IDesignerHost service.
            if (serviceType != null)
            {
                service = GetService(serviceType);
                if (service == null && Host != null)
                {
                    service = Host.GetService(serviceType);
                }
            }
            return service;
        }

        #endregion // IDesignerWizardContext Members

        #region Helper Methods

        /// <summary>
        /// Typed form of the base GetService. It returns null when the service is absent or is not
        /// a TService.
        /// </summary>
        protected TService GetService<TService>() where TService : class
        {
            return GetService(typeof(TService)) as TService;
        }

        /// <summary>
        /// Runs the component's UI wizard inside a single designer transaction, so everything the
        /// wizard generates is grouped under that transaction.
        /// </summary>
        private void RunDesignerWizard(DesignerWizardMode mode)
        {
            ParameterCheck.ValidateEnum(mode, "mode");

            // The references to the two UI assemblies are added before the license check and
            // before the wizard runs. They are rolled back only when the wizard returns false.
            AssemblyReferenceManager references = AssemblyReferenceManager.FromDesignerHost(Host);
            references.AddAssembly("NationalInstruments.UI.dll");
            references.AddAssembly("NationalInstruments.UI.WindowsForms.dll");

            using (NationalInstruments.MeasurementStudio.LicenseManager licManager = new NationalInstruments.MeasurementStudio.LicenseManager(this, false))
            {
                // When Integration2010OrNewerInstalled returns false, the wizard runs without a
                // license check. Otherwise it runs only if the Advanced-edition check passes, and
                // nothing further happens when that check fails.
                if (!DaqUtility.Integration2010OrNewerInstalled() || licManager.CheckLicenseAndShowDialog(LicensedEdition.Advanced))
                {
                    try
                    {
                        DesignerTransaction transaction = null;
                        try
                        {
                            // The transaction is opened before the template and wizard are built,
                            // so a failure in either step cancels it.
                            transaction = Host.CreateTransaction(GenerateUITransactionName);

                            DaqComponentTemplate template = DaqComponentTemplate.FromComponent(DaqComponent);
                            if (template == null)
                            {
                                throw ExceptionBuilder.DaqComponentDesignerFailedToCreateUI();
                            }

                            IDesignerWizard wizard = template.CreateDesignerWizard(this as IDesignerWizardContext);
                            if (wizard == null)
                            {
                                throw ExceptionBuilder.DaqComponentDesignerFailedToCreateUI();
                            }

                            // A false result from Run cancels the transaction and rolls back the
                            // assembly references.
                            if (!wizard.Run(mode))
                            {
                                transaction.Cancel();
                                references.Rollback();
                            }
                        }
                        catch
                        {
                            // Any exception cancels the open transaction and is rethrown to the
                            // outer catch, which passes it to the designer's handler.
                            if (transaction != null)
                            {
                                transaction.Cancel();
                            }
                            throw;
                        }
                        finally
                        {
                            // Commit runs only when neither the false-result path nor the
                            // exception path cancelled the transaction, so each transaction is
                            // either committed or cancelled, never both.
                            if (transaction != null && !transaction.Canceled)
                            {
                                transaction.Commit();
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        DesignUtility.HandleDesignerException(this, e);
                    }
                }
            }
        }

        private void ShowHelp()
        {
            try
            {
                // The toolbox item's selection step uses this same help keyword.
                DesignUtility.ShowHelp(this, "FUsingNETDAQComponent");
            }
            catch (Exception e)
            {
                DesignUtility.HandleDesignerException(this, e);
            }
        }

        #endregion // Helper Methods

        #region Private Methods

        private void OnDesignerVerbGenerateUI(object sender, EventArgs e)
        {
            RunDesignerWizard(DesignerWizardMode.Interactive);
        }

        private void OnDesignerVerbShowHelp(object sender, EventArgs e)
        {
            ShowHelp();
        }

        #endregion // Private Methods

        #region IDaqComponentDesigner

        /// <summary>
        /// Lets code holding only IDaqComponentDesigner run the wizard in any mode; the verbs
        /// always pass Interactive.
        /// </summary>
        void IDaqComponentDesigner.RunDesignerWizard(DesignerWizardMode mode)
        {
            ParameterCheck.ValidateEnum(mode, "mode");
            RunDesignerWizard(mode);
        }

        #endregion // IDaqComponentDesigner

        #region Private Classes

        /// <summary>
        /// Common base of both smart-tag lists. It binds to the designer's DaqComponent and wraps
        /// item building so exceptions reach the designer's handler.
        /// </summary>
        private abstract class AbstractActionList : DesignerActionList
        {
            #region Constructor

            protected AbstractActionList(DaqComponentDesigner designer)
                : base(designer.DaqComponent)
            {
                ParameterCheck.ValidateNotNull(designer, "designer");
                _designer = designer;
            }

            #endregion // Constructor

            #region Public Methods

            /// <summary>
            /// Sealed so that subclasses supply items only through AddActionItems. If
            /// AddActionItems throws, the handler is called and the collection returned holds
            /// whatever items were added before the failure.
            /// </summary>
            public sealed override DesignerActionItemCollection GetSortedActionItems()
            {
                DesignerActionItemCollection itemCollection = null;

                try
                {
                    itemCollection = new DesignerActionItemCollection();
                    AddActionItems(itemCollection);
                }
                catch (Exception e)
                {
                    DesignUtility.HandleDesignerException(Designer, e);
                }

                return itemCollection;
            }

            #endregion // Public Methods

            #region Protected Properties

            protected DaqComponentDesigner Designer
            {
                get { return _designer; }
            }

            protected DaqComponent DaqComponent
            {
                get { return _designer.DaqComponent; }
            }

            #endregion // Protected Properties

            #region Protected Methods

            protected abstract void AddActionItems(DesignerActionItemCollection items);

            /// <summary>
            /// The item is added only if the component exposes the named property, so a missing
            /// property is skipped without error. The item's description is taken from the
            /// property's own Description.
            /// </summary>
            protected void AddPropertyItem(DesignerActionItemCollection items, string propertyName, string category, string propertyDisplayName)
            {
                ParameterCheck.ValidateNotNull(items, "items");
                ParameterCheck.ValidateNotEmpty(propertyName, "propertyName");
                ParameterCheck.ValidateNotNull(category, "category");
                ParameterCheck.ValidateNotNull(propertyDisplayName, "propertyDisplayName");

                PropertyDescriptor propertyDescriptor = TypeDescriptor.GetProperties(DaqComponent)[propertyName];
                if (propertyDescriptor != null)
                {
                    items.Add(new DesignerActionPropertyItem(propertyName, propertyDisplayName, category, propertyDescriptor.Description));
                }
            }

            /// <summary>
            /// Reads through the PropertyDescriptor. A missing property throws, while a null value
            /// or a value of another type returns default(TValue), for example false for bool.
            /// </summary>
            protected TValue GetPropertyValue<TValue>(string propertyName)
            {
                ParameterCheck.ValidateNotNull(propertyName, "propertyName");

                TValue result = default(TValue);
                PropertyDescriptor propertyDescriptor = TypeDescriptor.GetProperties(DaqComponent)[propertyName];
                if (propertyDescriptor == null)
                {
                    throw ExceptionBuilder.FailedToRetrievePropertyDescriptor();
                }

                object value = propertyDescriptor.GetValue(DaqComponent);
                if (value is TValue)
                {
                    result = (TValue)value;
                }
                return result;
            }

            /// <summary>
            /// Writes through the PropertyDescriptor rather than assigning the component's property
            /// directly. A missing property throws.
            /// </summary>
            protected void SetPropertyValue(string propertyName, object value)
            {
                ParameterCheck.ValidateNotEmpty(propertyName, "propertyName");
                ParameterCheck.NoValidation(value, "value");

                PropertyDescriptor propertyDescriptor = TypeDescriptor.GetProperties(DaqComponent)[propertyName];
                if (propertyDescriptor == null)
                {
                    throw ExceptionBuilder.FailedToRetrievePropertyDescriptor();
                }

                propertyDescriptor.SetValue(DaqComponent, value);
            }

            #endregion // Protected Methods

            #region Private Members

            private DaqComponentDesigner _designer;

            #endregion // Private Members
        }

        private class DaqComponentPropertyActionList : AbstractActionList
        {
            #region Constructor

            public DaqComponentPropertyActionList(DaqComponentDesigner designer)
                : base(designer)
            {
                ParameterCheck.ValidateNotNull(designer, "designer");
            }

            #endregion // Constructor

            #region Public Properties

            /// <summary>
            /// DesignerActionPropertyItem finds this property on the action list by member name, so
            /// the property's name must equal ComponentProperty.AutoCommitTask.
            /// </summary>
            public bool AutoCommitTask
            {
                get { return GetPropertyValue<bool>(ComponentProperty.AutoCommitTask); }
                set { SetPropertyValue(ComponentProperty.AutoCommitTask, value); }
            }

            #endregion // Public Properties

            protected override void AddActionItems(DesignerActionItemCollection items)
            {
                ParameterCheck.ValidateNotNull(items, "items");

                AddPropertyItem(items, ComponentProperty.AutoCommitTask, Category, Resources.DesignerActionAutoCommitTaskDisplayName);
            }

            #region Private Constants

            private const string Category = "Properties";

            #endregion // Private Constants

            #region Private Types

            private static class ComponentProperty
            {
                public const string AutoCommitTask = "AutoCommitTask";
            }

            #endregion // Private Types
        }

        private class DaqComponentVerbActionList : AbstractActionList
        {
            #region Constructor

            public DaqComponentVerbActionList(DaqComponentDesigner designer)
                : base(designer)
            {
                ParameterCheck.ValidateNotNull(designer, "designer");
            }

            #endregion // Constructor

            #region Public Methods

            /// <summary>
            /// Public because DesignerActionMethodItem finds these methods on the action list by
            /// name. GenerateUI reaches the designer's private RunDesignerWizard, which a nested
            /// class may call.
            /// </summary>
            public void GenerateUI()
            {
                Designer.RunDesignerWizard(DesignerWizardMode.Interactive);
            }

            public void ShowHelp()
            {
                Designer.ShowHelp();
            }

            protected override void AddActionItems(DesignerActionItemCollection items)
            {
                ParameterCheck.ValidateNotNull(items, "items");

                items.Add(new DesignerActionMethodItem(this, DesignerActionMethodName.GenerateUI, Resources.DesignerActionGenerateUIDisplayName, Category, Resources.DesignerActionGenerateUIDescription));
                items.Add(new DesignerActionMethodItem(this, DesignerActionMethodName.ShowHelp, Resources.DesignerActionShowHelpDisplayName, Category, Resources.DesignerActionShowHelpDescription));
            }

            #endregion // Public Methods

            #region Private Constants

            private const string Category = "Verbs";

            #endregion // Private Constants

            #region Private Types

            /// <summary>
            /// These strings must equal the method names GenerateUI and ShowHelp, or the smart-tag
            /// items cannot bind to them.
            /// </summary>
            private static class DesignerActionMethodName
            {
                public const string GenerateUI = "GenerateUI";
                public const string ShowHelp = "ShowHelp";
            }

            #endregion // Private Types
        }

        #endregion // Private Classes

        #region Private Constants

        /// <summary>
        /// Description passed when opening the generate-UI transaction.
        /// </summary>
        private const string GenerateUITransactionName = "DaqComponentUI";

        #endregion // Private Contants

        #region Private Members

        /// <summary>
        /// Cached wrapper around IDesignerHost, which stays null until Host is first read.
        /// </summary>
        private DesignerHost _host;

        /// <summary>
        /// Caches for Verbs and ActionLists; null means the collection has not been built yet.
        /// </summary>
        private DesignerVerbCollection _verbs;
        private DesignerActionListCollection _actions;

        #endregion // Private Members
    }
}
