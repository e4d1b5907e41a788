// Stand-in for the NRtfTree library (an RTF reader that no registry serves), written for this tree
// from its one caller, the launcher service's X3RtfParser (144): it reads RTF text into a tree of
// groups, keywords, control symbols and text, and reads the font and colour tables from it.
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;

namespace Net.Sgoliver.NRtfTree.Core
{
    public enum RtfNodeType
    {
        Root,
        Group,
        /// <summary>A control word such as \b0 or \par.</summary>
        Keyword,
        /// <summary>A control symbol such as \~ or \'e9 (Parameter holds the character or byte).</summary>
        Control,
        /// <summary>Text; NodeKey holds it.</summary>
        Word
    }

    public class RtfTreeNode
    {
        internal RtfTreeNode(RtfNodeType nodeType, string nodeKey, bool hasParameter, int parameter)
        {
            NodeType = nodeType;
            NodeKey = nodeKey;
            HasParameter = hasParameter;
            Parameter = parameter;
            ChildNodes = new RtfNodeCollection();
        }

        public RtfNodeType NodeType { get; private set; }

        /// <summary>
        /// The control word or symbol without its backslash, the text of a Word, empty for a group.
        /// </summary>
        public string NodeKey { get; private set; }

        public bool HasParameter { get; private set; }

        public int Parameter { get; private set; }

        public RtfNodeCollection ChildNodes { get; private set; }

        public RtfTreeNode FirstChild
        {
            get { return ChildNodes.Count > 0 ? ChildNodes[0] : null; }
        }

        public bool HasChildNodes()
        {
            return ChildNodes.Count > 0;
        }

        /// <summary>
        /// The first child that is the control word or symbol named, or null.
        /// </summary>
        public RtfTreeNode this[string keyword]
        {
            get
            {
                foreach (RtfTreeNode child in ChildNodes)
                {
                    if ((child.NodeType == RtfNodeType.Keyword || child.NodeType == RtfNodeType.Control) && child.NodeKey == keyword)
                    {
                        return child;
                    }
                }
                return null;
            }
        }
    }

    public class RtfNodeCollection : IEnumerable<RtfTreeNode>
    {
        private readonly List<RtfTreeNode> _nodes = new List<RtfTreeNode>();

        public int Count
        {
            get { return _nodes.Count; }
        }

        public RtfTreeNode this[int index]
        {
            get { return _nodes[index]; }
        }

        internal void Add(RtfTreeNode node)
        {
            _nodes.Add(node);
        }

