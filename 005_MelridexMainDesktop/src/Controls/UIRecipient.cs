/*
 * Shows one friend as a tile with a picture and a name that can be dragged as a recipient and
 * removed through its context menu. The constructor that takes a Friend loads the friend's picture
 * from the client's base picture path, or a built-in image when the friend has none. Dragging with
 * the left button starts a Move drag that carries a DragObject of type Recipient. The Remove item
 * only raises RecipientRemoved, and the owner must act on it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Melridex.Common.User;
using Melridex.ClientLib;
using Melridex.Main.Desktop.Common;
using Melridex.Main.Desktop.Utility;
using Melridex.Main.Desktop.Dialogs;

namespace Melridex.Main.Desktop.Controls
{
	public class UIRecipient : UserControl
	{
		Friend friend;
		private System.ComponentModel.IContainer components;
		private PictureBox pbPicture;
		private Label lblUserName;
		private ContextMenuStrip cmMenu;
		private ToolStripMenuItem tsmiRecipientRemove;

		public event EventHandler RecipientRemoved;

		public Friend Friend
		{
			set { this.friend = value; }
			get { return this.friend; }
		}
		#region Constructors

		public UIRecipient()
		{
			InitializeComponent();
			
		}

		public UIRecipient(Friend friend)
		{
			InitializeComponent();

			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			cmMenu.Items.TranslateMenu();
			this.friend = friend;
			this.lblUserName.Text = friend.FriendlyName;

			if (!string.IsNullOrEmpty(friend.PicturePath))
			{
				// Path is base path + PicturePath + "_m" + PictureExtension, for example base +
				// "abc" + "_m" + ".jpg"; InitialImage is shown while the picture loads.
				string src = Melridex.ClientLib.Client.Instance.BaseUserPicturePath +
					friend.PicturePath + "_m" + friend.PictureExtension;
				this.pbPicture.ImageLocation = src;
			}
			else
			{
				this.pbPicture.Image = Properties.Resources.user_middle;
			}
		}

		#endregion

		#region Events, Before, After

		/// <summary>
		/// Each move with the left button held starts DoDragDrop, which returns only when the drag
		/// ends; the control then repaints at once.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				DragObject drObj = new DragObject();
				drObj.DragType = DragType.Recipient;
				drObj.Recipient = this.Friend;
				drObj.Sender = this;
				DoDragDrop(drObj, DragDropEffects.Move);
			}
			Invalidate();
			Update();
			base.OnMouseMove(e);
		}

		/// <summary>
		/// Forwards moves over the picture, so a drag that begins on the picture also starts a drag
		/// of the whole tile.
		/// </summary>
		private void pbPicture_MouseMove(object sender, MouseEventArgs e)
		{
			this.OnMouseMove(e);
		}

		private void tsmiRecipientRemove_Click(object sender, EventArgs e)
		{
			if (this.RecipientRemoved != null)
			{
				this.RecipientRemoved(this, EventArgs.Empty);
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pbPicture = new System.Windows.Forms.PictureBox();
			this.lblUserName = new System.Windows.Forms.Label();
			this.cmMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiRecipientRemove = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.pbPicture)).BeginInit();
			this.cmMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// pbPicture
			// 
			this.pbPicture.InitialImage = global::Melridex.Main.Desktop.Properties.Resources.ajax_loader;
			this.pbPicture.Location = new System.Drawing.Point(10, 3);
			this.pbPicture.Name = "pbPicture";
			this.pbPicture.Size = new System.Drawing.Size(60, 74);
			this.pbPicture.TabIndex = 0;
			this.pbPicture.TabStop = false;
			this.pbPicture.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbPicture_MouseMove);
			// 
			// lblUserName
			// 
			this.lblUserName.AutoEllipsis = true;
			this.lblUserName.BackColor = System.Drawing.Color.Transparent;
			this.lblUserName.Location = new System.Drawing.Point(3, 80);
			this.lblUserName.Name = "lblUserName";
			this.lblUserName.Size = new System.Drawing.Size(74, 14);
			this.lblUserName.TabIndex = 1;
			this.lblUserName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// cmMenu
			// 
			this.cmMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiRecipientRemove});
			this.cmMenu.Name = "cmMenu";
			this.cmMenu.Size = new System.Drawing.Size(126, 26);
			// 
			// tsmiRecipientRemove
			// 
			this.tsmiRecipientRemove.Image = global::Melridex.Main.Desktop.Properties.Resources.DeleteHS;
			this.tsmiRecipientRemove.Name = "tsmiRecipientRemove";
			this.tsmiRecipientRemove.Size = new System.Drawing.Size(125, 22);
			this.tsmiRecipientRemove.Text = "&Remove";
			this.tsmiRecipientRemove.Click += new System.EventHandler(this.tsmiRecipientRemove_Click);
			// 
			// UIRecipient
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.ContextMenuStrip = this.cmMenu;
			this.Controls.Add(this.lblUserName);
			this.Controls.Add(this.pbPicture);
			this.Name = "UIRecipient";
			this.Size = new System.Drawing.Size(80, 94);
			((System.ComponentModel.ISupportInitialize)(this.pbPicture)).EndInit();
			this.cmMenu.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
