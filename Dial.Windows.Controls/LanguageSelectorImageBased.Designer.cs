namespace Dial.Windows.Controls
{
    partial class LanguageSelectorImageBased
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBox0;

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
            this.pictureBox0 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox0)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox0
            // 
            this.pictureBox0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox0.Location = new System.Drawing.Point(3, 3);
            this.pictureBox0.Name = "pictureBox0";
            this.pictureBox0.Size = new System.Drawing.Size(80, 80);
            this.pictureBox0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox0.TabIndex = 0;
            this.pictureBox0.TabStop = false;
            this.pictureBox0.MouseLeave += new System.EventHandler(this.pictureBox_MouseLeave);
            this.pictureBox0.Click += new System.EventHandler(this.pictureBox_Click);
            this.pictureBox0.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseMove);
            this.pictureBox0.MouseEnter += new System.EventHandler(this.pictureBox_MouseEnter);
            // 
            // LanguageSelectorImageBased
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox0);
            this.Name = "LanguageSelectorImageBased";
            this.Size = new System.Drawing.Size(264, 88);
            this.Load += new System.EventHandler(this.ImageBasedLanguageSelector_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox0)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
