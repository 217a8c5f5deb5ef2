using System.ComponentModel;
using System.Diagnostics;

    namespace OfflineCatalogue.Controls{
	
	public partial class Header : System.Windows.Forms.UserControl
{
	#region "Fields"
		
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
			this.labelCatalogueSearch = new System.Windows.Forms.Label();
			this.labelSeparator = new System.Windows.Forms.Label();
			this.labelExtendedSearch = new System.Windows.Forms.Label();
			this.pictureBoxHeader = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)this.pictureBoxHeader).BeginInit();
			this.SuspendLayout();
			//
			//labelCatalogueSearch
			//
			this.labelCatalogueSearch.AutoSize = true;
			this.labelCatalogueSearch.Location = new System.Drawing.Point(19, 140);
			this.labelCatalogueSearch.Name = "labelCatalogueSearch";
			this.labelCatalogueSearch.Size = new System.Drawing.Size(119, 13);
			this.labelCatalogueSearch.TabIndex = 1;
			this.labelCatalogueSearch.Text = "LEUCHTENAUSWAHL";
			//
			//labelSeparator
			//
			this.labelSeparator.AutoSize = true;
			this.labelSeparator.Location = new System.Drawing.Point(144, 140);
			this.labelSeparator.Name = "labelSeparator";
			this.labelSeparator.Size = new System.Drawing.Size(12, 13);
			this.labelSeparator.TabIndex = 2;
			this.labelSeparator.Text = "/";
			//
			//labelExtendedSearch
			//
			this.labelExtendedSearch.AutoSize = true;
			this.labelExtendedSearch.Location = new System.Drawing.Point(162, 140);
			this.labelExtendedSearch.Name = "labelExtendedSearch";
			this.labelExtendedSearch.Size = new System.Drawing.Size(136, 13);
			this.labelExtendedSearch.TabIndex = 3;
			this.labelExtendedSearch.Text = "ERWEITERTE AUSWAHL";
			//
			//pictureBoxHeader
			//
			this.pictureBoxHeader.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.pictureBoxHeader.Image = Catalogue.Top;
			this.pictureBoxHeader.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxHeader.Margin = new System.Windows.Forms.Padding(0);
			this.pictureBoxHeader.Name = "pictureBoxHeader";
			this.pictureBoxHeader.Size = new System.Drawing.Size(880, 124);
			this.pictureBoxHeader.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxHeader.TabIndex = 4;
			this.pictureBoxHeader.TabStop = false;
			//
			//Header
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.pictureBoxHeader);
			this.Controls.Add(this.labelExtendedSearch);
			this.Controls.Add(this.labelSeparator);
			this.Controls.Add(this.labelCatalogueSearch);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "Header";
			this.Size = new System.Drawing.Size(880, 172);
			this.Load += new System.EventHandler(this.Header_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Header_Paint);
			((System.ComponentModel.ISupportInitialize)this.pictureBoxHeader).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label labelCatalogueSearch;
		private System.Windows.Forms.Label labelSeparator;
		private System.Windows.Forms.Label labelExtendedSearch;
		private System.Windows.Forms.PictureBox pictureBoxHeader;
		#endregion
}
}
