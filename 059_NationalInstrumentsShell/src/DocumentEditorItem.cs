using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.ShellControls;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Shell
{
    /// <summary> Represents a document edit control that a document-editor pair can use. </summary>
    public sealed class DocumentEditorItem : INotifyPropertyChanged, ICommandProvider, IProvideRibbonLayout, IDisposable
    {
        /// <summary> Constructor for the document edit item. </summary>
        /// <param name="editor">Owning <see cref="DocumentEditor"/>.</param>
        /// <param name="controlInfo">The instance of <see cref="IDocumentEditControlInfo"/>.</param>
        /// <param name="isActive">Indicates whether the editor is selected.</param>
        public DocumentEditorItem(DocumentEditor editor, IDocumentEditControlInfo controlInfo, bool isActive)
        {
            _owningEditor = editor;
            _isActive = isActive;
            _controlInfo = controlInfo;
            // Name, Icon and SmallIcon are read here and copied onto the command, so changes to
            // _controlInfo after construction are not reflected on the ribbon. _controlInfo must
            // be assigned before these lines.
            _editCommand = new RibbonCommand(Name, GetType());
            _editCommand.LabelTitle = Name;
            _editCommand.LargeImageSource = Icon;
            _editCommand.SmallImageSource = SmallIcon;            
            _editCommandBinding = new CommandBinding(_editCommand, OnEditItem, CanEditItem);
            // The binding is registered with the owning editor, so Dispose must remove it;
            // otherwise the editor keeps this item reachable through its handlers.
            _owningEditor.GetCommandBindings().Add(_editCommandBinding);            

        }

        /// <summary>
        /// The list of CommandBars to add to the ribbon (or use as popup command bars)
        /// </summary>
        public ICollection<Control> CommandBars
        {
            get
            {
                if (_commandBars == null)
                {
                    // Ribbon bars are built once and cached, which forces creation of the edit
                    // control on first access. If EditControl is null (no _controlInfo), this
                    // throws.
                    _commandBars = EditControl.CreateRibbonBars();
                }
                return _commandBars;
            }
        }

        /// <summary>
        /// Returns the <see cref="IDocumentEditControlInfo"/> object that was used to create this control.
        /// </summary>
        public IDocumentEditControlInfo EditorInfo
        {
            get { return _controlInfo; }
        }

        /// <summary>Returns whether the edit control has already been created.</summary>
        public bool EditControlCreated
        {
            get { return _editControl != null; }
        }

        /// <summary> The document edit control. </summary>
        public DocumentEditControl EditControl
        {
            get
            {
                // Without _controlInfo there is nothing to create the editor from, so EditControl
                // stays null and EditControlCreated stays false.
                if (_editControl == null &&_controlInfo != null)
                {
                    // Creation is deferred until first use; later reads return the same instance.
                    _editControl = _controlInfo.CreateEditor();
                }
                return _editControl;
            }
        }

        /// <summary>
        /// Gets the tab name to use for this control (typically the same as <see cref="IDocumentEditControlInfo"/>).
        /// </summary>
        public string RibbonTabName
        {
            get
            {                                
                // An empty or null tab name from _controlInfo falls back to Name, which is
                // "Unnamed" when there is no _controlInfo.
                if (_controlInfo != null)
                {
                    string name = _controlInfo.RibbonTabName;
                    if (!string.IsNullOrEmpty(name))
                        return name;                    
                }
                return Name;
            }
        }

        /// <summary> The display name. </summary>
        public string Name
        {
            get
            {
                if (_controlInfo != null)
                {
                    return _controlInfo.Name;
                }
                return "Unnamed";
            }
        }
        
        /// <summary> The icon to be rendered. </summary>
        public ImageSource Icon
        {
            get
            {
                // Large icon prefers the largest available image, then medium, then small, then
                // the built-in document icon.
                if (_controlInfo != null && _controlInfo.LargeImage != null)
                {
                    return _controlInfo.LargeImage;
                }
                if (_controlInfo != null && _controlInfo.MediumImage != null)
                {
                    return _controlInfo.MediumImage;
                }
                if (_controlInfo != null && _controlInfo.SmallImage != null)
                {
                    return _controlInfo.SmallImage;
                }
                // Loads a fresh bitmap on each read when no image is supplied; nothing is cached.
                return ResourceHelpers.LoadBitmapImage(this, IconPath);
            }
        }

        /// <summary>
        /// Gets the icon to use when the document editor is rendered in the ribbon
        /// </summary>
        public ImageSource MediumIcon
        {
            get
            {
                // Medium prefers medium, then small, then large.
                if (_controlInfo != null && _controlInfo.MediumImage != null)
                {
                    return _controlInfo.MediumImage;
                }
                if (_controlInfo != null && _controlInfo.SmallImage != null)
                {
                    return _controlInfo.SmallImage;
                }
                if (_controlInfo != null && _controlInfo.LargeImage != null)
                {
                    return _controlInfo.LargeImage;
                }
                return ResourceHelpers.LoadBitmapImage(this, IconPath);
            }
        }

        /// <summary>
        /// Gets the icon to use when the document editor is rendered in the ribbon
        /// </summary>
        public ImageSource SmallIcon
        {
            get
            {
                // Small prefers small, then medium, then large, so an editor supplying only one
                // size still gets that image everywhere.
                if (_controlInfo != null && _controlInfo.SmallImage != null)
                {
                    return _controlInfo.SmallImage;
                }
                if (_controlInfo != null && _controlInfo.MediumImage != null)
                {
                    return _controlInfo.MediumImage;
                }
                if (_controlInfo != null && _controlInfo.LargeImage != null)
                {
                    return _controlInfo.LargeImage;
                }
                return ResourceHelpers.LoadBitmapImage(this, IconPath);
            }
        }

        /// <summary>
        /// Gets the command to use when the document editor is rendered in the ribbon.
        /// </summary>
        public RibbonCommand Command
        {
            get
            {
                return _editCommand;
            }
        }

        /// <summary>
        /// Gets or sets the display state for the editor window.
        /// </summary>
        public bool IsChecked
        {
            get { return IsActive; }
            set { IsActive = value; }
        }

        /// <summary>
        /// Determines whether this is the principle editor that should get items added to the file menu, if not all commands
        /// will get added to the file menu.
        /// </summary>
        public bool IsPrincipal
        {
            // An item without _controlInfo counts as principal.
            get { return _controlInfo == null || _controlInfo.PrincipalEditor; }
        }

        /// <summary>Determines whether this editor should be active.</summary>
        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                // Only a real change raises notifications; IsChecked is an alias of IsActive, so
                // both names are raised together.
                if (_isActive != value)
                {
                    _isActive = value;
                    Notify("IsActive");
                    Notify("IsChecked");
                }
            }
        }

        /// <summary> Called to make this the active editor. </summary>
        public void MakeActiveEditor()
        {
            // Activation goes through the owning editor, which decides selection; this item's
            // IsActive is expected to be updated from there rather than set here.
            _owningEditor.SelectEditor(this);
        }

        private void OnEditItem(object sender, ExecutedRoutedEventArgs e)
        {
            MakeActiveEditor();
        }

        private void CanEditItem(object sender, CanExecuteRoutedEventArgs e)
        {
            // Switching to this view is always allowed; the checkable parameter only mirrors
            // whether this view is the active one, so the ribbon shows it as checked.
            e.CanExecute = true;
            NationalInstruments.ShellControls.ICheckableCommandParameter paramater = e.Parameter as NationalInstruments.ShellControls.ICheckableCommandParameter;
            if (paramater != null)
            {
                paramater.IsChecked = IsActive;
            }
        }
        
        private void Notify(string name)
        {
            // The handler is read once into a local, so the null check and the invoke see the
            // same list.
            var handler = _propertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #region IProviderRibbonLayout Interface Members
        /// <summary>
        /// The size at which a ribbon item is inserted by default.
        /// </summary>
        public RibbonItemSize DefaultSizeDefinition
        {
            get
            {
                //the principle editors are the default of the current version of LabVIEW, supplemental editors should appear
                //smaller by default and the user can decide when they are more useful
                if (_controlInfo.PrincipalEditor)
                {
                    return RibbonItemSize.Large;
                }
                return RibbonItemSize.Medium;
            }
        }

        #endregion
        #region IDisposable Members

        /// <summary>
        /// Disposes the document editor item. Use this method instead of GC to release memory resources associated with the item.
        /// </summary>
        public void Dispose()
        {
            // Order matters: the binding is removed while _owningEditor is still set, then the
            // command's handler and images are released so the ribbon no longer holds them. After
            // this, Command returns null.
            _owningEditor.GetCommandBindings().Remove(_editCommandBinding);
            _editCommand.LargeImageSource = null;
            _editCommand.SmallImageSource = null;
            _editCommand = null;
            // There is no finalizer here; this call has no effect beyond marking the object.
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Members

        private const string IconPath = "Images/Document32.png";

        private DocumentEditControl _editControl;
        private bool _isActive;
        private RibbonCommand _editCommand;
        private DocumentEditor _owningEditor;        
        private IDocumentEditControlInfo _controlInfo;
        private ICollection<Control> _commandBars;
        private CommandBinding _editCommandBinding;

        #endregion

        #region INofifyPropertyChanged members

        private PropertyChangedEventHandler _propertyChanged;

        /// <summary> Event that tracks when a property changes on the editor. </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Lock-free add: retry until no other thread replaced _propertyChanged between the
                // read and the swap. Combining delegates builds a new instance, so a reader
                // holding the old list never sees a half-updated one.
                var handler = _propertyChanged;
                PropertyChangedEventHandler original;
                PropertyChangedEventHandler newHandler;

                do
                {
                    original = handler;
                    newHandler = original;
                    newHandler += value;
                    // CompareExchange returns the value it found; if that differs from original,
                    // another add or remove won, and the loop retries from that newer list.
                    handler = Interlocked.CompareExchange(ref _propertyChanged, newHandler, original);
                }
                while (!ReferenceEquals(handler, original));
            }
            remove
            {
                // Same compare-and-swap loop as add. Removing a handler that was never added
                // leaves the list unchanged, and removing the last one leaves null.
                var handler = _propertyChanged;
                PropertyChangedEventHandler original;
                PropertyChangedEventHandler newHandler;

                do
                {
                    original = handler;
                    newHandler = original;
                    newHandler -= value;
                    handler = Interlocked.CompareExchange(ref _propertyChanged, newHandler, original);
                }
                while (!ReferenceEquals(handler, original));
            }
        }
        #endregion
    }

    /// <summary> Convert a document edit item to a command that can be used with the ribbon. </summary>
    public class EditControlItemToCommandConverter : IValueConverter
    {
        /// <summary>Convert.</summary>        
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "3#", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#", Justification = "TODO")]
        public object Convert(object value, Type targetType, object param, System.Globalization.CultureInfo info)
        {
            // Anything other than a DocumentEditorItem, including null, converts to null.
            DocumentEditorItem item = value as DocumentEditorItem;
            if (item != null)
            {
                return item.Command;
            }
            return null;
        }
        /// <summary>Revert.</summary>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "3#", Justification = "TODO")]
        public object ConvertBack(object value, Type targetType, object param, System.Globalization.CultureInfo info)
        {
            // Binding is one-way only; a two-way binding through this converter throws.
            throw new NotImplementedException();
        }
    }

}
