// Stand-in for the NRtfTree library (see RtfTree.cs): a picture group read as an image.
using System;
using System.Drawing;
using System.IO;
using System.Text;
using Net.Sgoliver.NRtfTree.Core;

namespace Net.Sgoliver.NRtfTree.Util
{
    /// <summary>
    /// A {\pict ...} group: the picture's hex data and its desired size in twips (\picwgoal, \pichgoal).
    /// </summary>
    public class ImageNode
    {
        private readonly byte[] _data;

        public ImageNode(RtfTreeNode node)
        {
            var hex = new StringBuilder();
            foreach (RtfTreeNode child in node.ChildNodes)
            {
                if (child.NodeType == RtfNodeType.Keyword && child.NodeKey == "picwgoal")
                {
                    DesiredWidth = child.Parameter;
                }
                else if (child.NodeType == RtfNodeType.Keyword && child.NodeKey == "pichgoal")
                {
                    DesiredHeight = child.Parameter;
                }
                else if (child.NodeType == RtfNodeType.Word)
                {
                    foreach (char c in child.NodeKey)
                    {
                        if (Uri.IsHexDigit(c))
                        {
                            hex.Append(c);
                        }
                    }
                }
            }

            _data = new byte[hex.Length / 2];
            for (int i = 0; i < _data.Length; i++)
            {
                _data[i] = (byte)((Uri.FromHex(hex[2 * i]) << 4) | Uri.FromHex(hex[2 * i + 1]));
            }
        }

        public int DesiredWidth { get; private set; }

        public int DesiredHeight { get; private set; }

        /// <summary>
        /// A new bitmap of the picture on each call (PNG, JPEG, BMP, GIF or a metafile).
        /// </summary>
        public Bitmap Bitmap
        {
            get { return new Bitmap(new MemoryStream(_data)); }
        }
    }
}
