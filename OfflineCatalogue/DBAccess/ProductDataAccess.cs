/*
 * Reads the catalogue's hierarchy tree, product lists, product texts and file references from the
 * OleDb database that the base class opens with the given file and password. Each method builds
 * one SQL statement with named placeholders such as [Level:]. It wraps the values as Integer OleDb
 * parameters whose names match those placeholders, and returns what m_Database.ExecuteQuery
 * yields: a DataTable, or for GetProductLink a single string. Queries that filter by language read
 * TheCatalogue.DatabaseLanguageId at each call, so results follow the language in force when the
 * method runs. Besides m_DeepLinkId the class keeps no state, so the methods can be called in any
 * order.
 */
namespace OfflineCatalogue.DBAccess {
	/// <summary>
	/// Database access for the product hierarchy and product data.
	/// </summary>
	public class ProductDataAccess : DbAccess {
		/// <summary>
		/// UserPropertyID whose Value GetProductLink returns; HierarchyProduct.LoadFromDatabase
		/// reads the same property id 2 into ProductLink.
		/// </summary>
		private int m_DeepLinkId = 2;

		public ProductDataAccess(string mdbFile, string password)
			: base(mdbFile, password) {
		}

		#region Internal methods

		/// <summary>
		/// Returns every hierarchy node on one level, sorted by [Order], or an empty table when no
		/// node has that level. Unlike GetHierarchyChilds, each row also carries PreviousID, which
		/// names its parent node.
		/// </summary>
		public System.Data.DataTable GetHierarchyLevel(int level) {
			string sql = "SELECT HierarchyID, PreviousID, [Text], [Level], [Order], AdditionalInformation, [Description], [FileName] FROM Hierarchy WHERE [Level] = [Level:] ORDER BY [Order]";
			Dial.Data.OleDatabases.OleDatabaseCommandParameter paramLevel = new Dial.Data.OleDatabases.OleDatabaseCommandParameter("Level:", System.Data.OleDb.OleDbType.Integer, level);

			return m_Database.ExecuteQuery(sql, paramLevel);
		}

		/// <summary>
		/// Returns the direct children of one node, sorted by [Order]; a node without children
		/// yields an empty table.
		/// </summary>
		public System.Data.DataTable GetHierarchyChilds(int parentId) {
			// Full. selection because no double access to the table has to be executed
			// the item itself can be created based on the previous level 
			string sql = "SELECT HierarchyID, [Text], [Level], [Order], AdditionalInformation, [Description], [FileName] FROM Hierarchy WHERE PreviousID = [PreviousID:] ORDER BY [Order]";
			Dial.Data.OleDatabases.OleDatabaseCommandParameter paramParentId = new Dial.Data.OleDatabases.OleDatabaseCommandParameter("PreviousID:", System.Data.OleDb.OleDbType.Integer, parentId);

			return m_Database.ExecuteQuery(sql, paramParentId);
		}

		/// <summary>
		/// Looks up a single node by its HierarchyID; an unknown id gives a table with zero rows.
		/// </summary>
		public System.Data.DataTable GetHierarchyItemData(int hierarchyId) {
			string sql = "SELECT HierarchyID, PreviousID, [Text], [Level], [Order], AdditionalInformation, [Description], [FileName] FROM Hierarchy WHERE HierarchyID = [HierarchyID:]";
			Dial.Data.OleDatabases.OleDatabaseCommandParameter paramHierarchyId = new Dial.Data.OleDatabases.OleDatabaseCommandParameter("HierarchyID:", System.Data.OleDb.OleDbType.Integer, hierarchyId);

			return m_Database.ExecuteQuery(sql, paramHierarchyId);
		}

