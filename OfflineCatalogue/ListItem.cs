namespace OfflineCatalogue {
	/// <summary>
	/// Abstrakte Klasse, die von HierarchyItem bzw. HierarchyProduct vererbt wird.
	/// </summary>
	public abstract class ListItem : System.IComparable {
		/// <summary>
		/// Loads all sub data of the item 
		/// </summary>
		public abstract void LoadFromDatabase();

		#region Properties
		private int m_Id;
		/// <summary>
		/// the id as defined in Ralneren (HierarchyID of a HierarchyItem, ArticleID of an HierarchyProduct) 
		/// </summary>
		public int Id {
			get { return m_Id; }
		}

		private string m_Text;
		/// <summary>
		/// The name as they are listed (for example, the name of a HierarchyItem should contain everything up to an article number) 
		/// </summary>
		public string Text {
			get { return m_Text; }
			set { m_Text = value; }
		}

		private string m_Prefix;
		/// <summary>
		/// an additional prefix to separate groups of files
		/// </summary>
		public string Prefix {
			get { return m_Prefix; }
			set { m_Prefix = value; }
		}

		private HierarchyItem m_Parent;
		/// <summary>
		/// the father-hierarchy-item 
		/// </summary>
		public HierarchyItem Parent {
			get { return m_Parent; }
			set { m_Parent = value; }
		}

		/// <summary>
		/// the text as it is listed (prefix and text)
		/// </summary>
		public string ListEntryText {
			// A null prefix or text adds nothing to the result, because string concatenation
			// treats null as empty.
			get {
				return m_Prefix + m_Text;
			}
		}

		private string m_FileName;
		/// <summary>
		/// the file name in the ralneren project 
		/// </summary>
		public string FileName {
			get { return m_FileName; }
			set { m_FileName = value; }
		}

		private string m_Description;
		/// <summary>
		/// The long description of a HierarcyItem 
		/// </summary>
		public string Description {
			get { return m_Description; }
			set { m_Description = value; }
		}

		#endregion



		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="id">Eindeutiger Identifikationswert des Items</param>
		public ListItem(int id) {
			m_Id = id;
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="id">Eindeutiger Identifikationswert des Items</param>
		/// <param name="text">Bezeichnung in der Aufzählung</param>
		/// <param name="parent">Hierarchie-Elternteil des Items</param>
		/// <param name="prefix">Trennen-Prefix des Eintrags in der Aufzählung</param>
		/// <param name="fileName">Name der ".ltg-2" Datei im Projekt</param>
		/// <param name="description">Beschreibung des Items</param>
		public ListItem(int id, string text, HierarchyItem parent, string prefix, string fileName, string description) {
			m_Id = id;
			m_Text = text;
			m_Parent = parent;
			m_Prefix = prefix;
			m_FileName = fileName;
			m_Description = description;
		}

		/// <summary>
		/// override System.Object.ToString();
		/// </summary>
		public override string ToString() {
			return m_Text;
		}

		/// <summary>
		///  Loads from database
		/// </summary>
		public void LoadFromDatabase(int id) {
			m_Id = id;
			LoadFromDatabase();
		}


		// Ab hier: Interface implementieren, um SortedLists nutzen zu können

		/// <summary>
		///  Vergleichsmethode für die Sortierung des SortedLists
		/// </summary>
		/// <param name="obj">Vergleichsobjekt</param>
		/// <returns>Relative Position des Exemplars zum Vergleichsobjekt in Sortierreihenfolge</returns>
		public int CompareTo(object obj) {
			// A null or foreign object is ranked as an empty string, so this item sorts after it
			// unless its own text is empty.
			if (obj == null) {
				return this.ListEntryText.CompareTo("");
			}
			if (obj is ListItem) {
				// Sorting is by the prefix plus text, so the prefix groups entries ahead of their
				// names. Two items with the same entry text compare equal, which a SortedList
				// rejects as a duplicate key.
				return this.ListEntryText.CompareTo(((ListItem)obj).ListEntryText);
			}
			return this.ListEntryText.CompareTo("");
		}

	}
}
