using System.Data.OleDb;

namespace OfflineCatalogue {
	/// <summary>
	/// Einzelne Hierarchie aus der Hierarchie-Tabelle der Luxor Datenbank
	/// </summary>
	public class HierarchyItem : ListItem {
		private int m_Level;
		/// <summary>
		/// level in the hierarchy (of the child) 
		/// </summary>
		public int Level {
			get { return m_Level; }
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="id">Eindeutiger Identifikationswert des Items</param>
		public HierarchyItem(int id)
			: base(id) {
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="id">Eindeutiger Identifikationswert des Items</param>
		/// <param name="level">Ebene in der Hierarchie</param>
		/// <param name="text">Bezeichnung in der Aufzählung</param>
		/// <param name="parent">Hierarchie-Elternteil des Items</param>
		/// <param name="prefix">Trennen-Prefix des Eintrags in der Aufzählung</param>
		/// <param name="fileName">Name der ".ltg-2" Datei im Projekt</param>
		/// <param name="description">Beschreibung des Items</param>
		public HierarchyItem(int id, int level, string text, HierarchyItem parent, string prefix, string fileName, string description)
			: base(id, text, parent, prefix, fileName, description) {
			m_Level = level;
		}

		/// <summary>
		/// Hierarchy items get all their data from the constructor, so there is nothing to load.
		/// </summary>
		public override void LoadFromDatabase() {
		}
	}
}