		/// <summary>
		/// Lists the products assigned to one hierarchy node through PossibleHierarchy, sorted by
		/// ArticleNo and then ArticleName. The inner join with ProductText, filtered by language,
		/// drops any product that has no text row in the current language, so such a product does
		/// not appear under the node at all.
		/// </summary>
		public System.Data.DataTable GetHierarchyProducts(int parentId) {
			string sql = "SELECT ProductText.ArticleID, ProductText.ArticleNo, ProductText.ArticleName, ProductText.Description FROM PossibleHierarchy INNER JOIN ProductText ON PossibleHierarchy.ArticleID = ProductText.ArticleID WHERE (((PossibleHierarchy.HierarchyID)=[HierarchyID:]) AND ((ProductText.LangID)=[LangID:])) ORDER BY ArticleNo, ArticleName";

			Dial.Data.OleDatabases.OleDatabaseCommandParameterCollection<Dial.Data.OleDatabases.OleDatabaseCommandParameter> commandParameters = new Dial.Data.OleDatabases.OleDatabaseCommandParameterCollection<Dial.Data.OleDatabases.OleDatabaseCommandParameter>();
			commandParameters.Add(new Dial.Data.OleDatabases.OleDatabaseCommandParameter("HierarchyID:", System.Data.OleDb.OleDbType.Integer, parentId));
			commandParameters.Add(new Dial.Data.OleDatabases.OleDatabaseCommandParameter("LangID:", System.Data.OleDb.OleDbType.Integer, TheCatalogue.DatabaseLanguageId));

			return m_Database.ExecuteQuery(sql, commandParameters, true);
		}

		/// <summary>
		/// Collects the LDC file names of every light-emitting object belonging to any data item of
		/// the article, so one article can give several rows, or none when it has no data item or
		/// no light-emitting object.
		/// </summary>
		public System.Data.DataTable GetProductLdcFile(int articleId) {
			string sql = "SELECT LightEmittingObj.[Filename] AS LdcFileName FROM LightEmittingObj INNER JOIN DataItem ON LightEmittingObj.DataItemID = DataItem.DataItemID WHERE (((DataItem.ArticleID)=[ArticleID:]));";
			Dial.Data.OleDatabases.OleDatabaseCommandParameter paramArticleId = new Dial.Data.OleDatabases.OleDatabaseCommandParameter("ArticleID:", System.Data.OleDb.OleDbType.Integer, articleId);

			return m_Database.ExecuteQuery(sql, paramArticleId);
		}

		/// <summary>
		/// Returns the Value of the deep-link user property for the article in the current
		/// language, taking only the first column of the first row when several rows match.
		/// </summary>
		public string GetProductLink(int articleId) {
			string prodLink = "";
			string sql = "SELECT [Value] FROM PossibleProductUserProperties WHERE ArticleID=[ArticleID:] AND UserPropertyID=[UserPropertyID:]AND LangID=[LangID:]";

			Dial.Data.OleDatabases.OleDatabaseCommandParameterCollection<Dial.Data.OleDatabases.OleDatabaseCommandParameter> commandParameters = new Dial.Data.OleDatabases.OleDatabaseCommandParameterCollection<Dial.Data.OleDatabases.OleDatabaseCommandParameter>();
			commandParameters.Add(new Dial.Data.OleDatabases.OleDatabaseCommandParameter("ArticleID:", System.Data.OleDb.OleDbType.Integer, articleId));
			commandParameters.Add(new Dial.Data.OleDatabases.OleDatabaseCommandParameter("UserPropertyID:", System.Data.OleDb.OleDbType.Integer, m_DeepLinkId));
			commandParameters.Add(new Dial.Data.OleDatabases.OleDatabaseCommandParameter("LangID:", System.Data.OleDb.OleDbType.Integer, TheCatalogue.DatabaseLanguageId));

			System.Data.DataTable dt = m_Database.ExecuteQuery(sql, commandParameters);
			// With no matching row the method returns the empty string set above rather than null,
			// so callers get a usable string either way.
			if (dt.Rows.Count > 0) {
				prodLink = dt.Rows[0][0].ToString();
			}

			return prodLink;
		}

