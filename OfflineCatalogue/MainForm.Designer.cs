namespace OfflineCatalogue
{
    partial class MainForm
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
            this.header = new OfflineCatalogue.Controls.Header();
            this.pageCatalogueSearch = new OfflineCatalogue.Controls.PageCatalogueSearch();
            this.pageExtendedSearch = new OfflineCatalogue.Controls.PageExtendedSearch();
            this.SuspendLayout();
            // 
            // header
            // 
            this.header.Location = new System.Drawing.Point(0, 0);
            this.header.Name = "header";
            this.header.SectionChanged += new OfflineCatalogue.Controls.Header.SectionChangedHandler(this.header_SectionChanged);
            // 
            // pageCatalogueSearch
            // 
            this.pageCatalogueSearch.Location = new System.Drawing.Point(0, 172);
            this.pageCatalogueSearch.Name = "pageCatalogueSearch";
            // 
            // pageExtendedSearch
            // 
            this.pageExtendedSearch.Location = new System.Drawing.Point(0, 172);
            this.pageExtendedSearch.Name = "pageExtendedSearch";
            this.pageExtendedSearch.Visible = false;
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.header);
            this.Controls.Add(this.pageCatalogueSearch);
            this.Controls.Add(this.pageExtendedSearch);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "OfflineCatalogue";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
        }

        private OfflineCatalogue.Controls.Header header;
        private OfflineCatalogue.Controls.PageCatalogueSearch pageCatalogueSearch;
        private OfflineCatalogue.Controls.PageExtendedSearch pageExtendedSearch;
    }
}
