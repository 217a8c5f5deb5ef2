/*
 * Shows the catalogue search page, where a user browses a product hierarchy and finds articles.
 * The preselector chooses a top-level item. LoadHierarchyChilds then fills the grid with that
 * item's child items, or with its products if it has none, and adds the item to the shortcut
 * trail. Entering a grid row stores it in m_CurrentHierarchyItem, and RefreshControls shows its
 * picture, photometric picture and description. ResetLabels then turns each link label on or off
 * based on that item and the trail depth. Quick search replaces the grid with articles whose
 * number starts with the typed text, and SetHierarchyForProduct rebuilds the trail for one
 * article. Layout, colours, texts and most event subscriptions are applied in the Load handler.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Dial.Data;
using Dial.Windows;

namespace OfflineCatalogue.Controls
{
  /// <summary>
  /// User control that containes the catalogue search (preselector, shortcut links and grid with hierarchy items/products)
  /// </summary>
  public partial class PageCatalogueSearch : UserControl
  {
    #region Member Variables
    /// <summary>
    /// The list item every action works on. Row entry, shortcut clicks and SetHierarchyForProduct
    /// set it, and quick search clears it to null. Type tests against HierarchyItem or
    /// HierarchyProduct decide whether an action drills down or sends the article.
    /// </summary>
    private ListItem m_CurrentHierarchyItem;
    #endregion

    #region Constructors

    /// <summary>
    /// Instantiates a new PageCatalogueSearch
    /// </summary>
    public PageCatalogueSearch()
    {
      // InitializeComponent must run first because it creates the child controls. The style flags
      // then turn on double-buffered user painting for the whole control.
      InitializeComponent();

      // activate DoubleBuffering
      SetStyle(ControlStyles.UserPaint |
               ControlStyles.AllPaintingInWmPaint |
               ControlStyles.DoubleBuffer, true);
    }

    #endregion
    
    #region Properties
    /// <summary>
    /// Left value of the text in the preselector (used to align shortcut items)
    /// </summary>
    public int PreselectorTextLeft
    {
      // Gives the x position of the preselector's text within this control. For example, a
      // preselector at Left 39 whose text starts 5 pixels in gives 44. Load uses the same sum to
      // place the shortcut link.
      get { return (preselector.Left + preselector.TextLeft); }
    }

    /// <summary>
    /// Highest y-value of the catalogue page
    /// </summary>
    public int MaxTop
    {
      // Gives the preselector's Top. The shortcut link and version label are placed above this
      // value.
      get { return preselector.Top; }
    }
    #endregion

    #region Event Handlers

    /// <summary>
    /// Restores the quick search placeholder, so a stale query is not shown next to a freshly
    /// browsed level. It then loads the children of the newly selected preselector item.
    /// </summary>
    private void preselector_ItemClick(object sender, EventArgs e)
    {
      textBoxQuicksearch.Text = TheCatalogue.Translations.LabelQuickSearch;
      LoadHierarchyChilds(preselector.SelectedItem);
    }

    /// <summary>
    /// Lays out the controls from the catalogue measurements, from left to right and then downward,
    /// so each position depends on the one computed before it. It then applies fonts and colours,
    /// builds the grid column, subscribes the remaining events and finally loads the preselector's
    /// current item.
    /// </summary>
    private void PageCatalogueSearch_Load(object sender, EventArgs e)
    {
      textBoxQuicksearch.Text = TheCatalogue.Translations.LabelQuickSearch;

      // set controls
      preselector.Left = TheCatalogue.Measurements.BorderSpace;
      // Example with BorderSpace 39 and HorizontalSpace 6: the 162-wide preselector spans 39 to
      // 201, the grid starts at 207 and ends at 639, the product picture starts at 645 and ends at
      // 845, and Width becomes 884.
      dgvHierarchy.Left = preselector.Right + TheCatalogue.Measurements.HorizontalSpace;
      pictureBoxProduct.Left = dgvHierarchy.Right + TheCatalogue.Measurements.HorizontalSpace;
      Width = pictureBoxProduct.Right + TheCatalogue.Measurements.BorderSpace;
      pictureBoxLdc.Top = dgvHierarchy.Bottom + TheCatalogue.Measurements.VerticalSpace;
      pictureBoxLdc.Left = dgvHierarchy.Left;
      textBoxDescription.Left = pictureBoxLdc.Right + TheCatalogue.Measurements.HorizontalSpace;
      textBoxDescription.Top = pictureBoxLdc.Top;
      // The description stretches from just right of the photometric picture to the product
      // picture's right edge, so both right edges line up.
      textBoxDescription.Width = pictureBoxProduct.Right - textBoxDescription.Left;

      // set properties
      BackColor = TheCatalogue.CatalogueColors.BackgroundMain;

      // textbox description (with scroll bars)
      textBoxDescription.BackColor = TheCatalogue.CatalogueColors.BackgroundMain;
      textBoxDescription.ForeColor = TheCatalogue.CatalogueColors.FontActive;
      textBoxDescription.Font = TheCatalogue.CatalogueFonts.TextBox;
      textBoxDescription.ReadOnly = true;

      // textbox quicksearch
      textBoxQuicksearch.Font = TheCatalogue.CatalogueFonts.Label;
      textBoxQuicksearch.BackColor = TheCatalogue.CatalogueColors.Selector;
      textBoxQuicksearch.ForeColor = TheCatalogue.CatalogueColors.FontActive;
      textBoxQuicksearch.BorderStyle = BorderStyle.None;
      // Aligns the bottom of the quick search box with the bottom of the grid.
      textBoxQuicksearch.Top = dgvHierarchy.Bottom - textBoxQuicksearch.Height;
      
      // label no results found
      labelNoEntriesFound.Font = TheCatalogue.CatalogueFonts.Label;
      labelNoEntriesFound.BackColor = TheCatalogue.CatalogueColors.BackgroundHierarchy;
      labelNoEntriesFound.ForeColor = TheCatalogue.CatalogueColors.FontNoProductsFound;

      // Text of some labels
      labelMountingInformation.Text = TheCatalogue.Translations.LabelMountingInstructions;
      labelMountingInformation.ForeColor = TheCatalogue.CatalogueColors.FontActive;
      labelMountingInformation.Font = TheCatalogue.CatalogueFonts.Label;
      labelDataSheet.Text = TheCatalogue.Translations.LabelDataSheet;
      labelDataSheet.ForeColor = TheCatalogue.CatalogueColors.FontActive;
      labelDataSheet.Font = TheCatalogue.CatalogueFonts.Label;

      // object grid product data
      dgvHierarchy.AutoGenerateColumns = false;
      // The grid shows exactly one column. AutoGenerateColumns is off, so the ListItem objects
      // contribute no other columns.
      DataGridViewColumn dataGridViewColumn_Entry = new DataGridViewColumn();
      dataGridViewColumn_Entry.Name = "HierarchyItem";
      dataGridViewColumn_Entry.ReadOnly = true;
      // Each row's text comes from the ListEntryText property of the ListItem in the bound list.
      dataGridViewColumn_Entry.DataPropertyName = "ListEntryText";
      dataGridViewColumn_Entry.CellTemplate = new DataGridViewTextBoxCell();
      dgvHierarchy.Columns.Add(dataGridViewColumn_Entry);

      // CellStyle
      dgvHierarchy.RowsDefaultCellStyle.Font = TheCatalogue.CatalogueFonts.Grid;
      dgvHierarchy.RowsDefaultCellStyle.ForeColor = TheCatalogue.CatalogueColors.FontHierarchy;
      dgvHierarchy.RowsDefaultCellStyle.SelectionForeColor = TheCatalogue.CatalogueColors.FontHierarchy;
      dgvHierarchy.RowsDefaultCellStyle.SelectionBackColor = TheCatalogue.CatalogueColors.SelectionBackColour;
      dgvHierarchy.RowsDefaultCellStyle.BackColor = TheCatalogue.CatalogueColors.BackgroundHierarchy;
      dgvHierarchy.BackgroundColor = TheCatalogue.CatalogueColors.BackgroundHierarchy;
      dgvHierarchy.GridColor = TheCatalogue.CatalogueColors.BackgroundHierarchy;

      // CellEnter keeps m_CurrentHierarchyItem in step with the highlighted row and refreshes the
      // detail area. CellDoubleClick acts on that stored item.
      dgvHierarchy.CellEnter += new DataGridViewCellEventHandler(dgvHierarchy_CellEnter);
      dgvHierarchy.CellDoubleClick += new DataGridViewCellEventHandler(dgvHierarchy_CellDoubleClick);

      hierarchyShortcutLink.Font = TheCatalogue.CatalogueFonts.Label;
      hierarchyShortcutLink.ForeColor = TheCatalogue.CatalogueColors.FontActive;
      // Starts the shortcut trail at the same x as the preselector text, as PreselectorTextLeft
      // does.
      hierarchyShortcutLink.Left = preselector.Left + preselector.TextLeft;

      labelProductLink.ForeColor = TheCatalogue.CatalogueColors.FontActive;
      labelProductLink.Font = TheCatalogue.CatalogueFonts.Label;
      labelMountingInformation.ForeColor = TheCatalogue.CatalogueColors.FontActive;
      labelMountingInformation.Font = TheCatalogue.CatalogueFonts.Label;
      labelDataSheet.ForeColor = TheCatalogue.CatalogueColors.FontActive;
      labelDataSheet.Font = TheCatalogue.CatalogueFonts.Label;
      labelBack.ForeColor = TheCatalogue.CatalogueColors.FontActive;
      labelBack.Font = TheCatalogue.CatalogueFonts.Label;
      labelSend.ForeColor = TheCatalogue.CatalogueColors.FontActive;
      labelSend.Font = TheCatalogue.CatalogueFonts.Label;
      labelBack.Text = TheCatalogue.Translations.LabelBack;
      labelProductLink.Text = TheCatalogue.Translations.LabelProductLink;
      labelDataSheet.Text = TheCatalogue.Translations.LabelDataSheet;
      labelMountingInformation.Text = TheCatalogue.Translations.LabelMountingInstructions;
      labelSend.Text = TheCatalogue.Translations.LabelSend;

      // reposition some controls
      int maxLength = pictureBoxProduct.Right - Math.Max(labelBack.Width, labelSend.Width);

      // Stacks the link labels upward from the bottom of the photometric picture: the product link
      // sits bottom-aligned, the mounting label above it, then the data sheet label, each
      // LabelSpace apart.
      labelProductLink.Top = pictureBoxLdc.Bottom - labelProductLink.Height;
      labelMountingInformation.Top = labelProductLink.Top - labelMountingInformation.Height - TheCatalogue.Measurements.LabelSpace;
      labelDataSheet.Top = labelMountingInformation.Top - labelDataSheet.Height - TheCatalogue.Measurements.LabelSpace;
      // Places back and send below the description box, with send 3 pixels under back.
      labelBack.Top = textBoxDescription.Bottom + TheCatalogue.Measurements.LabelSpace;
      labelSend.Top = labelBack.Bottom + 3;

      // Both labels start at maxLength, so the wider one ends exactly at the product picture's
      // right edge. Example: picture right 845 with back 48 wide and send 35 wide gives Left 797
      // for both.
      labelBack.Left = maxLength;
      labelSend.Left = maxLength;

      // Sizes the control so it ends BorderSpace below the send label, the lowest control.
      Height = labelSend.Bottom + TheCatalogue.Measurements.BorderSpace;

      // ItemCountChanged is needed because the back label is only active while the trail holds
      // more than one item.
      preselector.ItemClick += new Preselector.ItemClickHandler(preselector_ItemClick);
      hierarchyShortcutLink.ItemClick += new HierarchyShortcutLink.ItemClickHandler(hierarchyShortcutLink_ItemClick);
      hierarchyShortcutLink.ItemCountChanged += new HierarchyShortcutLink.ItemsChangedEventHandler(hierarchyShortcutLink_ItemCountChanged);
      
      // label version
      labelVersion.Font = TheCatalogue.CatalogueFonts.Label;
      labelVersion.ForeColor = TheCatalogue.CatalogueColors.FontActive;
      labelVersion.Text = TheCatalogue.Translations.LabelVersion;
      // Places the version label in the top-right corner: its right edge is BorderSpace in from
      // the control's right, and its bottom is at VerticalSpace.
      labelVersion.Location = new System.Drawing.Point(Width - labelVersion.Width - TheCatalogue.Measurements.BorderSpace, TheCatalogue.Measurements.VerticalSpace - labelVersion.Height);

      // quicksearch button to start search
      buttonPerformQuickSearch.FlatAppearance.BorderSize = 0;
      buttonPerformQuickSearch.Font = TheCatalogue.CatalogueFonts.Label;
      buttonPerformQuickSearch.ForeColor = TheCatalogue.CatalogueColors.FontActive;
      buttonPerformQuickSearch.BackColor = TheCatalogue.CatalogueColors.Selector;
      // Sizes the button from the text box height, for example 20 wide and 22 high for a 20-high
      // box. The box is then narrowed by the button width minus 1, for example 162 to 143. The
      // button moves 1 up and 1 right so it sits flush beside the box.
      buttonPerformQuickSearch.Size = new System.Drawing.Size(textBoxQuicksearch.Height, textBoxQuicksearch.Height + 2);
      textBoxQuicksearch.Width -= buttonPerformQuickSearch.Width - 1;
      buttonPerformQuickSearch.Top = textBoxQuicksearch.Top - 1;
      buttonPerformQuickSearch.Left = textBoxQuicksearch.Right + 1;

      // Colors of back and next link -> specified by requirement document
      labelBack.ForeColor = TheCatalogue.CatalogueColors.FontHeaderInActive;
      labelDataSheet.ForeColor = TheCatalogue.CatalogueColors.FontHeaderInActive;
      labelMountingInformation.ForeColor = TheCatalogue.CatalogueColors.FontHeaderInActive;
      labelProductLink.ForeColor = TheCatalogue.CatalogueColors.FontHeaderInActive;
      labelSend.ForeColor = TheCatalogue.CatalogueColors.FontHeaderInActive;

      // load hierarchy childs for selected item
      LoadHierarchyChilds(preselector.SelectedItem);
    }

    /// <summary>
    /// Re-evaluates all link labels, because the trail depth decides whether back is active.
    /// </summary>
    private void hierarchyShortcutLink_ItemCountChanged(object sender, EventArgs e)
    {
      ResetLabels();
    }

    /// <summary>
    /// Makes the trail's top item current. The grid is reloaded only when that item is a hierarchy
    /// level.
    /// </summary>
    private void hierarchyShortcutLink_ItemClick(object sender, EventArgs e)
    {
      m_CurrentHierarchyItem = hierarchyShortcutLink.GetTopLevelItem();
      if (m_CurrentHierarchyItem is HierarchyItem)
      {
        LoadHierarchyChilds((HierarchyItem)m_CurrentHierarchyItem);
      }
    }

    private void dgvHierarchy_CellEnter(object sender, DataGridViewCellEventArgs e)
    {
      // Both LoadHierarchyChilds and PerformQuicksearch bind a List<ListItem>, so the row index
      // selects the matching item directly.
      m_CurrentHierarchyItem = ((System.Collections.Generic.List<ListItem>)dgvHierarchy.DataSource)[e.RowIndex];
      RefreshControls();
    }

    /// <summary>
    /// Acts on the item that CellEnter stored rather than on e.RowIndex. A level drills down; an
    /// article is sent by its Id.
    /// </summary>
    private void dgvHierarchy_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      if (m_CurrentHierarchyItem is HierarchyItem)
      {
        LoadHierarchyChilds((HierarchyItem)m_CurrentHierarchyItem);
      }
      if (m_CurrentHierarchyItem is HierarchyProduct)
      {
        TheCatalogue.SendToRalneren(m_CurrentHierarchyItem.Id);
      }
    }

    /// <summary>
    /// Draws the frames of the bordered controls whenever the preselector repaints.
    /// </summary>
    private void preselector_Paint(object sender, PaintEventArgs e)
    {
      Graphix.DrawBorder(pictureBoxProduct);
      Graphix.DrawBorder(textBoxDescription);
      Graphix.DrawBorder(preselector);
      Graphix.DrawBorder(pictureBoxLdc);
      Graphix.DrawBorder(dgvHierarchy);
      Graphix.DrawBorder(textBoxQuicksearch);
    }

    private void textBoxDescription_TextChanged(object sender, EventArgs e)
    {
      // Shows or hides the description scroll bars to fit the new text.
      Dial.Windows.Controls.TextBoxUtilities.SetScrollBars(textBoxDescription);
    }

    /// <summary>
    /// Resolves the data sheet relative to the Data directory and opens it only if that file
    /// exists. Nothing happens when no article is current.
    /// </summary>
    private void labelDataSheet_Click(object sender, EventArgs e)
    {
      if (m_CurrentHierarchyItem != null)
      {
        if (m_CurrentHierarchyItem is HierarchyProduct)
        {
          string dataSheetPath = TheCatalogue.CombinePaths(TheCatalogue.Directories.Data, ((HierarchyProduct)m_CurrentHierarchyItem).DataSheet);
          if (System.IO.File.Exists(dataSheetPath))
          {
            TheCatalogue.ExecuteLink(dataSheetPath);
          }
        }
      }
    }

    /// <summary>
    /// Same resolution as the data sheet: the mounting file is joined to the Data directory and
    /// opened only if it exists.
    /// </summary>
    private void labelMountingInformation_Click(object sender, EventArgs e)
    {
      if (m_CurrentHierarchyItem != null)
      {
        if (m_CurrentHierarchyItem is HierarchyProduct)
        {
          string mountingLink = TheCatalogue.CombinePaths(TheCatalogue.Directories.Data, ((HierarchyProduct)m_CurrentHierarchyItem).MountingInformation);
          if (System.IO.File.Exists(mountingLink))
          {
            TheCatalogue.ExecuteLink(mountingLink);
          }
        }
      }
    }

    /// <summary>
    /// Only articles can be sent. Levels and a null current item are ignored.
    /// </summary>
    private void labelSend_Click(object sender, EventArgs e)
    {
      // direkt ins Ralneren senden
      if (m_CurrentHierarchyItem is HierarchyProduct)
      {
        TheCatalogue.SendToRalneren(m_CurrentHierarchyItem.Id);
      }
    }

    /// <summary>
    /// The product link is passed to ExecuteLink unchanged, without being combined with a
    /// directory.
    /// </summary>
    private void labelProductLink_Click(object sender, EventArgs e)
    {
      if (m_CurrentHierarchyItem is HierarchyProduct)
      {
        TheCatalogue.ExecuteLink(((HierarchyProduct)m_CurrentHierarchyItem).ProductLink);
      }
    }

    /// <summary>
    /// Moves the trail one level up, then updates the labels to the new trail depth.
    /// </summary>
    private void labelBack_Click(object sender, EventArgs e)
    {
      hierarchyShortcutLink.LevelUp();
      ResetLabels();
    }

    /// <summary>
    /// Restores the placeholder when the user leaves the box empty. Text equal to the placeholder
    /// is treated as no query everywhere in this control.
    /// </summary>
    private void textBoxQuicksearch_Leave(object sender, EventArgs e)
    {
      if (textBoxQuicksearch.Text == "")
      {
        textBoxQuicksearch.Text = TheCatalogue.Translations.LabelQuickSearch;
      }
    }

    private void textBoxQuicksearch_Enter(object sender, EventArgs e)
    {
      // Only the placeholder is cleared, so text the user typed is kept.
      if (textBoxQuicksearch.Text == TheCatalogue.Translations.LabelQuickSearch)
      {
        textBoxQuicksearch.Text = "";
      }
      textBoxQuicksearch.TextChanged += new System.EventHandler(textBoxQuicksearch_TextChanged);
    }

    private void textBoxQuicksearch_TextChanged(object sender, EventArgs e)
    {
    }

    private void buttonPerformQuickSearch_Click(object sender, EventArgs e)
    {
      PerformQuicksearch();
    }

    /// <summary>
    /// Return starts the search. Escape abandons the query, restores the placeholder and hands
    /// focus to the grid.
    /// </summary>
    private void textBoxQuicksearch_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        e.SuppressKeyPress = true;
        PerformQuicksearch();
        return;
      }

      if (e.KeyCode == Keys.Escape)
      {
        textBoxQuicksearch.Text = TheCatalogue.Translations.LabelQuickSearch;
        dgvHierarchy.Focus();
      }
    }

    /// <summary>
    /// Suppresses Return on key down so the multiline box does not insert a line break. The search
    /// itself runs on key up.
    /// </summary>
    private void textBoxQuicksearch_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        e.SuppressKeyPress = true;
      }
    }

    /// <summary>
    /// Clears the placeholder on click as well, which covers a click while the box already has
    /// focus and Enter does not fire.
    /// </summary>
    private void textBoxQuicksearch_Click(object sender, EventArgs e)
    {
      if (textBoxQuicksearch.Text == TheCatalogue.Translations.LabelQuickSearch)
      {
        textBoxQuicksearch.Text = "";
      }
    }

    /// <summary>
    /// Return in the grid behaves like a double-click. Suppressing the key stops the grid from
    /// moving to the next row first.
    /// </summary>
    private void dgvHierarchy_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        e.SuppressKeyPress = true;

        if (m_CurrentHierarchyItem is HierarchyItem)
        {
          LoadHierarchyChilds((HierarchyItem)m_CurrentHierarchyItem);
        }
        if (m_CurrentHierarchyItem is HierarchyProduct)
        {
          TheCatalogue.SendToRalneren(m_CurrentHierarchyItem.Id);
        }
      }
    }
    #endregion

    #region Helper Methods

    /// <summary>
    /// Performs refresh of controls according to the current hierarchy item
    /// </summary>
    private void RefreshControls()
    {
      // In the designer nothing is loaded, so no catalogue or file access happens there.
      if (DesignMode)
      {
        return;
      }

      // The pictures shown so far are disposed once new ones replace them, which also lets go
      // of their files.
      System.Drawing.Image previousImage = pictureBoxProduct.Image;
      System.Drawing.Image previousLdc = pictureBoxLdc.Image;

      // Bild Hierarchie
      System.Drawing.Image image = null;
      string fileName = "";
      // Articles first load their details with LoadFromDatabase, which supplies the picture and
      // LDC file names read below.
      if (m_CurrentHierarchyItem is HierarchyProduct)
      {
        ((HierarchyProduct)m_CurrentHierarchyItem).LoadFromDatabase();
        fileName = m_CurrentHierarchyItem.FileName;
        // An empty file name leaves image null, so no picture is shown. A name whose file is
        // missing shows the NoPicture image instead.
        if (fileName != "")
        {
          fileName = TheCatalogue.CombinePaths(TheCatalogue.Directories.Picture, ((HierarchyProduct)m_CurrentHierarchyItem).FileName);
          if (System.IO.File.Exists(fileName))
          {
            image = System.Drawing.Image.FromFile(fileName);
          }
          else
          {
            image = Catalogue.NoPicture;
          }
        }

        // ldc Bild
        string ldcFile = TheCatalogue.CombinePaths(TheCatalogue.Directories.Ldc, ((HierarchyProduct)m_CurrentHierarchyItem).LdcFileName);
        if (System.IO.File.Exists(ldcFile))
        {
          // Reads the LDC file and renders an isolux picture 2 pixels wider than the box. The box
          // centres its image.
          var photometry = new Dial.Photometry.Photometry(ldcFile);
          pictureBoxLdc.Image = photometry.GetPictureAsBitmap(Dial.Ralneren.UnifiedLuminaireData.PictureFormat.Isolux, pictureBoxLdc.Size.Width + 2);
        }
        else
        {
          pictureBoxLdc.Image = null;
        }
      }
      else
      {
        // Hierarchy levels take their picture from the PictureHierarchy directory and never show a
        // photometric picture.
        fileName = m_CurrentHierarchyItem.FileName;
        if (fileName != "")
        {
          fileName = TheCatalogue.CombinePaths(TheCatalogue.Directories.PictureHierarchy, fileName);
          if (System.IO.File.Exists(fileName))
          {
            image = System.Drawing.Image.FromFile(fileName);
          }
          else
          {
            image = Catalogue.NoPicture;
          }          
        }
        pictureBoxLdc.Image = null;
      }

      // Beschreibung
      textBoxDescription.Text = m_CurrentHierarchyItem.Description;

      // The new picture is assigned before the old ones are disposed, so the box never holds a
      // disposed image.
      pictureBoxProduct.Image = image;
      if (previousImage != null)
      {
        previousImage.Dispose();
      }
      if (previousLdc != null)
      {
        previousLdc.Dispose();
      }

      // Brings the link labels in line with the newly shown item.
      ResetLabels();
    }

    /// <summary>
    /// Every label first loses its click handler. Each one is then either re-enabled with a hand
    /// cursor, FontActive and a handler, or left with the default cursor and FontLabel. Removing
    /// first keeps at most one subscription per label, and removing a handler that is not attached
    /// does nothing.
    /// </summary>
    private void ResetLabels()
    {
      // reset click handlers
      labelBack.Click -= new System.EventHandler(labelBack_Click);
      labelSend.Click -= new System.EventHandler(labelSend_Click);
      labelProductLink.Click -= new System.EventHandler(labelProductLink_Click);
      labelMountingInformation.Click -= new System.EventHandler(labelMountingInformation_Click);
      labelDataSheet.Click -= new System.EventHandler(labelDataSheet_Click);

      // reset labels
      if (hierarchyShortcutLink.ItemCount > 1)
      {
        labelBack.Cursor = Cursors.Hand;
        labelBack.ForeColor = TheCatalogue.CatalogueColors.FontActive;
        labelBack.Click += new EventHandler(labelBack_Click);
      }
      else
      {
        labelBack.Cursor = Cursors.Default;
        labelBack.ForeColor = TheCatalogue.CatalogueColors.FontLabel;
      }

      // All three flags stay false unless the current item is an article.
      bool activateProductLink = false;
      bool activateMountingInformation = false;
      bool activateDataSheet = false;
      
      if (m_CurrentHierarchyItem is HierarchyProduct)
      {
        // PRODUCT LINK
        if (((HierarchyProduct)m_CurrentHierarchyItem).ProductLink != null &&
            !((HierarchyProduct)m_CurrentHierarchyItem).ProductLink.Equals(""))
        {
          activateProductLink = true;
        }

        // MOUNTING INFORMATION
        if (((HierarchyProduct)m_CurrentHierarchyItem).MountingInformation != null)
        {
          if (System.IO.File.Exists(((HierarchyProduct)m_CurrentHierarchyItem).MountingInformation))
          {
            activateMountingInformation = true;
          }
          else if (System.IO.File.Exists(TheCatalogue.CombinePaths(TheCatalogue.Directories.Data, ((HierarchyProduct)m_CurrentHierarchyItem).MountingInformation)))
          {
            activateMountingInformation = true;
          }
        }

        // DATA SHEET
        if (((HierarchyProduct)m_CurrentHierarchyItem).DataSheet != null)
        {
          if (System.IO.File.Exists(((HierarchyProduct)m_CurrentHierarchyItem).DataSheet))
          {
            activateDataSheet = true;
          }
          else if (System.IO.File.Exists(TheCatalogue.CombinePaths(TheCatalogue.Directories.Data, ((HierarchyProduct)m_CurrentHierarchyItem).DataSheet)))
          {
            activateDataSheet = true;
          }
        }

        // Send is available for every article, whatever files it has.
        labelSend.Cursor = Cursors.Hand;
        labelSend.ForeColor = TheCatalogue.CatalogueColors.FontActive;
        labelSend.Click += new EventHandler(labelSend_Click);
      }
      else
      {
        labelSend.Cursor = Cursors.Default;
        labelSend.ForeColor = TheCatalogue.CatalogueColors.FontLabel;
      }

      if (activateProductLink)
      {
        labelProductLink.Cursor = Cursors.Hand;
        labelProductLink.ForeColor = TheCatalogue.CatalogueColors.FontActive;
        labelProductLink.Click += new EventHandler(labelProductLink_Click);
      }
      else
      {
        labelProductLink.Cursor = Cursors.Default;
        labelProductLink.ForeColor = TheCatalogue.CatalogueColors.FontLabel;
      }

      if (activateDataSheet)
      {
        labelDataSheet.Cursor = Cursors.Hand;
        labelDataSheet.ForeColor = TheCatalogue.CatalogueColors.FontActive;
        labelDataSheet.Click += new EventHandler(labelDataSheet_Click);
      }
      else
      {
        labelDataSheet.Cursor = Cursors.Default;
        labelDataSheet.ForeColor = TheCatalogue.CatalogueColors.FontLabel;
      }

      if (activateMountingInformation)
      {
        labelMountingInformation.Cursor = Cursors.Hand;
        labelMountingInformation.ForeColor = TheCatalogue.CatalogueColors.FontActive;
        labelMountingInformation.Click += new EventHandler(labelMountingInformation_Click);
      }
      else
      {
        labelMountingInformation.Cursor = Cursors.Default;
        labelMountingInformation.ForeColor = TheCatalogue.CatalogueColors.FontLabel;
      }
    }

    /// <summary>
    /// Loads the childs of an other item to the dgvHierarchy
    /// </summary>
    /// <param name="parent">item whose childs are to be loaded</param>
    private void LoadHierarchyChilds(HierarchyItem parent)
    {
      // A null parent leaves the grid and trail unchanged.
      if (parent != null)
      {
        // The parent loses its indent, because below the preselector level it is shown as an
        // unindented first row above its indented children.
        parent.Prefix = "";
        // Re-loading the item already on top of the trail must not add it a second time.
        if (parent != hierarchyShortcutLink.GetTopLevelItem()) // if item is already at shortcut top level there is nothing to do here
        {
          hierarchyShortcutLink.AddItem(parent);
          hierarchyShortcutLink.Refresh();
        }

        System.Collections.Generic.List<ListItem> list = new System.Collections.Generic.List<ListItem>();

        // Add parent to first cell if parent is not the highest hierarchy item that is displayed in the preselector
        bool isFrozen = false;
        // At the preselector's own level the parent is already visible in the preselector, so only
        // its children are listed. Deeper down, the parent is the first row and is frozen so it
        // stays in view while scrolling.
        if (parent.Level != preselector.TopLevel)
        {
          list.Add(parent);
          isFrozen = true;
        }

        // check for child hierarchy items
        DataTable dataTable = TheCatalogue.ProductData.GetHierarchyChilds(parent.Id);
        // Child levels take priority. Products are only queried when the parent has no child
        // levels.
        if (dataTable.Rows.Count > 0)
        {
          foreach (DataRow row in dataTable.Rows)
          {
            int id = Convert.ToInt32(row["HierarchyID"]);
            int level = Convert.ToInt32(row["Level"]);
            string text = Convert.ToString(row["Text"]);
            string description = Convert.ToString(row["Description"]);
            string fileName = Convert.ToString(row["FileName"]);

            // Children below the preselector level are indented by three spaces under the frozen
            // parent row, for example "   Downlights" under "Ceiling".
            string prefix = parent.Level != preselector.TopLevel ? "   " : "";

            list.Add(new HierarchyItem(id, level, text, parent, prefix, fileName, description));
          }
        }
        // no hierarchy items found => check for products
        else
        {
          dataTable = TheCatalogue.ProductData.GetHierarchyProducts(parent.Id);
          foreach (DataRow row in dataTable.Rows)
          {
            int id = Convert.ToInt32(row["ArticleID"]);
            string artNo = Convert.ToString(row["ArticleNo"]);
            string artName = Convert.ToString(row["ArticleName"]);
            string description = Convert.ToString(row["Description"]);
            string fileName = ""; // no (small) image here, images are loaded directly from database (see LoadFromDatabase())
            string ldcFileName = ""; // no (small) ldc here, ldcs are loaded directly from database (see LoadFromDatabase())

            string prefix = parent.Level != preselector.TopLevel ? "   " : "";

            list.Add(new HierarchyProduct(id, artNo, artName, parent, prefix, description, fileName, ldcFileName));
          }
        }

        // set list as data for dgvHierarchy
        dgvHierarchy.DataSource = list;
        if (isFrozen)
        {
          // Only row 0 is frozen, which is the parent row added above.
          dgvHierarchy.Rows[0].Frozen = true;
        }

        // any product found ??
        if (dataTable.Rows.Count == 0)
        {
          // dataTable is the product table whenever no child levels were found. Zero rows here
          // therefore means there are neither children nor products, and the empty-result overlay
          // is shown.
          HideSearchResults(true);
        }
        else
        {
          HideSearchResults(false);
        }
      }
    }

    /// <summary>
    /// Hides search results area (for example if no products are available)
    /// </summary>
    /// <param name="hide">if true the results area will be hidden</param>
    private void HideSearchResults(bool hide)
    {
      // Hiding clears the pictures and description, lays the message label exactly over the grid
      // and resets the links. Showing only removes the overlay.
      if (hide)
      {
        pictureBoxLdc.Image = null;
        pictureBoxProduct.Image = null;
        textBoxDescription.Text = "";

        // position and size of noProductsFound-label
        labelNoEntriesFound.Location = dgvHierarchy.Location;
        labelNoEntriesFound.Size = dgvHierarchy.Size;

        // text for noProductsFound-label
        labelNoEntriesFound.Text = TheCatalogue.Translations.LabelNoProductsFound;

        labelNoEntriesFound.Show();
        ResetLabels();
      }
      else
      {
        labelNoEntriesFound.Hide();
      }    
    }

    /// <summary>
    /// Performs quicksearch (searches for entries/text of textBoxQuicksearch)
    /// </summary>
    private void PerformQuicksearch()
    {
      // An empty box or the placeholder text does not start a search.
      if (textBoxQuicksearch.Text == "" || textBoxQuicksearch.Text == TheCatalogue.Translations.LabelQuickSearch)
      {
        return;
      }

      PerformQuicksearch(textBoxQuicksearch.Text);
    }

    /// <summary>
    /// Performs quicksearch (searches for articles that begin with the text)
    /// </summary>
    /// <param name="text">text to search for</param>
    private void PerformQuicksearch(string text)
    {
      // Without a quick search table the grid is left as it is.
      if (TheCatalogue.QuickSearchTable == null) return;
      // The current item is cleared so no earlier article stays selected for the link labels or
      // Return key.
      m_CurrentHierarchyItem = null;

      // Builds a prefix match on the trimmed text. For example, " AB12 " becomes ArticleNo LIKE
      // 'AB12*', and "X*" becomes ArticleNo LIKE 'X[*]*'.
      string filterStr = "ArticleNo LIKE '" + EscapeLikeValue(text.Trim()) + "*'";
      DataRow[] result = TheCatalogue.QuickSearchTable.Select(filterStr);
      System.Collections.Generic.List<ListItem> list = new System.Collections.Generic.List<ListItem>();
      foreach (DataRow row in result)
      {
        // id | artNo | artName | parent(here always null) | prefix | description | fileName(here always '') | ldcFileName (here always '')
        int id = Convert.ToInt32(row["ArticleID"]);
        string artNo = Convert.ToString(row["ArticleNo"]);
        string artName = Convert.ToString(row["ArticleName"]);
        string description = Convert.ToString(row["Description"]);
        // Search hits have no parent and no file names. Their picture and LDC names come from
        // LoadFromDatabase once a row is entered.
        list.Add(new HierarchyProduct(id, artNo, artName, null, "", description, "", ""));
      }

      // sort result
      list.Sort();

      // set list as data for dgvHierarchy
      dgvHierarchy.DataSource = list;

      // any product found ??
      if (list.Count == 0)
      {
        // An empty hit list shows the overlay and disables the links.
        HideSearchResults(true);
      }
      else
      {
        HideSearchResults(false);
      }
    }

    /// <summary>
    /// Escapes a value so that it is matched literally inside a LIKE filter expression
    /// </summary>
    /// <param name="value">value to escape</param>
    /// <returns>escaped value</returns>
    private static string EscapeLikeValue(string value)
    {
      // Wraps wildcard and bracket characters in brackets so they match themselves, and doubles
      // single quotes so the value stays inside the quoted literal. Example: O'B* becomes O''B[*].
      System.Text.StringBuilder builder = new System.Text.StringBuilder(value.Length);
      foreach (char ch in value)
      {
        switch (ch)
        {
          case '*':
          case '%':
          case '[':
          case ']':
            builder.Append('[').Append(ch).Append(']');
            break;
          case '\'':
            builder.Append("''");
            break;
          default:
            builder.Append(ch);
            break;
        }
      }
      return builder.ToString();
    }

    /// <summary>
    /// Sets the hierarchy (preselector, shortcut links, products in grid) for an entry
    /// </summary>
    /// <param name="product">article for which the hierarchy is to be set</param>
    public void SetHierarchyForProduct(HierarchyProduct product)
    {
      // reset quicksearch
      textBoxQuicksearch.Text = TheCatalogue.Translations.LabelQuickSearch;

      // set hierarchy
      if (product.Id > -1)
      {
        // The first column of the last returned row is taken as the hierarchy level that holds the
        // article. Nothing changes if no row is returned.
        DataTable dataTable = TheCatalogue.ProductData.GetIncludingHierarchyParent(product.Id);
        if (dataTable.Rows.Count > 0)
        {
          // create a stack 
          int hierarchyParentId = Convert.ToInt32(dataTable.Rows[dataTable.Rows.Count-1][0]);
          // GetItem returns the innermost level linked to its ancestors. Pushing it and then each
          // parent, and popping afterwards, walks the path from the root down.
          System.Collections.Generic.Stack<ListItem> stack = new System.Collections.Generic.Stack<ListItem>();

          // get HierarchyItem for hierarchyParentId
          ListItem item = GetItem(hierarchyParentId);
          if (item != null)
          {
            // navigate up until root node is reached and add items to the stack
            stack.Push(item);
            // Follows Parent links until GetItem produced null for the root's predecessor.
            for (item = item.Parent; item != null; item = item.Parent)
            {
              stack.Push(item); 
            }

            // use stack to create shortcut items and select preselector items
            while (stack.Count > 0)
            {
              // Pop next item
              item = stack.Pop();
              if (item is HierarchyItem)
              {
                // The item at the preselector's level becomes the preselector selection.
                if (((HierarchyItem)item).Level == preselector.TopLevel)
                {
                  preselector.SetItem((HierarchyItem)item, true);
                }

                // if top level or below => add to shortcutlink
                if (((HierarchyItem)item).Level >= preselector.TopLevel)
                {
                  hierarchyShortcutLink.AddItem((HierarchyItem)item);
                  m_CurrentHierarchyItem = item;
                }
              }
            }

            // load childs of selected hierarchy element
            if (m_CurrentHierarchyItem is HierarchyItem)
            {
              // Fills the grid with the innermost level's content, which should contain the
              // article.
              LoadHierarchyChilds((HierarchyItem)m_CurrentHierarchyItem);
            }

            // select product
            bool selectedProductFound = false;
            System.Collections.Generic.List<ListItem> list = (System.Collections.Generic.List<ListItem>)dgvHierarchy.DataSource;
            for (int i = 0; i < list.Count; i++)
            {
              // Matches the article by Equals and only among article rows, skipping the frozen
              // parent row.
              if ((list[i] is HierarchyProduct) && (product.Equals(list[i])))
              {
                dgvHierarchy.ActivateCell(i, 0); // setting current cell throws CellEnter event (RefreshControls() gets called)
                selectedProductFound = true;
                break;
              }
            }

            // not found correctly -> reset preselector, get first item in preselector, show childs for first item, select no row
            if (!selectedProductFound)
            {
              // If the article is not in the grid, the page falls back to the preselector's first
              // item with no row selected.
              preselector.SelectFirstItem();
              LoadHierarchyChilds(preselector.SelectedItem);
            }

            // Refresh controls
            RefreshControls();
          }
        }
      }
    }

    /// <summary>
    /// Returns the HierarchyItem that belongs to hierarchy id
    /// </summary>
    /// <param name="hierarchyId">id for which the item is to be get</param>
    /// <returns>HierarchyItem for id</returns>
    public HierarchyItem GetItem(int hierarchyId)
    {
      // Builds an item together with its whole ancestor chain by calling itself with PreviousID.
      // The recursion stops when the data source returns no row, which yields null. Each level
      // costs one query.
      HierarchyItem item = null;

      DataTable dataTable = TheCatalogue.ProductData.GetHierarchyItemData(hierarchyId);
      if (dataTable.Rows.Count > 0)
      {
        // Columns: ID | PrevID | Level | Text | Filename | Description
        int prevId = Convert.ToInt32(dataTable.Rows[0]["PreviousID"]);
        int level = Convert.ToInt32(dataTable.Rows[0]["Level"]);
        string text = Convert.ToString(dataTable.Rows[0]["Text"]);
        string prefix = "";
        string fileName = Convert.ToString(dataTable.Rows[0]["FileName"]);
        string description = Convert.ToString(dataTable.Rows[0]["Description"]);

        // Example: id 40 with PreviousID 12, whose PreviousID has no row, gives item 40 with
        // parent 12, whose parent is null.
        HierarchyItem parent = GetItem(prevId);
        item = new HierarchyItem(hierarchyId, level, text, parent, prefix, fileName, description);
      }

      return item;
    }
    #endregion
  }
}
