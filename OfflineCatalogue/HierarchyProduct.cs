/*
 * Represents one product in the catalogue list, keyed by its article id. The constructor fills the
 * list text, picture file name and LDC file name. LoadFromDatabase refills these from
 * GetAdditionalProductInfos and then overwrites Text and Description from GetProductTexts.
 * Equality and hashing both rest on Id alone.
 */
using System;
using System.Data;

namespace OfflineCatalogue {
	/// <summary>
	///  class for an lighting product
	/// </summary>
	public class HierarchyProduct : ListItem {

		private string m_LdcFileName = "";
		public string LdcFileName {
			get { return m_LdcFileName; }
			set { m_LdcFileName = value; }
		}

		private string m_ProductLink = "";
		public string ProductLink {
			get { return m_ProductLink; }
			set { m_ProductLink = value; }
		}

		private string m_MountingInformation = "";
		public string MountingInformation {
			get { return m_MountingInformation; }
			set { m_MountingInformation = value; }
		}

		private string m_DataSheet = "";
		public string DataSheet {
			get { return m_DataSheet; }
			set { m_DataSheet = value; }
		}

		public HierarchyProduct(int id)
			: base(id) {
		}

		public HierarchyProduct(int id, string articleNo, string articleName, HierarchyItem parent, string prefix, string description, string pictureFileName, string ldcFileName)
			: base(id, GetArticleListText(articleNo, articleName), parent, prefix, pictureFileName, description) {
			m_LdcFileName = ldcFileName;
		}

		/// <summary>
		/// Returns the article number alone, so articleName has no effect on Text or on sorting by
		/// ListEntryText.
		/// </summary>
		private static string GetArticleListText(string articleNo, string articleName) {
			return articleNo;
		}


		public override void LoadFromDatabase() {
			DataTable dt = TheCatalogue.ProductData.GetAdditionalProductInfos(this.Id);

			// With no row, such as for an article without a light-emitting object, the LDC name,
			// picture name and user properties keep their earlier values. The LDC and picture
			// names come from the first row only, while the loop reads user properties from every
			// row.
			if (dt.Rows.Count > 0) {
				LdcFileName = dt.Rows[0]["LdcFileName"].ToString();

				this.FileName = dt.Rows[0]["PictureFileName"].ToString();

				int userPropertyId;
				foreach (DataRow r in dt.Rows) {
					userPropertyId = -1;
					// A NULL UserPropertyID from the LEFT JOIN leaves -1, which matches none of
					// the ids 1, 2 or 3 below.
					if (r["UserPropertyID"].GetType() != System.Type.GetType("System.DBNull")) {
						userPropertyId = Convert.ToInt32(r["UserPropertyID"]);
					}
					if (userPropertyId == 1) {
						m_MountingInformation = r["UserProperty"].ToString();
					} else
						if (userPropertyId == 2) {
							m_ProductLink = r["UserProperty"].ToString();
						} else
							if (userPropertyId == 3) {
								m_DataSheet = r["UserProperty"].ToString();
							}
				}
			}

			dt = TheCatalogue.ProductData.GetProductTexts(this.Id);

			// Text and Description change only when a text row exists in the current language;
			// otherwise the constructor values remain.
			if (dt.Rows.Count > 0) {
				string articleName = System.Convert.ToString(dt.Rows[0]["ArticleName"]);
				string articleNo = System.Convert.ToString(dt.Rows[0]["ArticleNo"]);
				string description = System.Convert.ToString(dt.Rows[0]["Description"]);
				Text = GetArticleListText(articleNo, articleName);
				Description = description;
			}
		}

		#region Implizite comparison of products
		public override bool Equals(object obj) {
			if (obj == null) {
				return false;
			}
			if (!(obj is HierarchyProduct)) {
				return false;
			}
			return ((HierarchyProduct)obj).Id == this.Id;
		}

		public override int GetHashCode() {
			// The hash comes from Id, as Equals does, so equal products hash alike.
			return Id.GetHashCode();
		}
		#endregion
	}
}
