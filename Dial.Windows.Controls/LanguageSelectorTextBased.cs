using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Dial.Windows.Controls
{
    public partial class LanguageSelectorTextBased : UserControl
    {
        public event EventHandler OnSelectedIndexChanged;
        private List<LanguageSelectorTextItem> m_LanguageSelectorTextItems = new List<LanguageSelectorTextItem>();

        /// <summary>
        /// Designer layout runs first, so the public constructor can overwrite the combo box's
        /// font, position and size afterwards.
        /// </summary>
        private LanguageSelectorTextBased()
        {
            InitializeComponent();
        }

        public LanguageSelectorTextBased(List<LanguageSelectorTextItem> languageSelectorTextItems, Font font, Point relativPosition,  Size size)
            : this()
        {
            // The list is kept by reference and read only in Load, so items added to it before the
            // control loads still show up.
            m_LanguageSelectorTextItems = languageSelectorTextItems;
            LanguageSelector.Font = font;
            LanguageSelector.Location = relativPosition;
            LanguageSelector.Size = size;
            
        }

        private void LanguageSelectorTextBased_Load(object sender, EventArgs e)
        {
            // With a null or empty list the combo box stays empty and the control keeps its
            // designer size.
            if (m_LanguageSelectorTextItems == null || m_LanguageSelectorTextItems.Count == 0)
                return;

            // Textbox mit Items befüllen
            foreach (LanguageSelectorTextItem item in m_LanguageSelectorTextItems)
                LanguageSelector.Items.Add(item);

            // Going from no selection to index 0 raises SelectedIndexChanged, so a handler
            // attached before Load receives the initial choice.
            LanguageSelector.SelectedIndex = 0;

            // Größe des UserControls setzen
            this.Height = LanguageSelector.Location.Y + LanguageSelector.Height + LanguageSelector.Location.Y;
            // The location offset is added on both sides for equal margins, e.g. 14 + 21 + 14 = 49
            // high and 12 + 303 + 12 = 327 wide.
            this.Width = LanguageSelector.Location.X + LanguageSelector.Width + LanguageSelector.Location.X;          
        }

        /// <summary>
        /// Forwards the ComboBox as sender, not this user control.
        /// </summary>
        private void LanguageSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Falls das Hauptprogramm ein EventHandling angefügt hat, dann rufe es auf.
            if (OnSelectedIndexChanged != null)
                OnSelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Das Kontroll-Element der Sprachauswahl
        /// </summary>
        public ComboBox SelectionControl
        {
            get { return LanguageSelector; }
            set
            {
                // The new box takes the shown box's place on the control and its selection handler.
                LanguageSelector.SelectedIndexChanged -= new EventHandler(LanguageSelector_SelectedIndexChanged);
                Controls.Remove(LanguageSelector);
                LanguageSelector = value;
                LanguageSelector.SelectedIndexChanged += new EventHandler(LanguageSelector_SelectedIndexChanged);
                Controls.Add(LanguageSelector);
            }
        }

        /// <summary>
        /// Ermittelt den Index der Sprachauswahl, der zur LCID der angegebenen Kultur passt (-1, falls keiner passt)
        /// </summary>
        /// <param name="cultureInfo">Die Kultur, deren Index gesucht wird</param>
        private int GetLanguageSelectorIndex(CultureInfo cultureInfo)
        {

            ComboBox.ObjectCollection items = LanguageSelector.Items;
            int index = -1;

            for (int i = 0; i < items.Count; i++)
            {
                // The cast needs every item to be a LanguageSelectorTextItem, as Load adds them.
                CultureInfo ci = ((LanguageSelectorTextItem)items[i]).ItemValue;

                // Kulturinfos us den Objekten vergleichen
                if (ci.LCID == cultureInfo.LCID)
                {
                    // Index zwischenspeichern
                    index = i;
                    break; // Suche abbrechen sobald Index zur CultureInfo gefunden wurde
                }
            }
            // Returns -1 when no LCID matches; assigning -1 to SelectedIndex clears the selection.
            return index;
        }

        /// <summary>
        /// Wählt ein bestimmtes Element anhand der LCID aus
        /// </summary>
        /// <param name="lcid">Locale identifier</param>
        public void SelectItem(int lcid)
        {
            // Matching is by LCID only; the CultureInfo constructor throws for an identifier the
            // system does not know.
            LanguageSelector.SelectedIndex = GetLanguageSelectorIndex(new CultureInfo(lcid));
        }

        /// <summary>
        /// Wählt ein bestimmtes Element anhand des Namens (zum Beispiel "de-DE") aus
        /// </summary>
        /// <param name="name">Full name of the input language. The name is made up of a language code followed by an optional
        /// subculture code, a dash, and an ISO 3166 country/region code</param>
        public void SelectItem(string name)
        {
            LanguageSelector.SelectedIndex = GetLanguageSelectorIndex(new CultureInfo(name));
        }

        /// <summary>
        /// Retuniert das derzeit markierte Objekt
        /// </summary>
        public LanguageSelectorTextItem SelectedItem()
        {
            // Null when nothing is selected.
            return (LanguageSelectorTextItem)LanguageSelector.SelectedItem;
        }
    }
}
