using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OfflineCatalogue.Controls
{
  public partial class PageCatalogueSearch
  {
    /// <summary>
    /// Shortcuts to the hierarchy that has been browsed before the current level
    /// </summary>
    private HierarchyShortcutLink hierarchyShortcutLink;
    /// <summary>
    /// Preselector
    /// </summary>
    private Preselector preselector;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;
    /// <summary>
    /// DataGridView for hierarchy and search results
    /// </summary>
    private ExtendedGrid dgvHierarchy;
    /// <summary>
    /// Picture box for article images
    /// </summary>
    private PictureBox pictureBoxProduct;
    /// <summary>
    /// PictureBox for LDC pictures
    /// </summary>
    private PictureBox pictureBoxLdc;
    /// <summary>
    /// Textbox for code descriptions
    /// </summary>
    private TextBox textBoxDescription;
    /// <summary>
    /// Label for product linkage
    /// </summary>
    private Label labelProductLink;
    /// <summary>
    /// Label for "previous" links
    /// </summary>
    private Label labelBack;
    /// <summary>
    /// Label for send command
    /// </summary>
    private Label labelSend;
    /// <summary>
    /// Textbox for quicksearch
    /// </summary>
    private TextBox textBoxQuicksearch;
    /// <summary>
    /// Label that is shown if no items are found by quicksearch
    /// </summary>
    private Label labelNoEntriesFound;
    /// <summary>
    /// Label for product version
    /// </summary>
    private Label labelVersion;
    /// <summary>
    /// Label for Mounting Instruction links
    /// </summary>
    private Label labelMountingInformation;
    /// <summary>
    /// Label for data sheet links
    /// </summary>
    private Label labelDataSheet;
    /// <summary>
    /// Button to start quick search
    /// </summary>
    private Button buttonPerformQuickSearch;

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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.textBoxDescription = new System.Windows.Forms.TextBox();
      this.labelProductLink = new System.Windows.Forms.Label();
      this.labelBack = new System.Windows.Forms.Label();
      this.labelSend = new System.Windows.Forms.Label();
      this.textBoxQuicksearch = new System.Windows.Forms.TextBox();
      this.labelNoEntriesFound = new System.Windows.Forms.Label();
      this.labelVersion = new System.Windows.Forms.Label();
      this.labelMountingInformation = new System.Windows.Forms.Label();
      this.labelDataSheet = new System.Windows.Forms.Label();
      this.buttonPerformQuickSearch = new System.Windows.Forms.Button();
      this.pictureBoxLdc = new System.Windows.Forms.PictureBox();
      this.pictureBoxProduct = new System.Windows.Forms.PictureBox();
      this.preselector = new Preselector();
      this.hierarchyShortcutLink = new HierarchyShortcutLink();
      this.dgvHierarchy = new ExtendedGrid();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLdc)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProduct)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvHierarchy)).BeginInit();
      this.SuspendLayout();
      // 
      // textBoxDescription
      // 
      this.textBoxDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.textBoxDescription.Location = new System.Drawing.Point(333, 285);
      this.textBoxDescription.Multiline = true;
      this.textBoxDescription.Name = "textBoxDescription";
      this.textBoxDescription.Size = new System.Drawing.Size(512, 120);
      this.textBoxDescription.TabIndex = 5;
      this.textBoxDescription.TextChanged += new System.EventHandler(this.textBoxDescription_TextChanged);
      // 
      // labelProductLink
      // 
      this.labelProductLink.AutoSize = true;
      this.labelProductLink.Location = new System.Drawing.Point(36, 392);
      this.labelProductLink.Name = "labelProductLink";
      this.labelProductLink.Size = new System.Drawing.Size(35, 13);
      this.labelProductLink.TabIndex = 6;
      this.labelProductLink.Text = "label1";
      // 
      // labelBack
      // 
      this.labelBack.AutoSize = true;
      this.labelBack.Location = new System.Drawing.Point(810, 417);
      this.labelBack.Name = "labelBack";
      this.labelBack.Size = new System.Drawing.Size(48, 13);
      this.labelBack.TabIndex = 7;
      this.labelBack.Text = "zurück >";
      this.labelBack.Click += new System.EventHandler(this.labelBack_Click);
      // 
      // labelSend
      // 
      this.labelSend.AutoSize = true;
      this.labelSend.Location = new System.Drawing.Point(810, 441);
      this.labelSend.Name = "labelSend";
      this.labelSend.Size = new System.Drawing.Size(35, 13);
      this.labelSend.TabIndex = 8;
      this.labelSend.Text = "label2";
      // 
      // textBoxQuicksearch
      // 
      this.textBoxQuicksearch.Location = new System.Drawing.Point(39, 259);
      this.textBoxQuicksearch.Multiline = true;
      this.textBoxQuicksearch.Name = "textBoxQuicksearch";
      this.textBoxQuicksearch.Size = new System.Drawing.Size(162, 20);
      this.textBoxQuicksearch.TabIndex = 9;
      this.textBoxQuicksearch.Click += new System.EventHandler(this.textBoxQuicksearch_Click);
      this.textBoxQuicksearch.Enter += new System.EventHandler(this.textBoxQuicksearch_Enter);
      this.textBoxQuicksearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxQuicksearch_KeyDown);
      this.textBoxQuicksearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxQuicksearch_KeyUp);
      this.textBoxQuicksearch.Leave += new System.EventHandler(this.textBoxQuicksearch_Leave);
      // 
      // labelNoEntriesFound
      // 
      this.labelNoEntriesFound.Location = new System.Drawing.Point(727, 0);
      this.labelNoEntriesFound.Name = "labelNoEntriesFound";
      this.labelNoEntriesFound.Size = new System.Drawing.Size(150, 40);
      this.labelNoEntriesFound.TabIndex = 10;
      this.labelNoEntriesFound.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.labelNoEntriesFound.Visible = false;
      // 
      // labelVersion
      // 
      this.labelVersion.AutoSize = true;
      this.labelVersion.Location = new System.Drawing.Point(810, 35);
      this.labelVersion.Name = "labelVersion";
      this.labelVersion.Size = new System.Drawing.Size(35, 13);
      this.labelVersion.TabIndex = 11;
      this.labelVersion.Text = "label1";
      // 
      // labelMountingInformation
      // 
      this.labelMountingInformation.AutoSize = true;
      this.labelMountingInformation.Location = new System.Drawing.Point(36, 368);
      this.labelMountingInformation.Name = "labelMountingInformation";
      this.labelMountingInformation.Size = new System.Drawing.Size(35, 13);
      this.labelMountingInformation.TabIndex = 12;
      this.labelMountingInformation.Text = "label1";
      // 
      // labelDataSheet
      // 
      this.labelDataSheet.AutoSize = true;
      this.labelDataSheet.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(164)))), ((int)(((byte)(199)))));
      this.labelDataSheet.Location = new System.Drawing.Point(36, 340);
      this.labelDataSheet.Name = "labelDataSheet";
      this.labelDataSheet.Size = new System.Drawing.Size(35, 13);
      this.labelDataSheet.TabIndex = 13;
      this.labelDataSheet.Text = "label2";
      // 
      // buttonPerformQuickSearch
      // 
      this.buttonPerformQuickSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.buttonPerformQuickSearch.Location = new System.Drawing.Point(126, 285);
      this.buttonPerformQuickSearch.Name = "buttonPerformQuickSearch";
      this.buttonPerformQuickSearch.Size = new System.Drawing.Size(75, 23);
      this.buttonPerformQuickSearch.TabIndex = 14;
      this.buttonPerformQuickSearch.Text = ">";
      this.buttonPerformQuickSearch.UseVisualStyleBackColor = false;
      this.buttonPerformQuickSearch.Click += new System.EventHandler(this.buttonPerformQuickSearch_Click);
      // 
      // pictureBoxLdc
      // 
      this.pictureBoxLdc.Location = new System.Drawing.Point(207, 285);
      this.pictureBoxLdc.Margin = new System.Windows.Forms.Padding(0);
      this.pictureBoxLdc.Name = "pictureBoxLdc";
      this.pictureBoxLdc.Size = new System.Drawing.Size(120, 120);
      this.pictureBoxLdc.SizeMode = PictureBoxSizeMode.CenterImage;
      this.pictureBoxLdc.TabIndex = 4;
      this.pictureBoxLdc.TabStop = false;
      // 
      // pictureBoxProduct
      // 
      this.pictureBoxProduct.Location = new System.Drawing.Point(645, 79);
      this.pictureBoxProduct.Name = "pictureBoxProduct";
      this.pictureBoxProduct.Size = new System.Drawing.Size(200, 200);
      this.pictureBoxProduct.SizeMode = PictureBoxSizeMode.Zoom;
      this.pictureBoxProduct.TabIndex = 3;
      this.pictureBoxProduct.TabStop = false;
      // 
      // preselector
      // 
      this.preselector.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.preselector.Location = new System.Drawing.Point(39, 79);
      this.preselector.Margin = new System.Windows.Forms.Padding(0);
      this.preselector.Name = "preselector";
      this.preselector.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
      this.preselector.Size = new System.Drawing.Size(162, 172);
      this.preselector.TabIndex = 2;
      this.preselector.Paint += new System.Windows.Forms.PaintEventHandler(this.preselector_Paint);
      // 
      // hierarchyShortcutLink
      // 
      this.hierarchyShortcutLink.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.hierarchyShortcutLink.Location = new System.Drawing.Point(39, 35);
      this.hierarchyShortcutLink.Margin = new System.Windows.Forms.Padding(0);
      this.hierarchyShortcutLink.Name = "hierarchyShortcutLink";
      this.hierarchyShortcutLink.Size = new System.Drawing.Size(601, 38);
      this.hierarchyShortcutLink.TabIndex = 1;
      // 
      // dgvHierarchy
      // 
      this.dgvHierarchy.AllowUserToAddRows = false;
      this.dgvHierarchy.AllowUserToDeleteRows = false;
      this.dgvHierarchy.AllowUserToResizeRows = false;
      this.dgvHierarchy.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
      this.dgvHierarchy.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
      this.dgvHierarchy.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.dgvHierarchy.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
      this.dgvHierarchy.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvHierarchy.ColumnHeadersVisible = false;
      this.dgvHierarchy.Location = new System.Drawing.Point(207, 79);
      this.dgvHierarchy.MultiSelect = false;
      this.dgvHierarchy.Name = "dgvHierarchy";
      this.dgvHierarchy.ReadOnly = true;
      this.dgvHierarchy.RowHeadersVisible = false;
      this.dgvHierarchy.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dgvHierarchy.Size = new System.Drawing.Size(432, 200);
      this.dgvHierarchy.TabIndex = 0;
      this.dgvHierarchy.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvHierarchy_KeyDown);
      // 
      // PageCatalogueSearch
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Controls.Add(this.buttonPerformQuickSearch);
      this.Controls.Add(this.labelDataSheet);
      this.Controls.Add(this.labelMountingInformation);
      this.Controls.Add(this.labelVersion);
      this.Controls.Add(this.labelNoEntriesFound);
      this.Controls.Add(this.textBoxQuicksearch);
      this.Controls.Add(this.labelSend);
      this.Controls.Add(this.labelBack);
      this.Controls.Add(this.labelProductLink);
      this.Controls.Add(this.textBoxDescription);
      this.Controls.Add(this.pictureBoxLdc);
      this.Controls.Add(this.pictureBoxProduct);
      this.Controls.Add(this.preselector);
      this.Controls.Add(this.hierarchyShortcutLink);
      this.Controls.Add(this.dgvHierarchy);
      this.DoubleBuffered = true;
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "PageCatalogueSearch";
      this.Size = new System.Drawing.Size(880, 480);
      this.Load += new System.EventHandler(this.PageCatalogueSearch_Load);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLdc)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProduct)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvHierarchy)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
  }
}