		/// <summary>
		/// SELECT Picture.[Filename] AS PictureFileName, LightEmittingObj.[Filename] AS LdcFileName, PossibleProductUserProperties.UserPropertyID, 
		/// PossibleProductUserProperties.[Value] AS UserProperty 
		/// FROM (((Product 
		/// LEFT JOIN Picture ON Product.ArticleID = Picture.ArticleID) 
		/// LEFT JOIN PossibleProductUserProperties ON Product.ArticleID = PossibleProductUserProperties.ArticleID) 
		/// INNER JOIN DataItem ON Product.ArticleID = DataItem.ArticleID) INNER JOIN LightEmittingObj ON DataItem.DataItemID = LightEmittingObj.DataItemID 
		/// WHERE (((Product.ArticleID)=[ArticleID:]) AND (((PossibleProductUserProperties.LangID)=[LangID:]) OR (LangID IS NULL)));
		/// </summary>
		public System.Data.DataTable GetAdditionalProductInfos(int articleId) {
			// The two LEFT JOINs keep the product even without a picture or user property, while
			// the INNER JOINs to DataItem and LightEmittingObj drop it when it has no
			// light-emitting object. The OR LangID IS NULL branch keeps rows whose property side
			// came back empty from the LEFT JOIN, which a plain language filter would remove. Each
			// combination of picture, property and light-emitting object yields its own row; for
			// example one light-emitting object, two pictures and three properties give six rows.
			string sql = "SELECT Picture.[Filename] AS PictureFileName, LightEmittingObj.[Filename] AS LdcFileName, PossibleProductUserProperties.UserPropertyID, PossibleProductUserProperties.[Value] AS UserProperty FROM (((Product LEFT JOIN Picture ON Product.ArticleID = Picture.ArticleID) LEFT JOIN PossibleProductUserProperties ON Product.ArticleID = PossibleProductUserProperties.ArticleID) INNER JOIN DataItem ON Product.ArticleID = DataItem.ArticleID) INNER JOIN LightEmittingObj ON DataItem.DataItemID = LightEmittingObj.DataItemID WHERE (((Product.ArticleID)=[ArticleID:]) AND (((PossibleProductUserProperties.LangID)=[LangID:]) OR (LangID IS NULL)))";

			Dial.Data.OleDatabases.OleDatabaseCommandParameterCollection<Dial.Data.OleDatabases.OleDatabaseCommandParameter> commandParameters = new Dial.Data.OleDatabases.OleDatabaseCommandParameterCollection<Dial.Data.OleDatabases.OleDatabaseCommandParameter>();
			commandParameters.Add(new Dial.Data.OleDatabases.OleDatabaseCommandParameter("ArticleID:", System.Data.OleDb.OleDbType.Integer, articleId));
			commandParameters.Add(new Dial.Data.OleDatabases.OleDatabaseCommandParameter("LangID:", System.Data.OleDb.OleDbType.Integer, TheCatalogue.DatabaseLanguageId));

			return m_Database.ExecuteQuery(sql, commandParameters);
		}

		internal System.Data.DataTable GetQuickSearchTable() {
			// Returns the texts of every product in the current language, in no specified order
			// because the query has no ORDER BY.
			string sql = @"SELECT ArticleID, ArticleNo, ArticleName, Description FROM ProductText WHERE LangID = [LangID:]";
			Dial.Data.OleDatabases.OleDatabaseCommandParameter paramLangId = new Dial.Data.OleDatabases.OleDatabaseCommandParameter("LangID:", System.Data.OleDb.OleDbType.Integer, TheCatalogue.DatabaseLanguageId);

			return m_Database.ExecuteQuery(sql, paramLangId);
		}

