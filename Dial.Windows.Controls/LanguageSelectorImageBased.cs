using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Dial.Windows.Controls
{
    /// <summary>
    /// Sprachauswahl, die auf einer Bilderbasis arbeitet
    /// </summary>
    public partial class LanguageSelectorImageBased : UserControl
    {
        /// <summary>
        /// Raised for every image box; the sender is the PictureBox concerned, not this control.
        /// </summary>
        public event EventHandler OnObjectClick;
        public event EventHandler OnObjectMouseEnter;
        public event EventHandler OnObjectMouseLeave;
        public event MouseEventHandler OnObjectMouseMove;

        private List<LanguageSelectorImageItem> m_LanguageSelectorImageItems = new List<LanguageSelectorImageItem>();
        private int m_HorImageDistance = 0;

        private LanguageSelectorImageBased()
        {
            InitializeComponent();
        }

        /// <summary>
        /// pictureBox0 is the template for all images: its size, position and cursor are copied to
        /// every further box. This overload keeps the designer's CenterImage size mode.
        /// </summary>
        public LanguageSelectorImageBased(List<LanguageSelectorImageItem> languageSelectorImageItem, Point relativStartPosition, Size imageSize, int horImageDistance)
            : this()
        {
            m_LanguageSelectorImageItems = languageSelectorImageItem;
            pictureBox0.Size = imageSize;
            pictureBox0.Location = relativStartPosition;
            m_HorImageDistance = horImageDistance;
        }

        public LanguageSelectorImageBased(List<LanguageSelectorImageItem> languageSelectorImageItem, Point relativStartPosition, Size imageSize, PictureBoxSizeMode sizeMode, int horImageDistance)
            : this()
        {
            m_LanguageSelectorImageItems = languageSelectorImageItem;
            pictureBox0.Size = imageSize;
            pictureBox0.SizeMode = sizeMode;
            pictureBox0.Location = relativStartPosition;
            m_HorImageDistance = horImageDistance;
        }

        private void ImageBasedLanguageSelector_Load(object sender, EventArgs e)
        {
            // With a null or empty list pictureBox0 stays without an image, and the control keeps
            // its designer size.
            if (m_LanguageSelectorImageItems == null || m_LanguageSelectorImageItems.Count == 0)
                return;

            // Diverse Initialisierungsaufgaben wie 

            //    1. Bilder erzeugen (ItemImage)
            //    2. PictureBox aus eine bestimmte Art
            //        - Position
            //        - Größe
            //        - Layout
            //        - Events für Mausklick, Mouse_Enter, Mouse_Leave

            // Welche Sprachinformationen sind in welchem Bild?            
            pictureBox0.Image = m_LanguageSelectorImageItems[0].ItemImage;
            // The Tag holds the whole item, so event handlers can get the language from the
            // sender's Tag.
            pictureBox0.Tag = m_LanguageSelectorImageItems[0];

            // Starts at 1 because the designer's pictureBox0 already shows item 0.
            for (int i = 1; i < m_LanguageSelectorImageItems.Count; ++i)
            {
                // Neue PictureBox erzeugen
                PictureBox pictureBox = new PictureBox();

                // Name setzen
                pictureBox.Name = "pictureBox" + i.ToString();


                // Position im relativen Umfeld UserControl ("Start pictureBox0 + (Intervall/Image) * gezählten Schritten")
                pictureBox.Location = new Point(pictureBox0.Location.X + i *pictureBox0.Size.Width + i * m_HorImageDistance, pictureBox0.Location.Y);

                // Eigenschaften vom Ursprungsobjekt übernehmen
                pictureBox.BorderStyle = pictureBox0.BorderStyle;
                // Properties are copied once at Load time, so later changes to pictureBox0 do not
                // reach the other boxes.
                pictureBox.Size = pictureBox0.Size;
                pictureBox.SizeMode = pictureBox0.SizeMode;
                pictureBox.Cursor = pictureBox0.Cursor;
                
                
                // Aktuelles Image der PictureBox anfügen
                pictureBox.Image = m_LanguageSelectorImageItems[i].ItemImage;
                pictureBox.Tag = m_LanguageSelectorImageItems[i];

                // OnClick-Event erzeugen zum Zugriff auf die Tag(= Index-)Eigenschaft
                pictureBox.Click += new EventHandler(this.pictureBox_Click);
                // pictureBox0 is wired to the same handlers in the designer, so every image
                // reports through one path.
                pictureBox.MouseEnter += new EventHandler(this.pictureBox_MouseEnter);
                pictureBox.MouseLeave += new EventHandler(this.pictureBox_MouseLeave);
                pictureBox.MouseMove += new MouseEventHandler(this.pictureBox_MouseMove);

                // Setze erzeugte PictureBox in das Userformular
                this.Controls.Add(pictureBox);

                // Fertige PictureBox darstellen
                pictureBox.Show();
            }

            // Größe des UserControls setzen
            this.Height = pictureBox0.Location.Y + pictureBox0.Size.Height + pictureBox0.Location.Y;
            // Start (3,3), 80x80 images, a spacing of 10 and 3 items give boxes at x = 3, 93 and
            // 183. The control is then 3 + 240 + 20 + 3 = 266 wide and 3 + 80 + 3 = 86 high.
            this.Width = pictureBox0.Location.X + m_LanguageSelectorImageItems.Count * pictureBox0.Size.Width + (m_LanguageSelectorImageItems.Count - 1) * m_HorImageDistance + pictureBox0.Location.X;
        }

        /// <summary>
        ///  Bubble-Event der Sprachauswahl
        /// </summary>
        private void pictureBox_Click(object sender, EventArgs e)
        {
            // Falls das Hauptprogramm ein EventHandling angefügt hat, dann rufe es auf.
            if (OnObjectClick != null)
            {
                // The sender is the clicked PictureBox; its Tag is the chosen
                // LanguageSelectorImageItem.
                OnObjectClick(sender, e);
            }
        }

        private void pictureBox_MouseEnter(object sender, EventArgs e)
        {
            // Falls das Hauptprogramm ein EventHandling angefügt hat, dann rufe es auf.
            if (OnObjectMouseEnter != null)
            {
                OnObjectMouseEnter(sender, e);
            }
        }

        private void pictureBox_MouseLeave(object sender, EventArgs e)
        {
            // Falls das Hauptprogramm ein EventHandling angefügt hat, dann rufe es auf.
            if (OnObjectMouseLeave != null)
            {
                OnObjectMouseLeave(sender, e);
            }
        }

        private void pictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            // Falls das Hauptprogramm ein EventHandling angefügt hat, dann rufe es auf.
            if (OnObjectMouseMove != null)
            {
                // Mouse coordinates are relative to the PictureBox under the cursor, not to this
                // control.
                OnObjectMouseMove(sender, e);
            }
        }
    }
}
