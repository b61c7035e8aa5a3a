// Stands in for the Infragistics UltraTreeNode and its collections and appearance: a WinForms
// TreeNode with a key, left images and an appearance override.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public class FontData
    {
        private TreeNode node;
        private DefaultableBoolean bold = DefaultableBoolean.Default;

        internal FontData(TreeNode node)
        {
            this.node = node;
        }

        public DefaultableBoolean Bold
        {
            get { return bold; }
            set
            {
                bold = value;
                node.NodeFont = value == DefaultableBoolean.True ? new Font(Control.DefaultFont, FontStyle.Bold) : null;
            }
        }
    }

    public class Appearance
    {
        private TreeNode node;
        private FontData fontData;

        internal Appearance(TreeNode node)
        {
            this.node = node;
            fontData = new FontData(node);
        }

        public FontData FontData
        {
            get { return fontData; }
        }

        public Color ForeColor
        {
            get { return node.ForeColor; }
            set { node.ForeColor = value; }
        }
    }
}

namespace Infragistics.Win.UltraWinTree
{
    public class Override
    {
        private Appearance nodeAppearance;
        private ShowExpansionIndicator showExpansionIndicator = ShowExpansionIndicator.Default;

        internal Override(TreeNode node)
        {
            nodeAppearance = new Appearance(node);
        }

        public Appearance NodeAppearance
        {
            get { return nodeAppearance; }
        }

        public ShowExpansionIndicator ShowExpansionIndicator
        {
            get { return showExpansionIndicator; }
            set { showExpansionIndicator = value; }
        }
    }

    /// <summary>
    /// The node's images left of its text, as indexes into the tree's ImageList; the last one
    /// added is shown.
    /// </summary>
    public class LeftImagesCollection
    {
        private TreeNode node;
        private ArrayList images = new ArrayList();

        internal LeftImagesCollection(TreeNode node)
        {
            this.node = node;
        }

        public int Count
        {
            get { return images.Count; }
        }

        public object this[int index]
        {
            get { return images[index]; }
        }

        public int Add(object image)
        {
            int i = images.Add(image);
            show();
            return i;
        }

        internal void Clear()
        {
            images.Clear();
            show();
        }

        private void show()
        {
            int index = images.Count > 0 && images[images.Count - 1] is int ? (int)images[images.Count - 1] : -1;
            node.ImageIndex = index;
            node.SelectedImageIndex = index;
        }
    }

    public class UltraTreeNodesCollection : IEnumerable
    {
        private TreeNodeCollection nodes;

        internal UltraTreeNodesCollection(TreeNodeCollection nodes)
        {
            this.nodes = nodes;
        }

        public int Count
        {
            get { return nodes.Count; }
        }

        public UltraTreeNode this[int index]
        {
            get { return (UltraTreeNode)nodes[index]; }
        }

        public UltraTreeNode this[string key]
        {
            get { return nodes[key] as UltraTreeNode; }
        }

        public UltraTreeNode Add(string key, string text)
        {
            UltraTreeNode node = new UltraTreeNode(key, text);
            nodes.Add(node);
            return node;
        }

        public void Add(UltraTreeNode node)
        {
            nodes.Add(node);
        }

        public void AddRange(UltraTreeNode[] range)
        {
            nodes.AddRange(range);
        }

        public void Clear()
        {
            nodes.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return nodes.GetEnumerator();
        }
    }

    public class UltraTreeNode : TreeNode
    {
        private UltraTreeNodesCollection nodes;
        private Override nodeOverride;
        private LeftImagesCollection leftImages;

        public UltraTreeNode()
        {
            nodes = new UltraTreeNodesCollection(base.Nodes);
            nodeOverride = new Override(this);
            leftImages = new LeftImagesCollection(this);
        }

        /// <summary>
        /// The one-argument form takes the text the node shows.
        /// </summary>
        public UltraTreeNode(string text) : this()
        {
            Text = text;
        }

        public UltraTreeNode(string key, string text) : this(text)
        {
            Key = key;
        }

        public string Key
        {
            get { return Name; }
            set { Name = value; }
        }

        public new UltraTreeNodesCollection Nodes
        {
            get { return nodes; }
        }

        public bool HasNodes
        {
            get { return base.Nodes.Count > 0; }
        }

        public new UltraTreeNode Parent
        {
            get { return base.Parent as UltraTreeNode; }
        }

        public UltraTreeNode RootNode
        {
            get
            {
                UltraTreeNode node = this;
                while (node.Parent != null)
                    node = node.Parent;
                return node;
            }
        }

        public new UltraTreeNode NextVisibleNode
        {
            get { return base.NextVisibleNode as UltraTreeNode; }
        }

        public UltraTree Control
        {
            get { return TreeView as UltraTree; }
        }

        public Override Override
        {
            get { return nodeOverride; }
        }

        public LeftImagesCollection LeftImages
        {
            get { return leftImages; }
        }

        public void ResetLeftImages()
        {
            leftImages.Clear();
        }

        public bool Selected
        {
            get { return TreeView != null && TreeView.SelectedNode == this; }
            set
            {
                if (TreeView == null)
                    return;
                if (value)
                    TreeView.SelectedNode = this;
                else if (TreeView.SelectedNode == this)
                    TreeView.SelectedNode = null;
            }
        }

        public bool Expanded
        {
            get { return IsExpanded; }
            set
            {
                if (value)
                    Expand();
                else
                    Collapse();
            }
        }

        public void CollapseAll()
        {
            Collapse(false);
        }

        public new void BeginEdit()
        {
            if (TreeView != null)
                TreeView.LabelEdit = true;
            base.BeginEdit();
        }

        /// <summary>
        /// Ends an edit in progress; called from the tree's AfterLabelEdit, the edit is already over.
        /// </summary>
        public new void EndEdit(bool cancel)
        {
            UltraTree tree = Control;
            if (tree != null && !tree.inAfterLabelEdit && IsEditing)
                base.EndEdit(cancel);
        }
    }
}
