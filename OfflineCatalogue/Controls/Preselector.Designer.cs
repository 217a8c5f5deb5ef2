using System.ComponentModel;
using System.Diagnostics;

namespace OfflineCatalogue.Controls{
	
	public partial class Preselector : System.Windows.Forms.UserControl
{
	#region "Windows Form Designer generated code "
		
		//UserControl overrides dispose to clean up the component list.
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		// Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		
		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.SuspendLayout();
			//
			//Preselector
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "Preselector";
			this.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
			this.Size = new System.Drawing.Size(284, 249);
			this.Load += new System.EventHandler(this.Preselector_Load);
			this.ResumeLayout(false);
		}
		#endregion
}
}
