using System.Data;
using System.Data.OleDb;
using Dial.Data.OleDatabases;

namespace OfflineCatalogue.DBAccess
{
    /// <summary>
    /// database access class, returning resource-related data
    /// </summary>
    public class ResourceDataAccess : DbAccess
    {
        /// <summary>
        /// class constructor
        /// </summary>
        /// <param name="mdbFile">full path to the database</param>
        /// <param name="password">database password</param>
        public ResourceDataAccess(string mdbFile, string password)
            : base(mdbFile, password)
        {
        }

        /// <summary>
        /// gets the texts for the current GUI language
        /// </summary>
        /// <param name="languageId">current GUI language id</param>
        /// <returns>a data table containing text identifiers (first column) and respective texts (in the current UI language, second column)</returns>
        public DataTable GetGuiTranslations(int languageId)
        {
            // The bracketed placeholder [LangID:] has the same name as the parameter created
            // below, so keep both names identical when editing either.
            string query = @"SELECT [Identifier], [Text] FROM [Texts] WHERE LangID=[LangID:]";
            OleDatabaseCommandParameter languageParam = new OleDatabaseCommandParameter("LangID:", OleDbType.Integer, languageId);
            return this.m_Database.ExecuteQuery(query, languageParam);
        }

        /// <summary>
        /// Returns every named colour as two columns, name then value, with no filter by language.
        /// </summary>
        public DataTable GetColors()
        {
            string query = @"SELECT ColorName, ColorVal FROM [Colors]";
            return this.m_Database.ExecuteQuery(query);
        }

    }
}
