/*
 * Holds one named, typed value that OleDatabaseCommand adds to its OleDbCommand before running,
 * using Name and Type to create the parameter and then assigning Value.
 */
using System;
using System.Data.OleDb;

namespace Dial.Data.OleDatabases
{
    public class OleDatabaseCommandParameter
    {
        private string m_Name;
        private OleDbType m_Type;
        private object m_Value;

        /// <summary>
        /// Defaults give an empty name, OleDbType.Empty and a null value; since a parameter
        /// collection ignores a second parameter with the same name, one unnamed parameter blocks
        /// any later unnamed one.
        /// </summary>
        public OleDatabaseCommandParameter()
        {
            m_Name = "";
            m_Type = OleDbType.Empty;
            m_Value = null;
        }

        public OleDatabaseCommandParameter(string parameterName, OleDbType parameterType, object parameterValue)
        {
            m_Name = parameterName;
            m_Type = parameterType;
            m_Value = parameterValue;
        }

        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        /// <summary>
        /// Type represents database value type i.e. need to be of OleDbType.
        /// </summary>
        public OleDbType Type
        {
            get
            {
                return m_Type;
            }
            set
            {
                m_Type = value;
            }
        }

        public object Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
            }
        }
    }
}