		#region GetExtendedSearchTable()
		internal System.Data.DataTable GetExtendedSearchTable() {
			// Joins every product to its texts, family, assortment, mounting types, lamp equipment
			// and lamp names, all with INNER JOINs. A product that lacks any of these, or lacks a
			// row in the current language for any of the five language-dependent tables, is left
			// out. A product with two mounting types and three equipment entries appears six
			// times.
			string sql = "SELECT Product.ArticleID, ProductText.ArticleNo, ProductText.ArticleName, LampName.Text AS LampName, Assortment.Text AS Assortment, MountingType.Text AS MountingType, StdEquipment.NrLamps, Family.Text AS Family FROM (LampData INNER JOIN (StdEquipment INNER JOIN (MountingType INNER JOIN (((((((Product INNER JOIN ProductText ON Product.ArticleID = ProductText.ArticleID) INNER JOIN Family ON Product.FamilyID = Family.FamilyID) INNER JOIN DataItem ON Product.ArticleID = DataItem.ArticleID) INNER JOIN LightEmittingObj ON DataItem.DataItemID = LightEmittingObj.DataItemID) INNER JOIN PossibleEquipment ON LightEmittingObj.LightEmittingObjID = PossibleEquipment.LightEmittingObjID) INNER JOIN PossibleMountingTypes ON Product.ArticleID = PossibleMountingTypes.ArticleID) INNER JOIN Assortment ON Product.AssortmentID = Assortment.AssortmentID) ON MountingType.MountingTypeID = PossibleMountingTypes.MountingTypeID) ON StdEquipment.StdEquipmentID = PossibleEquipment.StdEquipmentID) ON LampData.LampDataID = StdEquipment.LampDataID) INNER JOIN LampName ON LampData.LampNameID = LampName.LampNameID WHERE (((ProductText.LangID)=[ProductTextLangID:]) AND ((Family.LangID)=[FamilyLangID:]) AND ((Assortment.LangID)=[AssortmentLangID:]) AND ((MountingType.LangID)=[MountingTypeLangID:]) AND ((LampName.LangID)=[LampNameLangID:]))";

			Dial.Data.OleDatabases.OleDatabaseCommandParameterCollection<Dial.Data.OleDatabases.OleDatabaseCommandParameter> commandParameters = new Dial.Data.OleDatabases.OleDatabaseCommandParameterCollection<Dial.Data.OleDatabases.OleDatabaseCommandParameter>();
			// All five placeholders receive the same language id, so every joined text table is
			// read in one language.
			commandParameters.Add(new Dial.Data.OleDatabases.OleDatabaseCommandParameter("ProductTextLangID:", System.Data.OleDb.OleDbType.Integer, TheCatalogue.DatabaseLanguageId));
			commandParameters.Add(new Dial.Data.OleDatabases.OleDatabaseCommandParameter("FamilyLangID:", System.Data.OleDb.OleDbType.Integer, TheCatalogue.DatabaseLanguageId));
			commandParameters.Add(new Dial.Data.OleDatabases.OleDatabaseCommandParameter("AssortmentLangID:", System.Data.OleDb.OleDbType.Integer, TheCatalogue.DatabaseLanguageId));
			commandParameters.Add(new Dial.Data.OleDatabases.OleDatabaseCommandParameter("MountingTypeLangID:", System.Data.OleDb.OleDbType.Integer, TheCatalogue.DatabaseLanguageId));
			commandParameters.Add(new Dial.Data.OleDatabases.OleDatabaseCommandParameter("LampNameLangID:", System.Data.OleDb.OleDbType.Integer, TheCatalogue.DatabaseLanguageId));

			return m_Database.ExecuteQuery(sql, commandParameters);
		}
		#endregion

		#region GetProductTexts()
		internal System.Data.DataTable GetProductTexts(int articleId) {
			// Reads the display texts, order number and advertisement text of one article in the
			// current language; HierarchyProduct.LoadFromDatabase uses only the first row.
			string sql = "SELECT ProductText.ArticleNo, ProductText.ArticleName, ProductText.OrderNo, ProductText.Description, ProductText.AdvertisementText FROM ProductText WHERE (((ProductText.ArticleID)=[ArticleID:]) AND ((ProductText.LangID)=[LangID:]))";
			Dial.Data.OleDatabases.OleDatabaseCommandParameterCollection<Dial.Data.OleDatabases.OleDatabaseCommandParameter> commandParameters = new Dial.Data.OleDatabases.OleDatabaseCommandParameterCollection<Dial.Data.OleDatabases.OleDatabaseCommandParameter>();
			commandParameters.Add(new Dial.Data.OleDatabases.OleDatabaseCommandParameter("ArticleID:", System.Data.OleDb.OleDbType.Integer, articleId));
			commandParameters.Add(new Dial.Data.OleDatabases.OleDatabaseCommandParameter("LangID:", System.Data.OleDb.OleDbType.Integer, TheCatalogue.DatabaseLanguageId));
			return m_Database.ExecuteQuery(sql, commandParameters);
		}
		#endregion

		internal System.Data.DataTable GetIncludingHierarchyParent(int articleId) {
			// Returns every hierarchy node the article is assigned to; an article listed under
			// several nodes yields several rows, and an unassigned article yields none.
			string sql = "SELECT HierarchyID FROM PossibleHierarchy WHERE ArticleID=[ArticleID:]";

			Dial.Data.OleDatabases.OleDatabaseCommandParameter paramArticleId = new Dial.Data.OleDatabases.OleDatabaseCommandParameter("ArticleID:", System.Data.OleDb.OleDbType.Integer, articleId);
			return m_Database.ExecuteQuery(sql, paramArticleId);
		}

		#endregion
	}
}
