namespace OfflineCatalogue.Controls
{
    partial class PageExtendedSearch
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvFoundProducts = new OfflineCatalogue.ExtendedGrid();
            this.labelNoProductsFound = new System.Windows.Forms.Label();
            this.pictureBoxProductPicture = new System.Windows.Forms.PictureBox();
            this.pictureBoxLdc = new System.Windows.Forms.PictureBox();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelSendToRalneren = new System.Windows.Forms.Label();
            this.labelProductLink = new System.Windows.Forms.Label();
            this.searchContainer = new OfflineCatalogue.Controls.SearchContainer();
            this.labelResetSearch = new System.Windows.Forms.Label();
            this.labelDataSheet = new System.Windows.Forms.Label();
            this.labelMountingInformation = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFoundProducts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProductPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLdc)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvFoundProducts
            // 
            this.dgvFoundProducts.AllowUserToAddRows = false;
            this.dgvFoundProducts.AllowUserToDeleteRows = false;
            this.dgvFoundProducts.AllowUserToResizeRows = false;
            this.dgvFoundProducts.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvFoundProducts.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvFoundProducts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFoundProducts.ColumnHeadersVisible = false;
            this.dgvFoundProducts.Location = new System.Drawing.Point(187, 41);
            this.dgvFoundProducts.MultiSelect = false;
            this.dgvFoundProducts.Name = "dgvFoundProducts";
            this.dgvFoundProducts.RowHeadersVisible = false;
            this.dgvFoundProducts.Size = new System.Drawing.Size(313, 150);
            this.dgvFoundProducts.TabIndex = 1;
            this.dgvFoundProducts.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFoundProducts_CellDoubleClick);
            // 
            // labelNoProductsFound
            // 
            this.labelNoProductsFound.Location = new System.Drawing.Point(401, 88);
            this.labelNoProductsFound.Name = "labelNoProductsFound";
            this.labelNoProductsFound.Size = new System.Drawing.Size(132, 69);
            this.labelNoProductsFound.TabIndex = 2;
            this.labelNoProductsFound.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelNoProductsFound.Visible = false;
            // 
            // pictureBoxProductPicture
            // 
            this.pictureBoxProductPicture.Location = new System.Drawing.Point(539, 41);
            this.pictureBoxProductPicture.Name = "pictureBoxProductPicture";
            this.pictureBoxProductPicture.Size = new System.Drawing.Size(200, 200);
            this.pictureBoxProductPicture.TabIndex = 3;
            this.pictureBoxProductPicture.TabStop = false;
            // 
            // pictureBoxLdc
            // 
            this.pictureBoxLdc.Location = new System.Drawing.Point(187, 188);
            this.pictureBoxLdc.Name = "pictureBoxLdc";
            this.pictureBoxLdc.Size = new System.Drawing.Size(120, 120);
            this.pictureBoxLdc.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxLdc.TabIndex = 4;
            this.pictureBoxLdc.TabStop = false;
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Location = new System.Drawing.Point(397, 238);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.ReadOnly = true;
            this.textBoxDescription.Size = new System.Drawing.Size(332, 120);
            this.textBoxDescription.TabIndex = 5;
            this.textBoxDescription.TextChanged += new System.EventHandler(this.textBoxDescription_TextChanged);
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(327, 25);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(35, 13);
            this.labelVersion.TabIndex = 6;
            this.labelVersion.Text = "label1";
            // 
            // labelSendToRalneren
            // 
            this.labelSendToRalneren.AutoSize = true;
            this.labelSendToRalneren.Location = new System.Drawing.Point(704, 374);
            this.labelSendToRalneren.Name = "labelSendToRalneren";
            this.labelSendToRalneren.Size = new System.Drawing.Size(35, 13);
            this.labelSendToRalneren.TabIndex = 7;
            this.labelSendToRalneren.Text = "label1";
            // 
            // labelProductLink
            // 
            this.labelProductLink.AutoSize = true;
            this.labelProductLink.Location = new System.Drawing.Point(72, 345);
            this.labelProductLink.Name = "labelProductLink";
            this.labelProductLink.Size = new System.Drawing.Size(86, 13);
            this.labelProductLink.TabIndex = 8;
            this.labelProductLink.Text = "labelProductLink";
            // 
            // searchContainer
            // 
            this.searchContainer.Location = new System.Drawing.Point(40, 43);
            this.searchContainer.Name = "searchContainer";
            this.searchContainer.Size = new System.Drawing.Size(242, 198);
            this.searchContainer.TabIndex = 0;
            this.searchContainer.Paint += new System.Windows.Forms.PaintEventHandler(this.searchContainer_Paint);
            // 
            // labelResetSearch
            // 
            this.labelResetSearch.AutoSize = true;
            this.labelResetSearch.Location = new System.Drawing.Point(72, 244);
            this.labelResetSearch.Name = "labelResetSearch";
            this.labelResetSearch.Size = new System.Drawing.Size(91, 13);
            this.labelResetSearch.TabIndex = 9;
            this.labelResetSearch.Text = "labelResetSearch";
            // 
            // labelDataSheet
            // 
            this.labelDataSheet.AutoSize = true;
            this.labelDataSheet.Location = new System.Drawing.Point(72, 295);
            this.labelDataSheet.Name = "labelDataSheet";
            this.labelDataSheet.Size = new System.Drawing.Size(80, 13);
            this.labelDataSheet.TabIndex = 15;
            this.labelDataSheet.Text = "labelDataSheet";
            // 
            // labelMountingInformation
            // 
            this.labelMountingInformation.AutoSize = true;
            this.labelMountingInformation.Location = new System.Drawing.Point(72, 323);
            this.labelMountingInformation.Name = "labelMountingInformation";
            this.labelMountingInformation.Size = new System.Drawing.Size(125, 13);
            this.labelMountingInformation.TabIndex = 14;
            this.labelMountingInformation.Text = "labelMountingInformation";
            // 
            // PageExtendedSearch
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.labelDataSheet);
            this.Controls.Add(this.labelMountingInformation);
            this.Controls.Add(this.labelResetSearch);
            this.Controls.Add(this.labelProductLink);
            this.Controls.Add(this.labelSendToRalneren);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.pictureBoxLdc);
            this.Controls.Add(this.pictureBoxProductPicture);
            this.Controls.Add(this.labelNoProductsFound);
            this.Controls.Add(this.dgvFoundProducts);
            this.Controls.Add(this.searchContainer);
            this.Name = "PageExtendedSearch";
            this.Size = new System.Drawing.Size(815, 426);
            this.Load += new System.EventHandler(this.PageExtendedSearch_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFoundProducts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProductPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLdc)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private SearchContainer searchContainer;
        private ExtendedGrid dgvFoundProducts;
        private System.Windows.Forms.Label labelNoProductsFound;
        private System.Windows.Forms.PictureBox pictureBoxProductPicture;
        private System.Windows.Forms.PictureBox pictureBoxLdc;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelSendToRalneren;
        private System.Windows.Forms.Label labelProductLink;
        private System.Windows.Forms.Label labelResetSearch;
        private System.Windows.Forms.Label labelDataSheet;
        private System.Windows.Forms.Label labelMountingInformation;
    }
}
