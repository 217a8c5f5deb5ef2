namespace OfflineCatalogue.DBAccess
{
    partial class QueryWaitScreen
    {
        private System.ComponentModel.IContainer components = null;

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
            this.labelWait = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelWait
            // 
            this.labelWait.Location = new System.Drawing.Point(12, 9);
            this.labelWait.Name = "labelWait";
            this.labelWait.Size = new System.Drawing.Size(265, 149);
            this.labelWait.TabIndex = 0;
            this.labelWait.Text = "Please wait...";
            this.labelWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // QueryWaitScreen
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(289, 167);
            this.Controls.Add(this.labelWait);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "QueryWaitScreen";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "QueryWaitScreen";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.QueryWaitScreen_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelWait;
    }
}
