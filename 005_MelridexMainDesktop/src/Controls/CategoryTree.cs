/*
 * Shows the current user's category hierarchy from Client.Instance.MainUserCategory as a tree and
 * lets the user create, rename and delete categories and drop feeds onto them. Fill rebuilds the
 * nodes from that shared model and tags each node with its category. Label editing handles both
 * renaming (a tagged node) and creation (an untagged node added by the create menu item). Each
 * change goes through MainService and, on success, is written back into the shared model so that a
 * later Fill shows it. Selection, rename and removal are reported to listeners through the three
 * CategoryEventHandler events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Melridex.Common;
using Melridex.Common.Form;
using Melridex.Common.Document;
using Melridex.ClientLib.Common;
using Melridex.ClientLib;
using Melridex.ClientLib.Services;
using log4net;
using Melridex.Main.Desktop.Common;
using Melridex.Main.Desktop.Dialogs;

namespace Melridex.Main.Desktop.Controls
{
	/// <summary>
	/// Tree view over Client.Instance.MainUserCategory. Each node's Tag holds its MelridexCategory;
	/// a node with no Tag is a new category still being named.
	/// </summary>
	public class CategoryTree : UserControl
	{
		private static readonly ILog Log4 = LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
		public delegate void CategoryEventHandler(CategoryEventArgs cea);
		/// <summary>
		/// Raised from AfterSelect only for nodes whose Tag is a category, so selecting an unsaved
		/// new node raises nothing.
		/// </summary>
		public event CategoryEventHandler CategorySelected;
		/// <summary>
		/// Raised after the server accepts a rename; by then the category's Title already holds the
		/// new label.
		/// </summary>
		public event CategoryEventHandler CategoryRenamed;
		/// <summary>
		/// Raised after the server reports a successful delete, before the category is detached
		/// from its parent and its node is removed.
		/// </summary>
		public event CategoryEventHandler CategoryRemoved;
		MainService mainService;

		private System.ComponentModel.IContainer components;
		private TreeView tv;
		private ImageList il;
		private ContextMenuStrip cm;
		private ToolStripMenuItem miCreateCategory;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem miRenameCategory;
		private ToolStripMenuItem miDeleteCategory;

		/// <summary>
		/// Null when nothing is selected or when the selected node is an untagged new one.
		/// </summary>
		public MelridexCategory Category
		{
			get 
			{
				if (this.tv.SelectedNode != null)
				{
					return this.tv.SelectedNode.Tag as MelridexCategory;
				}

				return null;
			}
		}
		
		public CategoryTree()
		{
			InitializeComponent();
			mainService = new MainService();
		}

		/// <summary>
		/// Rebuilds the tree from scratch; selectedCategory is matched by ID rather than by
		/// reference, so an equal copy still selects its node.
		/// </summary>
		public void Fill(MelridexCategory selectedCategory)
		{
			this.tv.Nodes.Clear();
			this.tv.BeginUpdate();
			addCategoriesToTreeView(Client.Instance.MainUserCategory, null, selectedCategory);
			this.tv.ExpandAll();
			this.tv.EndUpdate();
		}

		public void Fill()
		{
			this.Fill(null);
		}

		/// <summary>
		/// Adds category as a root node when parentNode is null, otherwise as a child of
		/// parentNode, then recurses depth first into its children; a null category adds nothing.
		/// </summary>
		private void addCategoriesToTreeView(MelridexCategory category, TreeNode parentNode, MelridexCategory selectedCategory)
		{
			if (category != null)
			{
				TreeNode node = new TreeNode(category.Title);
				node.Tag = category;

				if (parentNode == null)
				{
					this.tv.Nodes.Add(node);
				}
				else
				{
					parentNode.Nodes.Add(node);
				}
				foreach (MelridexCategory mc in category.Categories)
				{
					addCategoriesToTreeView(mc, node, selectedCategory);
				}
				// Selection is set after the children are added, so the whole subtree already
				// exists; setting SelectedNode also raises AfterSelect and therefore
				// CategorySelected.
				if (selectedCategory != null && category.ID == selectedCategory.ID)
				{
					this.tv.SelectedNode = node;
				}
			}
		}


		private void tv_AfterSelect(object sender, TreeViewEventArgs e)
		{
			MelridexCategory mc = e.Node.Tag as MelridexCategory;
			if (mc != null)
			{
				onCategorySelected(mc);
			}
		}

		private void onCategorySelected(MelridexCategory category)
		{
			if (this.CategorySelected != null)
			{
				this.CategorySelected(new CategoryEventArgs(category));
			}
		}

		private void onCategoryRenamed(MelridexCategory category)
		{
			if (this.CategoryRenamed != null)
			{
				this.CategoryRenamed(new CategoryEventArgs(category));
			}
		}

		private void onCategoryRemoved(MelridexCategory category)
		{
			if (this.CategoryRemoved != null)
			{
				this.CategoryRemoved(new CategoryEventArgs(category));
			}
		}

		#region Events
		#region GUI

		/// <summary>
		/// Selects the node under the pointer for any button, so a right click makes the context
		/// menu act on the clicked node and not on the earlier selection.
		/// </summary>
		private void tv_MouseDown(object sender, MouseEventArgs e)
		{
			TreeNode node = this.tv.GetNodeAt(e.Location);
			if (node != null)
			{
				this.tv.SelectedNode = node;
			}
		}

		/// <summary>
		/// Item texts are translated on every opening, using each item's Name as the resource key;
		/// the separator is skipped because it is not a ToolStripMenuItem.
		/// </summary>
		private void cm_Opening(object sender, CancelEventArgs e)
		{
			foreach (ToolStripItem itm in cm.Items)
			{
				ToolStripMenuItem mi = itm as ToolStripMenuItem;
				if (mi != null)
				{
                    mi.Text = Client.Instance.Translate(mi.Name, ResourceTextType.GUI);
				}
			}
			if (tv.SelectedNode == null)
			{
				e.Cancel = true;
				return;
			}
			// The first root node can't be deleted; deleteNode applies the same rule when the
			// Delete key is used.
			if (tv.SelectedNode == tv.Nodes[0])
			{
				this.miDeleteCategory.Enabled = false;
			}
			else
			{
				this.miDeleteCategory.Enabled = true;
			}
		}

		/// <summary>
		/// Adds an untagged child under the selected node and starts editing it; tv_AfterLabelEdit
		/// then saves it through addCategory or removes it.
		/// </summary>
		private void miCreate_Click(object sender, EventArgs e)
		{
            TreeNode newNode = new TreeNode(Client.Instance.Translate("CATEGORY_NEW", ResourceTextType.MSG_INF));
			tv.SelectedNode.Nodes.Add(newNode);
			newNode.EnsureVisible();

			// LabelEdit is switched on only for this edit and off again in tv_AfterLabelEdit, so a
			// click on a label does not start an edit.
			this.tv.LabelEdit = true;
			newNode.BeginEdit();
		}

		private void tv_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			this.tv.LabelEdit = false;

			if (e.Node != null)
			{
				MelridexCategory newCategory = e.Node.Tag as MelridexCategory;
				// A tagged node is an existing category being renamed; an untagged node is a new
				// one from miCreate_Click.
				if (e.Node.Tag != null)
				{
					// A null Label means the edit was cancelled or left unchanged, so nothing is
					// sent.
					if (e.Label != null)
					{
						string oldTitle = newCategory.Title;
						// The title is set before the request because renameCategory sends
						// category.Title; if the request sets CancelEdit, the old title is put
						// back and the node keeps its old text.
						newCategory.Title = e.Label;
						this.renameCategory(newCategory, e);
						if (e.CancelEdit)
						{
							newCategory.Title = oldTitle;
						}
					}
				}
				else
				{
					// A new node is saved only when it has a label and a tagged parent; otherwise,
					// for example after Escape, it is taken out of the tree.
					if (e.Label != null && e.Node.Parent != null &&
						e.Node.Parent.Tag is MelridexCategory)
					{
						int parentId = ((MelridexCategory)e.Node.Parent.Tag).ID;
						this.addCategory(e.Node, parentId, e.Label);

					}
					else
					{
						e.Node.Remove();
					}
				}
			}
		}
		#endregion

		#region Create
		/// <summary>
		/// On success the node is tagged with the category the server returns and the category is
		/// added to the shared model. On an error reply that the user confirms with OK, or on an
		/// exception, the node is removed.
		/// </summary>
		private void addCategory(TreeNode node, int parentId, string label)
		{
			IntegerStringForm isf = new IntegerStringForm(parentId, label);

			try
			{
				this.Cursor = Cursors.WaitCursor;
				Response r = this.mainService.Execute(MethodNames.CATEGORY_AddCategory, isf);
				this.Cursor = Cursors.Default;
				if (!r.ContainsError)
				{
					CategoryDocument cd = (CategoryDocument)r.Document;
					node.Tag = cd.Category;
					tv.SelectedNode = node;
					refreshAddCategory(Client.Instance.MainUserCategory, parentId, cd.Category);
				}
				else
				{
					if (MelridexMessageBox.ShowErrors(r.Errors) == DialogResult.OK)
					{
						node.Remove();
					}
				}
			}
			catch (Exception x)
			{
				Log4.Error("Add category failed.", x);
				node.Remove();
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Walks the whole model depth first and appends newCategory to every category whose ID
		/// equals parentId; the children are visited before the add, so the new category itself is
		/// never walked.
		/// </summary>
		private void refreshAddCategory(MelridexCategory currentCategory, int parentId, MelridexCategory newCategory)
		{
			foreach (MelridexCategory cat in currentCategory.Categories)
			{
				this.refreshAddCategory(cat, parentId, newCategory);
			}
			//found parent.
			if (currentCategory.ID == parentId)
			{
				currentCategory.Categories.Add(newCategory);
			}
		}
		#endregion

		#region Rename
		private void miRename_Click(object sender, EventArgs e)
		{
			this.renameNode();
		}

		private void renameNode()
		{
			this.tv.LabelEdit = true;
			this.tv.SelectedNode.BeginEdit();
		}

		/// <summary>
		/// Sends the category's ID with its already updated title. An error reply confirmed with
		/// OK, or any exception, cancels the edit, and tv_AfterLabelEdit then restores the old
		/// title.
		/// </summary>
		private void renameCategory(MelridexCategory category, NodeLabelEditEventArgs e)
		{
			IntegerStringForm isf = new IntegerStringForm(category.ID,	category.Title);

			try
			{
				this.Cursor = Cursors.WaitCursor;
				Response r = this.mainService.Execute(MethodNames.CATEGORY_RenameCategory, isf);
				this.Cursor = Cursors.Default;
				if (r.ContainsError)
				{
					if(MelridexMessageBox.ShowErrors(r.Errors) == DialogResult.OK)
					{
						e.CancelEdit = true;
					}
				}
				else
				{
					this.onCategoryRenamed(category);
				}
			}
			catch (Exception x)
			{
				Log4.Error("Rename category failed.", x);
				e.CancelEdit = true;
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		#endregion

		#region Delete
		/// <summary>
		/// F2 renames and Delete deletes the selected node, the same actions as the context menu
		/// items.
		/// </summary>
		private void tv_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.F2)
			{
				this.renameNode();
			}
			else if (e.KeyData == Keys.Delete)
			{
				this.deleteNode();
			}
		}

		/// <summary>
		/// Confirmation is asked only when the ShowConfirmations setting is on; the first root node
		/// is never deleted.
		/// </summary>
		private void deleteNode()
		{
			if (tv.SelectedNode != tv.Nodes[0])
			{
                if (Properties.Settings.Default.ShowConfirmations)
                {
                    if (MelridexMessageBox.ShowQuestion("CATEGORY_REALLY_DELETE", new string[] { tv.SelectedNode.Text }) == DialogResult.Yes)
                    {
                        this.deleteCategory();
                    }
                }
                else
                {
                    this.deleteCategory();
                }
			}
		}

		/// <summary>
		/// The category leaves its parent's Categories and its node leaves the tree only when the
		/// reply has no error and its status is true; a node without a parent is left in place.
		/// </summary>
		private void deleteCategory()
		{
			MelridexCategory mc = (MelridexCategory)tv.SelectedNode.Tag;
			ObjectForm of = new ObjectForm(mc.ID);

			try
			{
				this.Cursor = Cursors.WaitCursor;
				Response r = this.mainService.Execute(MethodNames.CATEGORY_DeleteCategory, of);
				this.Cursor = Cursors.Default;
				if (!r.ContainsError)
				{
					StatusDocument sd = (StatusDocument)r.Document;
					if (sd.Status)
					{
						if (tv.SelectedNode.Parent != null)
						{
							MelridexCategory parent = (MelridexCategory)tv.SelectedNode.Parent.Tag;
							onCategoryRemoved(mc);
							parent.Categories.Remove(mc);
							tv.SelectedNode.Remove();
						}
					}
				}
				else
				{
					MelridexMessageBox.ShowErrors(r.Errors);
				}
			}
			catch(Exception x)
			{
				Log4.Error("Delete category failed.", x);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}


		private void miDelete_Click(object sender, EventArgs e)
		{
			this.deleteNode();
		}
		#endregion

		#endregion

		#region Drag

		/// <summary>
		/// Accepts only DragObject data and refuses drops with a message while offline. A feed
		/// dropped on a node is moved to that node's category, and the UIUserFeed that sent it is
		/// told its category changed; other drag types are ignored.
		/// </summary>
		private void tv_DragDrop(object sender, DragEventArgs e)
		{
			Boolean dargOk = e.Data.GetDataPresent(typeof(DragObject));
			if (dargOk)
			{
                if (Client.Instance.CurrentStatus == Status.Offline)
                {
                    MelridexMessageBox.ShowInfo("EXECUTE_FAILED_OFFLINE");
                    return;
                }
                
				TreeNode node = tv.GetNodeAt(tv.PointToClient(new Point(e.X, e.Y)));
                if (node != null)
                {
                    MelridexCategory category = (MelridexCategory)node.Tag;
                    DragObject drObj = (DragObject)e.Data.GetData(typeof(DragObject));
                    switch (drObj.DragType)
                    {
                        case DragType.Feed:
                            {
                                Client.Instance.MoveUserFeedToAnotherCategory(drObj.UserFeed, category);
                                UIUserFeed ufc = (UIUserFeed)drObj.Sender;
                                ufc.OnCategoryChanged();
                                break;
                            }
                    }
                }
			}
		}

		/// <summary>
		/// Move is allowed over any node and no effect over empty space, so a drop outside the
		/// nodes is not accepted.
		/// </summary>
		private void tv_DragOver(object sender, DragEventArgs e)
		{
			TreeNode node = tv.GetNodeAt(tv.PointToClient(new Point(e.X, e.Y)));

			if (node != null)
			{
				e.Effect = DragDropEffects.Move;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Nodes show image 1 normally and image 0 when selected; HideSelection is off so the
		/// selection stays visible when the tree loses focus.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CategoryTree));
			this.tv = new System.Windows.Forms.TreeView();
			this.cm = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.miCreateCategory = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.miRenameCategory = new System.Windows.Forms.ToolStripMenuItem();
			this.miDeleteCategory = new System.Windows.Forms.ToolStripMenuItem();
			this.il = new System.Windows.Forms.ImageList(this.components);
			this.cm.SuspendLayout();
			this.SuspendLayout();
			// 
			// tv
			// 
			this.tv.AllowDrop = true;
			this.tv.ContextMenuStrip = this.cm;
			this.tv.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tv.HideSelection = false;
			this.tv.ImageIndex = 1;
			this.tv.ImageList = this.il;
			this.tv.Location = new System.Drawing.Point(0, 0);
			this.tv.Name = "tv";
			this.tv.SelectedImageIndex = 0;
			this.tv.ShowLines = false;
			this.tv.Size = new System.Drawing.Size(325, 318);
			this.tv.TabIndex = 0;
			this.tv.DragDrop += new System.Windows.Forms.DragEventHandler(this.tv_DragDrop);
			this.tv.DragOver += new System.Windows.Forms.DragEventHandler(this.tv_DragOver);
			this.tv.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tv_AfterLabelEdit);
			this.tv.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tv_AfterSelect);
			this.tv.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tv_KeyDown);
			this.tv.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tv_MouseDown);
			// 
			// cm
			// 
			this.cm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCreateCategory,
            this.toolStripSeparator1,
            this.miRenameCategory,
            this.miDeleteCategory});
			this.cm.Name = "cm";
			this.cm.Size = new System.Drawing.Size(183, 76);
			this.cm.Opening += new System.ComponentModel.CancelEventHandler(this.cm_Opening);
			// 
			// miCreateCategory
			// 
			this.miCreateCategory.Image = global::Melridex.Main.Desktop.Properties.Resources.NewFolderHS;
			this.miCreateCategory.Name = "miCreateCategory";
			this.miCreateCategory.Size = new System.Drawing.Size(182, 22);
			this.miCreateCategory.Text = "&Create Subcategory";
			this.miCreateCategory.Click += new System.EventHandler(this.miCreate_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(179, 6);
			// 
			// miRenameCategory
			// 
			this.miRenameCategory.Image = global::Melridex.Main.Desktop.Properties.Resources.RenameFolderHS;
			this.miRenameCategory.Name = "miRenameCategory";
			this.miRenameCategory.Size = new System.Drawing.Size(182, 22);
			this.miRenameCategory.Text = "&Rename";
			this.miRenameCategory.Click += new System.EventHandler(this.miRename_Click);
			// 
			// miDeleteCategory
			// 
			this.miDeleteCategory.Image = global::Melridex.Main.Desktop.Properties.Resources.DeleteHS;
			this.miDeleteCategory.Name = "miDeleteCategory";
			this.miDeleteCategory.Size = new System.Drawing.Size(182, 22);
			this.miDeleteCategory.Text = "&Delete";
			this.miDeleteCategory.Click += new System.EventHandler(this.miDelete_Click);
			// 
			// il
			// 
			this.il.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("il.ImageStream")));
			this.il.TransparentColor = System.Drawing.Color.Transparent;
			this.il.Images.SetKeyName(0, "folder_open_16_h.png");
			this.il.Images.SetKeyName(1, "folder_closed_16_h.png");
			// 
			// CategoryTree
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tv);
			this.Name = "CategoryTree";
			this.Size = new System.Drawing.Size(325, 318);
			this.cm.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
