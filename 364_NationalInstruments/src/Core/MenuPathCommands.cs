using NationalInstruments.Core.Resources;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Menu path commands that are domain agnostic and relatively static menus.
    /// File, Edit, Windows, Help
    /// </summary>
    public static class MenuPathCommands
    {
        /// <summary>
        /// Root menu command, this menu would be used for completely custom menus like
        /// the palette or the popup menu interface tool, which has no known menu structure.
        /// A command could be placed on this with weight to sort it against another command on the root menu.
        /// </summary>
        public static readonly ICommandEx RootMenu = new RelayCommandEx(RelayCommandEx.HandleNoOp)
        {
            UniqueId = "MenuPathCommands.RootMenu", 
            LabelTitle = "+",
        };
        /// <summary>
        /// FileMenu command, the root of all file specific commands are below this.
        /// </summary>
        public static readonly ICommandEx FileMenu = new RelayCommandEx(RelayCommandEx.HandleNoOp)
        {
            UniqueId = "MenuPathCommands.File",
            LabelTitle = LocalizedStrings.MenuPathCommands_FileMenu_LabelTitle,
            Weight = .1,
        };
        /// <summary>
        /// Creates the File menu under the File Menu
        /// </summary>
        public static readonly ICommandEx FileNewMenu = new RelayCommandEx(RelayCommandEx.HandleNoOp)
        {
            UniqueId = "MenuPathCommands.FileNew",
            LabelTitle = LocalizedStrings.MenuPathCommands_FileNewMenu_LabelTitle,
            MenuParent = FileMenu,
            Weight = .1,
        };

        /// <summary>
        /// Weights under File: New .1, Open .5, Rename .57.
        /// </summary>
        public static readonly ICommandEx FileRenameMenu = new RelayCommandEx(RelayCommandEx.HandleNoOp)
        {
            UniqueId = "MenuPathCommands.FileRenameAs",
            LabelTitle = LocalizedStrings.MenuPathCommands_FileRenameMenu_LabelTitle,
            MenuParent = FileMenu,
            Weight = .57,
        };

        public static readonly ICommandEx FileOpenMenu = new RelayCommandEx(RelayCommandEx.HandleNoOp)
        {
            UniqueId = "MenuPathCommands.FileOpen",
            LabelTitle = LocalizedStrings.MenuPathCommands_OpenProjectMenu_LabelTitle,
            MenuParent = FileMenu,
            Weight = .5,
        };

        /// <summary>
        /// The Import menu under the File menu (the data import commands go there).
        /// </summary>
        public static readonly ICommandEx FileImportMenu = new RelayCommandEx(RelayCommandEx.HandleNoOp)
        {
            UniqueId = "MenuPathCommands.FileImport",
            LabelTitle = LocalizedStrings.MenuPathCommands_FileImportMenu_LabelTitle,
            MenuParent = FileMenu,
            Weight = .52,
        };

        /// <summary>
        /// Top-level weights: File .1, Edit .2, Run .4, Data .5, View .6, Diagnostics .7, Help .9.
        /// WindowMenu sets none.
        /// </summary>
        public static readonly ICommandEx EditMenu = new RelayCommandEx(RelayCommandEx.HandleNoOp)
        {
            UniqueId = "MenuPathCommands.Edit",
            LabelTitle = LocalizedStrings.MenuPathCommands_EditMenu_LabelTitle,
            Weight = .2,
        };

        public static readonly ICommandEx DataMenu = new RelayCommandEx(RelayCommandEx.HandleNoOp)
        {
            UniqueId = "MenuPathCommands.Data",
            LabelTitle = LocalizedStrings.MenuPathCommands_DataMenu_LabelTitle,
            Weight = .5,
        };

        /// <summary>
        /// Arrange, Align and Distribute set no Weight, so their relative order depends on the
        /// sorting's handling of unset weights.
        /// </summary>
        public static readonly ICommandEx EditArrangeMenu = new RelayCommandEx(RelayCommandEx.HandleNoOp)
        {
            UniqueId = "MenuPathCommands.EditArrange",
            LabelTitle = LocalizedStrings.MenuPathCommands_EditArrangeMenu_LabelTitle,
            MenuParent = EditMenu,
        };

        public static readonly ICommandEx EditAlignMenu = new RelayCommandEx(RelayCommandEx.HandleNoOp)
        {
            UniqueId = "MenuPathCommands.EditAlignMenu",
            LabelTitle = LocalizedStrings.MenuPathCommands_EditAlignMenu_LabelTitle,
            MenuParent = EditMenu,
        };

        public static readonly ICommandEx EditDistributeMenu = new RelayCommandEx(RelayCommandEx.HandleNoOp)
        {
            UniqueId = "MenuPathCommands.EditDistributeMenu",
            LabelTitle = LocalizedStrings.MenuPathCommands_EditDistributeMenu_LabelTitle,
            MenuParent = EditMenu,
        };

        public static readonly ICommandEx RunMenu = new RelayCommandEx(RelayCommandEx.HandleNoOp)
        {
            UniqueId = "MenuPathCommands.Run",
            LabelTitle = LocalizedStrings.MenuPathCommands_RunMenu_LabelTitle,
            Weight = .4
        };

        public static readonly ICommandEx ViewMenu = new RelayCommandEx(RelayCommandEx.HandleNoOp)
        {
            UniqueId = "MenuPathCommands.View",
            LabelTitle = LocalizedStrings.MenuPathCommands_ViewMenu_LabelTitle,
            Weight = .6,
        };

        /// <summary>
        /// At .99 this has the largest weight among the View children defined in this class.
        /// </summary>
        public static readonly ICommandEx ViewMoreMenu = new RelayCommandEx(RelayCommandEx.HandleNoOp)
        {
            UniqueId = "MenuPathCommands.ViewMore",
            LabelTitle = LocalizedStrings.MenuPathCommands_ViewMoreMenu_LabelTitle,
            Weight = .99,
            MenuParent = ViewMenu,
        };

        public static readonly ICommandEx WindowMenu = new RelayCommandEx(RelayCommandEx.HandleNoOp)
        {
            UniqueId = "MenuPathCommands.Window",
            LabelTitle = LocalizedStrings.MenuPathCommands_WindowMenu_LabelTitle
        };

        public static readonly ICommandEx HelpMenu = new RelayCommandEx(RelayCommandEx.HandleNoOp)
        {
            UniqueId = "MenuPathCommands.Help",
            LabelTitle = LocalizedStrings.MenuPathCommands_HelpMenu_LabelTitle,
            Weight = 0.9,
        };

        public static readonly ICommandEx DiagnosticsMenu = new RelayCommandEx(RelayCommandEx.HandleNoOp)
        {
            UniqueId = "MenuPathCommands.Diagnostics",
            LabelTitle = LocalizedStrings.MenuPathCommands_DiagnosticsMenu_LabelTitle,
            Weight = 0.7,
        };

        /// <summary>
        /// Identifies if the given command is a menu root and should be ignored on some scenarios.
        /// </summary>
        public static bool IsMenuRoot(ICommandEx command)
        {
            // The match is by label, so any command titled "+" counts as a menu root, not only
            // RootMenu.
            return command.LabelTitle == RootMenu.LabelTitle;
        }

        /// <summary>
        /// Handy utility for stripping the access key from a string
        /// </summary>
        public static string StripAccessKey(this string label)
        {
            // Null and empty labels are returned unchanged.
            if (!string.IsNullOrEmpty(label))
            {
                // Only the first underscore is handled. "A__B" becomes "A_B", and any later
                // markers stay in the label.
                var index = label.IndexOf('_');
                if (index != -1)
                {
                    // The "(_X)" form removes all four characters but keeps the space before them:
                    // "Open (_O)" becomes "Open ".
                    if (index - 1 >= 0 && index + 2 < label.Length && label[index - 1] == '(' && label[index + 2] == ')')
                        return label.Remove(index - 1, 4);

                    // Otherwise only the underscore itself is removed: "Save _As" becomes "Save
                    // As".
                    return label.Remove(index, 1);
                }
            }
            return label;
        }
    }
}
