using System;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Drawing;
using BaseEditViewInfo = DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo;
using NationalInstruments.LicenseManagement.Engine;
using System.Windows.Forms;
using NationalInstruments.LicenseManagement.UI.Common;

namespace NationalInstruments.LicenseManagement.UI.Controls
{
    /// <summary>
    /// Extends DevExpress.XtraEditors.TextEdit with IXRIDEX-specific behavior
    /// </summary>
    [ToolboxItem(true)]
    public sealed class IxridexTextEdit : TextEdit
    {
        /// <summary>
        /// Registration must happen before the first instance is created. It maps EditorTypeName to
        /// IxridexRepositoryItemTextEdit, which the Properties getter depends on.
        /// </summary>
        static IxridexTextEdit()
        {
            IxridexRepositoryItemTextEdit.Register();
        }
        /// <summary>
        /// Initializes a new instance of a IxridexTextEdit class.
        /// </summary>
        public IxridexTextEdit()
        {
            GotFocus += IxridexTextEdit_GotFocus;
            LostFocus += IxridexTextEdit_LostFocus;
        }
        /// <summary>
        /// Name of the editor type used for registration.
        /// </summary>
        public override string EditorTypeName { get { return typeof(IxridexTextEdit).Name; } }

        /// <summary>
        /// Overrides TextEdit's Properties property to expose the correct type of nilmrepositoryitem.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new IxridexRepositoryItemTextEdit Properties
        {
            // "as" returns null if the repository item is of any other type.
            get { return base.Properties as IxridexRepositoryItemTextEdit; }
        }

        /// <summary>
        /// Gets or sets the string that should be used when the field has no value.
        /// </summary>
        public string DefaultText
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether the control should change the actual value to null 
        /// when a focus event occurs and the value is the same as the default value.
        /// </summary>
        public bool GotFocusClearsDefaultText
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether the control should restore the default value of the control when
        /// a focus event occurs and the value is null.
        /// </summary>
        public bool LostFocusResetsDefaultText
        {
            get;
            set;
        }

        /// <summary>
        /// Input is shown in the semibold face and the default text in the regular face. A font is
        /// swapped only when it has the expected name, so other fonts set on the control are kept.
        /// </summary>
        private string defaultInputFontName = "Segoe UI Semibold";
        private string defaultFontName = "Segoe UI";

        private void IxridexTextEdit_GotFocus(object sender, System.EventArgs e)
        {
            // The text is cleared only when it exactly equals DefaultText, including when the user
            // typed that same text. A null DefaultText never matches.
            if (GotFocusClearsDefaultText && Text == DefaultText)
            {
                this.Text = string.Empty;

                if (this.Font.Name == defaultFontName)
                {
                    this.Font = new Font(defaultInputFontName, this.Font.Size, this.Font.Style);
                }
            }
        }

        private void IxridexTextEdit_LostFocus(object sender, System.EventArgs e)
        {
            // Null and empty both count as no value. If DefaultText is null, the text is set to
            // null.
            if (LostFocusResetsDefaultText && string.IsNullOrEmpty(this.Text))
            {
                if (this.Font.Name == defaultInputFontName)
                {
                    this.Font = new Font(defaultFontName, this.Font.Size, this.Font.Style);
                }

                // The font goes back to the regular face before the default text is put back.
                this.Text = DefaultText;
            }
        }

        /// <summary>
        /// Extends DevExpress.XtraEditors.Repository.RepositoryItemTextEdit with IXRIDEX-specific behavior
        /// </summary>
        [UserRepositoryItem("Register")]
        public sealed class IxridexRepositoryItemTextEdit : RepositoryItemTextEdit
        {
            /// <summary>
            /// This registers the editor when the repository item type is first used, even if no
            /// IxridexTextEdit has been constructed yet.
            /// </summary>
            static IxridexRepositoryItemTextEdit()
            {
                Register();
            }

            public override string EditorTypeName { get { return typeof(IxridexTextEdit).Name; } }

            public static void Register()
            {
                // This ties the IxridexTextEdit type name to the editor, its repository item, its
                // view info and the standard TextEditPainter.
                EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(
                    typeof(IxridexTextEdit).Name,
                    typeof(IxridexTextEdit),
                    typeof(IxridexRepositoryItemTextEdit),
                    typeof(IxridexTextEditViewInfo),
                    new TextEditPainter(),
                    true));
            }
        }

        internal class IxridexTextEditViewInfo : TextEditViewInfo
        {
            public IxridexTextEditViewInfo(RepositoryItem item) : base(item) { }
            protected override Rectangle CalcMaskBoxRect(Rectangle content, ref Rectangle contextImageBounds)
            {
                // Only the context image is moved, to x = 1. The returned text rectangle is
                // exactly what the base calculated.
                Rectangle result = base.CalcMaskBoxRect(content, ref contextImageBounds);
                // If a context image is displayed.
                if (!contextImageBounds.IsEmpty)
                    // Move the context image to the left edge.
                    contextImageBounds = new Rectangle(1, contextImageBounds.Y, contextImageBounds.Width, contextImageBounds.Height);
                return result;
            }
            private Font promptBaseFont;
            private Font promptFont;
            protected override Font GetDefaultFont()
            {
                Font font = base.GetDefaultFont();
                // Show the null value prompt in italics.
                if (IsShowNullValuePrompt())
                {
                    // The prompt font is created once per base font and reused on later calls.
                    // The prompt uses the base style plus italic.
                    if (promptFont == null || !font.Equals(promptBaseFont))
                    {
                        promptBaseFont = font;
                        promptFont = new Font(font, font.Style | FontStyle.Italic);
                    }
                    font = promptFont;
                }
                return font;
            }
        }
    }
}
