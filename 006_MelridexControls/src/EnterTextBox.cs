using System.ComponentModel;
using System.Windows.Forms;


namespace Melridex.Controls {
	/// <summary>
	/// Summary description for EnterTextBox.
	/// </summary>
	public class EnterTextBox : System.Windows.Forms.TextBox {
		private System.ComponentModel.IContainer components;

		public EnterTextBox() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		// Without this, enter keypress does nothing
		protected override bool ProcessDialogKey(Keys keyData) 
		{
			// Returning true marks Return as handled, so the form's AcceptButton is never
			// triggered from this box; every other key keeps the normal dialog handling.
			if(keyData == Keys.Return) {
				return true;
			}
			else {
				return base.ProcessDialogKey(keyData);
			}
		}
		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}

}
