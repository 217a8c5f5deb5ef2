/*
 * Builds the extended search page: a criteria panel on the left, a grid of matching products, and
 * a detail area with a product picture, a photometric diagram, a description and link labels. On
 * Load, LoadControls sets fonts, colours and translated texts, adds four search fields and the
 * grid's single text column, and subscribes to the search container's SearchPerformed event. Each
 * search rebinds the grid to the container's sorted FoundProducts and selects the first row.
 * Entering a row stores that product in m_CurrentProduct, and ReloadProductInfos refreshes the
 * detail area and enables only the links the product can serve. The click handlers act on
 * m_CurrentProduct and do nothing while it is null.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using Dial.Photometry;
using Dial.Ralneren.UnifiedLuminaireData;
using System.Collections.Generic;
using Dial.Windows.Controls;

namespace OfflineCatalogue.Controls
{
    /// <summary>
    /// The search page.
    /// </summary>
    public partial class PageExtendedSearch : UserControl
    {
        #region Attributes

        /// <summary>
        /// The product whose details are shown; set only by dgvFoundProducts_CellEnter and
        /// SetFirstGridElement, and null until the first row is selected.
        /// </summary>
        private HierarchyProduct m_CurrentProduct = null;

        #endregion

        #region Properties

        /// <summary>
        /// Read-only view of the selected product; callers get null before any search has produced
        /// a row.
        /// </summary>
        public HierarchyProduct CurrentProduct { get { return m_CurrentProduct; } }

        #endregion

        #region Constructor

        public PageExtendedSearch()
        {
            InitializeComponent();
            this.BackColor = TheCatalogue.CatalogueColors.BackgroundMain;
        }

        #endregion

        #region Events

        /// <summary>
        /// Runs on each repaint of the search container, asking Graphix to draw a border for five
        /// controls.
        /// </summary>
        private void searchContainer_Paint(object sender, PaintEventArgs e)
        {
            Graphix.DrawBorder(searchContainer);
            Graphix.DrawBorder(dgvFoundProducts);
            Graphix.DrawBorder(pictureBoxProductPicture);
            Graphix.DrawBorder(pictureBoxLdc);
            Graphix.DrawBorder(textBoxDescription);
        }

        /// <summary>
        /// Styling and the CellEnter subscription happen here rather than in the constructor, after
        /// LoadControls has added the grid's only column, so row selection can raise CellEnter with
        /// data to read.
        /// </summary>
        private void PageExtendedSearch_Load(object sender, EventArgs e)
        {
            LoadControls();
            this.BackColor = TheCatalogue.CatalogueColors.BackgroundMain;
            labelDataSheet.ForeColor = TheCatalogue.CatalogueColors.FontHeaderInActive;
            labelMountingInformation.ForeColor = TheCatalogue.CatalogueColors.FontHeaderInActive;
            labelProductLink.ForeColor = TheCatalogue.CatalogueColors.FontHeaderInActive;
            labelSendToRalneren.ForeColor = TheCatalogue.CatalogueColors.FontHeaderInActive;
            dgvFoundProducts.CellEnter += new DataGridViewCellEventHandler(dgvFoundProducts_CellEnter);
            SetFirstGridElement();
        }

        /// <summary>
        /// Wired once in LoadControls, unlike the other link labels, which ReloadProductInfos wires
        /// per product; this one stays clickable even with no product.
        /// </summary>
        private void labelResetSearch_Click(object sender, EventArgs e)
        {
            searchContainer.ResetSearchCriteria();
        }

        /// <summary>
        /// The null check skips the moments when SearchPerformed has unbound the grid before
        /// rebinding it.
        /// </summary>
        private void dgvFoundProducts_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvFoundProducts.DataSource != null)
            {
                // Grid rows map one to one onto the bound list, because the grid is bound directly
                // to it, so the current row index is also the list index.
                m_CurrentProduct = ((List<HierarchyProduct>)dgvFoundProducts.DataSource)[dgvFoundProducts.CurrentCell.RowIndex];
                ReloadProductInfos();
            }
        }

        /// <summary>
        /// ReloadProductInfos wires this handler only when the data sheet file exists; the file is
        /// checked again here, so a file removed since then is silently ignored.
        /// </summary>
        private void labelDataSheet_Click(object sender, EventArgs e)
        {
            if (m_CurrentProduct != null)
            {
                string path = TheCatalogue.CombinePaths(TheCatalogue.Directories.Data, m_CurrentProduct.DataSheet);
                if (System.IO.File.Exists(path))
                {
                    TheCatalogue.ExecuteLink(path);
                }
            }
        }

        private void labelMountingInformation_Click(object sender, EventArgs e)
        {
            if (m_CurrentProduct != null)
            {
                string path = TheCatalogue.CombinePaths(TheCatalogue.Directories.Data, m_CurrentProduct.MountingInformation);
                if (System.IO.File.Exists(path))
                {
                    TheCatalogue.ExecuteLink(path);
                }
            }
        }

        /// <summary>
        /// The link is passed to ExecuteLink as stored, with no existence check, unlike the two
        /// file links.
        /// </summary>
        private void labelProductLink_Click(object sender, EventArgs e)
        {
            if (m_CurrentProduct != null)
            {
                TheCatalogue.ExecuteLink(m_CurrentProduct.ProductLink);
            }
        }

        private void labelSendToRalneren_Click(object sender, EventArgs e)
        {
            if (m_CurrentProduct != null)
            {
                TheCatalogue.SendToRalneren(m_CurrentProduct.Id);
            }
        }

        /// <summary>
        /// Scroll bars are reconsidered on every text change, so they appear only when the
        /// description needs them.
        /// </summary>
        private void textBoxDescription_TextChanged(object sender, EventArgs e)
        {
            TextBoxUtilities.SetScrollBars(textBoxDescription);
        }

        /// <summary>
        /// Uses m_CurrentProduct, which CellEnter set on the first click, rather than e.RowIndex,
        /// so it has the same effect as the send label.
        /// </summary>
        private void dgvFoundProducts_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (m_CurrentProduct != null)
            {
                TheCatalogue.SendToRalneren(m_CurrentProduct.Id);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called once from the Load handler; it also subscribes labelResetSearch.Click and
        /// SearchPerformed, so calling it again would add duplicate handlers and duplicate search
        /// fields.
        /// </summary>
        private void LoadControls()
        {
            labelNoProductsFound.Font = TheCatalogue.CatalogueFonts.Label;
            labelNoProductsFound.ForeColor = TheCatalogue.CatalogueColors.FontActive;
            labelNoProductsFound.Hide();

            textBoxDescription.BorderStyle = BorderStyle.None;
            textBoxDescription.Font = TheCatalogue.CatalogueFonts.TextBox;
            textBoxDescription.BackColor = TheCatalogue.CatalogueColors.BackgroundMain;
            textBoxDescription.ForeColor = TheCatalogue.CatalogueColors.FontActive;

            labelNoProductsFound.BackColor = TheCatalogue.CatalogueColors.BackgroundHierarchy;
            labelNoProductsFound.ForeColor = TheCatalogue.CatalogueColors.FontHierarchy;

            labelProductLink.Text = TheCatalogue.Translations.LabelProductLink;
            labelProductLink.ForeColor = TheCatalogue.CatalogueColors.FontActive;
            labelProductLink.Font = TheCatalogue.CatalogueFonts.Label;

            labelMountingInformation.Text = TheCatalogue.Translations.LabelMountingInstructions;
            labelMountingInformation.ForeColor = TheCatalogue.CatalogueColors.FontActive;
            labelMountingInformation.Font = TheCatalogue.CatalogueFonts.Label;

            labelDataSheet.Text = TheCatalogue.Translations.LabelDataSheet;
            labelDataSheet.ForeColor = TheCatalogue.CatalogueColors.FontActive;
            labelDataSheet.Font = TheCatalogue.CatalogueFonts.Label;

            labelSendToRalneren.Text = TheCatalogue.Translations.LabelSend;
            labelSendToRalneren.ForeColor = TheCatalogue.CatalogueColors.FontActive;
            labelSendToRalneren.Font = TheCatalogue.CatalogueFonts.Label;

            labelResetSearch.Text = TheCatalogue.Translations.LabelResetSearch;
            labelResetSearch.ForeColor = TheCatalogue.CatalogueColors.FontActive;
            labelResetSearch.Font = TheCatalogue.CatalogueFonts.Label;
            labelResetSearch.Cursor = Cursors.Hand;
            labelResetSearch.Click += new EventHandler(labelResetSearch_Click);

            // Each SearchControl needs a FieldName and a translated caption before it is added;
            // the container is aligned once after all four have been added.
            SearchControl control;
            control = new SearchControl();
            control.FieldName = "Family";
            control.Text = TheCatalogue.Translations.SearchFamily;
            searchContainer.Add(control, true);

            control = new SearchControl();
            // The width is stored first and only takes effect when SetDropdownWidth applies it.
            control.DropdownWidth = TheCatalogue.Measurements.ComboBoxWidth;
            control.SetDropdownWidth();
            control.FieldName = "LampName";
            control.Text = TheCatalogue.Translations.SearchLamp;
            searchContainer.Add(control, true);

            control = new SearchControl();
            control.FieldName = "NrLamps";
            control.Text = TheCatalogue.Translations.SearchLampCount;
            // Marks the lamp count field for numeric display.
            control.NumericDisplay = true;
            searchContainer.Add(control, true);

            control = new SearchControl();
            control.FieldName = "MountingType";
            control.Text = TheCatalogue.Translations.SearchMountingType;
            searchContainer.Add(control, true);
            searchContainer.AlignControls();

            // With automatic columns off, the grid shows only this column, whose cells take their
            // text from each product's ListEntryText property.
            dgvFoundProducts.AutoGenerateColumns = false;
            DataGridViewColumn dgvc = new DataGridViewColumn();
            dgvc.Name = "HierarchyItem";
            dgvc.ReadOnly = true;
            dgvc.DataPropertyName = "ListEntryText";
            dgvc.CellTemplate = new DataGridViewTextBoxCell();
            dgvFoundProducts.Columns.Add(dgvc);
            dgvFoundProducts.RowsDefaultCellStyle.Font = TheCatalogue.CatalogueFonts.Grid;
            dgvFoundProducts.RowsDefaultCellStyle.ForeColor = TheCatalogue.CatalogueColors.FontHierarchy;
            dgvFoundProducts.RowsDefaultCellStyle.SelectionForeColor = TheCatalogue.CatalogueColors.FontHierarchy;
            dgvFoundProducts.RowsDefaultCellStyle.SelectionBackColor = TheCatalogue.CatalogueColors.SelectionBackColour;
            dgvFoundProducts.RowsDefaultCellStyle.BackColor = TheCatalogue.CatalogueColors.BackgroundHierarchy;
            dgvFoundProducts.BackgroundColor = TheCatalogue.CatalogueColors.BackgroundHierarchy;
            dgvFoundProducts.GridColor = TheCatalogue.CatalogueColors.BackgroundHierarchy;
            
            labelVersion.Font = TheCatalogue.CatalogueFonts.Label;
            labelVersion.ForeColor = TheCatalogue.CatalogueColors.FontActive;
            labelVersion.Text = TheCatalogue.Translations.LabelVersion;
            
            // Subscribed last, so a search result can only arrive once the grid column and styles
            // exist.
            searchContainer.SearchPerformed += new SearchContainer.SearchPerformedHandler(SearchPerformed);
        }

        /// <summary>
        /// Lays the page out from maxTop, and each position depends on one set before it. For
        /// example, with BorderSpace and HorizontalSpace of 10, maxTop 40, a 242 by 198 search
        /// container and a page 815 wide, the grid starts at x 262 with height 198, the picture is
        /// 198 square at x 607, and the grid width becomes 607 − 10 − 262 = 335.
        /// </summary>
        public void AlignControls(int maxTop)
        {
            searchContainer.Location = new Point(TheCatalogue.Measurements.BorderSpace, maxTop);

            dgvFoundProducts.Left = searchContainer.Right + TheCatalogue.Measurements.HorizontalSpace;
            dgvFoundProducts.Top = searchContainer.Top;
            dgvFoundProducts.Height = searchContainer.Height;
            // The product picture is square, with its side equal to the grid height, which is the
            // search container's height.
            pictureBoxProductPicture.Size = new Size(dgvFoundProducts.Height, dgvFoundProducts.Height);
            pictureBoxProductPicture.Top = dgvFoundProducts.Top;
            pictureBoxProductPicture.Left = this.Width - TheCatalogue.Measurements.BorderSpace - pictureBoxProductPicture.Width;
            // Must follow the picture's Left, since the grid fills exactly the gap between the
            // search container and the picture.
            dgvFoundProducts.Width = pictureBoxProductPicture.Left - TheCatalogue.Measurements.HorizontalSpace - dgvFoundProducts.Left;

            pictureBoxLdc.Top = dgvFoundProducts.Bottom + TheCatalogue.Measurements.VerticalSpace;
            pictureBoxLdc.Left = dgvFoundProducts.Left;
            textBoxDescription.Top = pictureBoxLdc.Top;
            textBoxDescription.Left = pictureBoxLdc.Right + TheCatalogue.Measurements.HorizontalSpace;
            // Stretches the description to the product picture's right edge, so the detail row
            // lines up with the top row.
            textBoxDescription.Width = pictureBoxProductPicture.Right - textBoxDescription.Left;
            textBoxDescription.Height = pictureBoxLdc.Height;

            // Right-aligns the version label so its bottom sits at VerticalSpace from the top of
            // the page.
            labelVersion.Location = new Point(this.Width - labelVersion.Width - TheCatalogue.Measurements.BorderSpace, TheCatalogue.Measurements.VerticalSpace - labelVersion.Height);

            // The send label is right-aligned under the description box.
            labelSendToRalneren.Location = new Point(textBoxDescription.Right - labelSendToRalneren.Width, textBoxDescription.Bottom + TheCatalogue.Measurements.LabelSpace);
            // The three link labels stack upward from the bottom of the diagram, LabelSpace apart:
            // product link, then data sheet, then mounting instructions.
            labelProductLink.Location = new Point(searchContainer.Left, pictureBoxLdc.Bottom - labelProductLink.Height);
            labelDataSheet.Location = new Point(labelProductLink.Left, labelProductLink.Top - labelDataSheet.Height - TheCatalogue.Measurements.LabelSpace);
            labelMountingInformation.Location = new Point(labelProductLink.Left, labelDataSheet.Top - labelMountingInformation.Height - TheCatalogue.Measurements.LabelSpace);
            // The reset label sits just under the search container.
            labelResetSearch.Location = new Point(searchContainer.Left, searchContainer.Bottom + TheCatalogue.Measurements.LabelSpace);
        }

        /// <summary>
        /// First disables all four link labels, then re-enables each one only if the current
        /// product can serve it. Each Click -= removes an earlier subscription of the same handler,
        /// or does nothing if none exists, so re-adding it below never leaves two handlers that
        /// would fire twice per click.
        /// </summary>
        private void ReloadProductInfos()
        {
            labelSendToRalneren.ForeColor = TheCatalogue.CatalogueColors.FontLabel;
            labelSendToRalneren.Cursor = Cursors.Default;
            labelSendToRalneren.Click -= new EventHandler(labelSendToRalneren_Click);
            
            labelProductLink.Click -= new EventHandler(labelProductLink_Click);
            labelProductLink.ForeColor = TheCatalogue.CatalogueColors.FontLabel;
            labelProductLink.Cursor = Cursors.Default;

            labelDataSheet.Click -= new EventHandler(labelDataSheet_Click);
            labelDataSheet.ForeColor = TheCatalogue.CatalogueColors.FontLabel;
            labelDataSheet.Cursor = Cursors.Default;

            labelMountingInformation.Click -= new EventHandler(labelMountingInformation_Click);
            labelMountingInformation.ForeColor = TheCatalogue.CatalogueColors.FontLabel;
            labelMountingInformation.Cursor = Cursors.Default;

            if (m_CurrentProduct != null)
            {
                // Must run before any of the product's file names, description or links are read
                // below.
                m_CurrentProduct.LoadFromDatabase();

                string path = TheCatalogue.CombinePaths(TheCatalogue.Directories.Ldc, m_CurrentProduct.LdcFileName);
                string picturePath = TheCatalogue.CombinePaths(TheCatalogue.Directories.Picture, m_CurrentProduct.FileName);
                // The pictures shown so far are disposed once new ones replace them.
                Image previousLdc = pictureBoxLdc.Image;
                Image previousPicture = pictureBoxProductPicture.Image;

                if (System.IO.File.Exists(path))
                {
                    Photometry pm = new Photometry(path);
                    // Renders the photometric data from the LDC file into a bitmap sized from the
                    // box's width.
                    pictureBoxLdc.Image = pm.GetPictureAsBitmap(PictureFormat.VerticalDimetric, pictureBoxLdc.Width + 2);
                }
                else
                {
                    // Shows the Catalogue.NoPicture image when the product has no LDC file on
                    // disk.
                    PictureBoxUtilities.AssignPicture(pictureBoxLdc, Catalogue.NoPicture);
                }

                if (System.IO.File.Exists(picturePath))
                {
                    // Image.FromFile keeps the picture file open for as long as the image exists, so
                    // it is disposed once the box holds its scaled copy.
                    using (Image picture = Image.FromFile(picturePath))
                    {
                        PictureBoxUtilities.AssignPicture(pictureBoxProductPicture, picture);
                    }
                }
                else
                {
                    PictureBoxUtilities.AssignPicture(pictureBoxProductPicture, Catalogue.NoPicture);
                }
                // Only now, after both boxes hold their new images, are the old ones released;
                // disposing them earlier would leave a box painting a disposed image.
                if (previousLdc != null)
                {
                    previousLdc.Dispose();
                }
                if (previousPicture != null)
                {
                    previousPicture.Dispose();
                }

                textBoxDescription.Text = m_CurrentProduct.Description;

                // Sending needs only a selected product, so this label is always enabled here.
                labelSendToRalneren.Click += new EventHandler(labelSendToRalneren_Click);
                labelSendToRalneren.ForeColor = TheCatalogue.CatalogueColors.FontActive;
                labelSendToRalneren.Cursor = Cursors.Hand;

                if (m_CurrentProduct.ProductLink != "")
                {
                    labelProductLink.Click += new EventHandler(labelProductLink_Click);
                    labelProductLink.ForeColor = TheCatalogue.CatalogueColors.FontActive;
                    labelProductLink.Cursor = Cursors.Hand;
                }

                // Mounting instructions and data sheet are enabled only when the name is non-empty
                // and the file exists under the Data directory.
                if (m_CurrentProduct.MountingInformation != "" && System.IO.File.Exists(TheCatalogue.CombinePaths(TheCatalogue.Directories.Data, m_CurrentProduct.MountingInformation)))
                {
                    labelMountingInformation.Click += new EventHandler(labelMountingInformation_Click);
                    labelMountingInformation.ForeColor = TheCatalogue.CatalogueColors.FontActive;
                    labelMountingInformation.Cursor = Cursors.Hand;
                }

                if (m_CurrentProduct.DataSheet != "" && System.IO.File.Exists(TheCatalogue.CombinePaths(TheCatalogue.Directories.Data, m_CurrentProduct.DataSheet)))
                {
                    labelDataSheet.Click += new EventHandler(labelDataSheet_Click);
                    labelDataSheet.ForeColor = TheCatalogue.CatalogueColors.FontActive;
                    labelDataSheet.Cursor = Cursors.Hand;
                }
            }
        }

        /// <summary>
        /// Each activation clears the search criteria.
        /// </summary>
        public void ActivatePage()
        {
            searchContainer.ResetSearchCriteria();
        }

        /// <summary>
        /// Acts only when the grid is bound to a List&lt;HierarchyProduct&gt; with at least one
        /// row. With no rows, m_CurrentProduct and the shown details stay as they were.
        /// </summary>
        private void SetFirstGridElement()
        {
            if (dgvFoundProducts.DataSource != null && dgvFoundProducts.DataSource is List<HierarchyProduct> && dgvFoundProducts.Rows.Count > 0)
            {
                dgvFoundProducts.ClearSelection();
                dgvFoundProducts.Rows[0].Cells[0].Selected = true;
                // Sets the product directly instead of relying on CellEnter, so the details are
                // loaded even if the selection change raises no cell event.
                m_CurrentProduct = ((List<HierarchyProduct>)dgvFoundProducts.DataSource)[0];
                ReloadProductInfos();
                dgvFoundProducts.ActivateCell(0,0);
            }
        }

        /// <summary>
        /// Handles the search container's SearchPerformed event.
        /// </summary>
        private void SearchPerformed(object sender, EventArgs e)
        {
            // Unbinding first makes the grid rebuild its rows even when FoundProducts is the same
            // list object, because assigning the same DataSource again does not refresh it.
            // Sorting while unbound keeps the grid from reading the list mid-sort.
            dgvFoundProducts.DataSource = null;
            // Uses HierarchyProduct's default ordering, so rows appear in that order and row
            // indexes follow it.
            searchContainer.FoundProducts.Sort();
            dgvFoundProducts.DataSource = searchContainer.FoundProducts;

            // A count of 0 shows the "no products found" label; any other count hides it.
            HideSearch(searchContainer.FoundProducts.Count == 0);            
            SetFirstGridElement();
        }

        private void HideSearch(bool hide)
        {
            if (hide)
            {
                // Copying the grid's current size and location here keeps the label covering the
                // grid even after AlignControls has moved it. It was added to Controls before the
                // grid, so it lies above it in the z-order.
                labelNoProductsFound.Size = dgvFoundProducts.Size;
                labelNoProductsFound.Location = dgvFoundProducts.Location;
                labelNoProductsFound.Text = TheCatalogue.Translations.LabelNoProductsFound;
                labelNoProductsFound.Show();
            }
            else
            {
                labelNoProductsFound.Hide();
            }
        }

        /// <summary>
        /// Does the same as ActivatePage: it resets the search container's criteria.
        /// </summary>
        public void LoadSearchCritera()
        {
            searchContainer.ResetSearchCriteria();
        }

        #endregion
    }
}