        public IEnumerator<RtfTreeNode> GetEnumerator()
        {
            return _nodes.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Font names by their \f number; an unknown number throws KeyNotFoundException.
    /// </summary>
    public class RtfFontTable
    {
        private readonly Dictionary<int, string> _fonts = new Dictionary<int, string>();

        public string this[int index]
        {
            get { return _fonts[index]; }
        }

        public int Count
        {
            get { return _fonts.Count; }
        }

        internal void Set(int index, string name)
        {
            _fonts[index] = name;
        }
    }

    /// <summary>
    /// Colours by their \cf number; entry 0, the automatic colour, has no components and reads as black.
    /// </summary>
    public class RtfColorTable
    {
        private readonly List<Color> _colors = new List<Color>();

        public Color this[int index]
        {
            get { return _colors[index]; }
        }

        public int Count
        {
            get { return _colors.Count; }
        }

        internal void Add(Color color)
        {
            _colors.Add(color);
        }
    }

    public class RtfTree
    {
        public RtfTree()
        {
            RootNode = new RtfTreeNode(RtfNodeType.Root, string.Empty, false, 0);
        }

        public RtfTreeNode RootNode { get; private set; }

        /// <summary>
        /// Reads the text into a new tree. Line breaks are not text; \\, \{ and \} are; a '}' with no open
        /// group is ignored and groups left open end with the text.
        /// </summary>
        public void LoadRtfText(string text)
        {
            var root = new RtfTreeNode(RtfNodeType.Root, string.Empty, false, 0);
            var openGroups = new Stack<RtfTreeNode>();
            var current = root;
            var word = new StringBuilder();
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (c == '\\' && i + 1 < text.Length && (text[i + 1] == '\\' || text[i + 1] == '{' || text[i + 1] == '}'))
                {
                    word.Append(text[i + 1]);
                    i += 2;
                    continue;
                }
                if (c == '\r' || c == '\n')
                {
                    i++;
                    continue;
                }
                if (c != '\\' && c != '{' && c != '}')
                {
                    word.Append(c);
                    i++;
                    continue;
                }

                AddWord(current, word);
                if (c == '{')
                {
                    var group = new RtfTreeNode(RtfNodeType.Group, string.Empty, false, 0);
                    current.ChildNodes.Add(group);
                    openGroups.Push(current);
                    current = group;
                    i++;
                }
                else if (c == '}')
                {
                    if (openGroups.Count > 0)
                    {
                        current = openGroups.Pop();
                    }
                    i++;
                }
                else
                {
                    i = ReadControl(text, i + 1, current);
                }
            }
            AddWord(current, word);
            RootNode = root;
        }

        private static void AddWord(RtfTreeNode parent, StringBuilder word)
        {
            if (word.Length > 0)
            {
                parent.ChildNodes.Add(new RtfTreeNode(RtfNodeType.Word, word.ToString(), false, 0));
                word.Clear();
            }
        }

        private static bool IsLetter(char c)
        {
            return (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z');
        }

        /// <summary>
        /// Reads the control word or symbol after a backslash at i and returns the index after it. A control
        /// word ends at the first character that is no letter, after its optional signed number; one space
        /// after it belongs to it.
        /// </summary>
        private static int ReadControl(string text, int i, RtfTreeNode parent)
        {
            if (i >= text.Length)
            {
                return i;
            }

            char c = text[i];
            if (IsLetter(c))
            {
                int start = i;
                while (i < text.Length && IsLetter(text[i]))
                {
                    i++;
                }
                string key = text.Substring(start, i - start);

                int numberStart = i;
                if (i < text.Length && text[i] == '-')
                {
                    i++;
                }
                int digitsStart = i;
                while (i < text.Length && text[i] >= '0' && text[i] <= '9')
                {
                    i++;
                }
                int parameter = 0;
                bool hasParameter = i > digitsStart;
                if (hasParameter)
                {
                    int.TryParse(text.Substring(numberStart, i - numberStart), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out parameter);
                }
                else
                {
                    i = numberStart;
                }

                if (i < text.Length && text[i] == ' ')
                {
                    i++;
                }
                parent.ChildNodes.Add(new RtfTreeNode(RtfNodeType.Keyword, key, hasParameter, parameter));
                return i;
            }

            int value;
            if (c == '\'' && i + 2 < text.Length &&
                int.TryParse(text.Substring(i + 1, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value))
            {
                parent.ChildNodes.Add(new RtfTreeNode(RtfNodeType.Control, "'", true, value));
                return i + 3;
            }

            if (c == '\r' || c == '\n')
            {
                // A backslash before a line break is a paragraph mark.
                parent.ChildNodes.Add(new RtfTreeNode(RtfNodeType.Keyword, "par", false, 0));
                return i + 1;
            }

            parent.ChildNodes.Add(new RtfTreeNode(RtfNodeType.Control, c.ToString(), true, c));
            return i + 1;
        }

        /// <summary>
        /// The font table: each entry's \f number and its name up to the ';'. Groups that begin with \*
        /// (alternative names, panose data) are not part of the name.
        /// </summary>
        public RtfFontTable GetFontTable()
        {
            var table = new RtfFontTable();
            var fontTable = FindTable(RootNode, "fonttbl");
            if (fontTable != null)
            {
                int index = 0;
                ReadFonts(fontTable, table, ref index, new StringBuilder());
            }
            return table;
        }

        private static void ReadFonts(RtfTreeNode group, RtfFontTable table, ref int index, StringBuilder name)
        {
            foreach (RtfTreeNode node in group.ChildNodes)
            {
                if (node.NodeType == RtfNodeType.Group)
                {
                    if (node.FirstChild != null && node.FirstChild.NodeKey != "*")
                    {
                        ReadFonts(node, table, ref index, name);
                    }
                }
                else if (node.NodeType == RtfNodeType.Keyword && node.NodeKey == "f" && node.HasParameter)
                {
                    index = node.Parameter;
                    name.Clear();
                }
                else if (node.NodeType == RtfNodeType.Word)
                {
                    foreach (char c in node.NodeKey)
                    {
                        if (c == ';')
                        {
                            table.Set(index, name.ToString().Trim());
                            name.Clear();
                        }
                        else
                        {
                            name.Append(c);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The colour table: every ';' ends an entry made of the \red, \green and \blue before it.
        /// </summary>
        public RtfColorTable GetColorTable()
        {
            var table = new RtfColorTable();
            var colorTable = FindTable(RootNode, "colortbl");
            if (colorTable != null)
            {
                int red = 0, green = 0, blue = 0;
                foreach (RtfTreeNode node in colorTable.ChildNodes)
                {
                    if (node.NodeType == RtfNodeType.Keyword)
                    {
                        switch (node.NodeKey)
                        {
                            case "red":
                                red = node.Parameter;
                                break;
                            case "green":
                                green = node.Parameter;
                                break;
                            case "blue":
                                blue = node.Parameter;
                                break;
                        }
                    }
                    else if (node.NodeType == RtfNodeType.Word)
                    {
                        foreach (char c in node.NodeKey)
                        {
                            if (c == ';')
                            {
                                table.Add(Color.FromArgb(red, green, blue));
                                red = green = blue = 0;
                            }
                        }
                    }
                }
            }
            return table;
        }

        private static RtfTreeNode FindTable(RtfTreeNode node, string keyword)
        {
            foreach (RtfTreeNode child in node.ChildNodes)
            {
                if (child.NodeType != RtfNodeType.Group)
                {
                    continue;
                }
                if (child.FirstChild != null && child.FirstChild.NodeType == RtfNodeType.Keyword && child.FirstChild.NodeKey == keyword)
                {
                    return child;
                }
                var found = FindTable(child, keyword);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
