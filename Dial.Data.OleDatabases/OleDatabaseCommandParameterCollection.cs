/*
 * Keeps an ordered list of OleDatabaseCommandParameter objects with unique names, enumerated in
 * insertion order by OleDatabaseCommand, which copies them onto its OleDbCommand. Names are
 * compared with ordinal, case-sensitive string equality.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Dial.Data.OleDatabases
{
    public class OleDatabaseCommandParameterCollection<CommandParameter> : IEnumerable
    {
        public IEnumerator GetEnumerator()
        {
            return m_ParameterCollection.GetEnumerator();
        }

        public OleDatabaseCommandParameter this[int i]
        {
            // An index outside 0..Count()-1 makes the underlying List throw
            // ArgumentOutOfRangeException.
            get
            {
                return m_ParameterCollection[i];
            }
            set
            {
                m_ParameterCollection[i] = value;
            }
        }

        public OleDatabaseCommandParameter this[string parameterName]
        {
            get
            {
                // Linear search that returns the first entry whose name matches exactly.
                for (int i = 0; i < m_ParameterCollection.Count; i++)
                {
                    if (m_ParameterCollection[i].Name == parameterName)
                    {
                        return m_ParameterCollection[i];
                    }
                }

                throw new ArgumentException("Unknown collection property name.");
            }

            // Replaces every entry with this name; when none matches, nothing happens and no
            // exception is thrown. The new item's own name is not checked, so it can differ from
            // parameterName.
            set
            {
                for (int i = 0; i < m_ParameterCollection.Count; i++)
                {
                    if (m_ParameterCollection[i].Name == parameterName)
                    {
                        m_ParameterCollection[i] = value;
                    }
                }
            }
        }

        public void Clear()
        {
            m_ParameterCollection.Clear();
        }

        public int Count()
        {
            return m_ParameterCollection.Count;
        }

        public void Add(OleDatabaseCommandParameter commandParameterItem)
        {
            if (commandParameterItem == null)
            {
                return;
            }

            foreach (OleDatabaseCommandParameter commandParameter in m_ParameterCollection)
            {
                if (commandParameter.Name == commandParameterItem.Name)
                {
                    return;
                }
            }

            m_ParameterCollection.Add(commandParameterItem);
        }

        public void Delete(string commandParameterName)
        {
            if (string.IsNullOrEmpty(commandParameterName))
            {
                return;
            }

            foreach (OleDatabaseCommandParameter commandParameter in m_ParameterCollection)
            {
                if (commandParameter.Name == commandParameterName)
                {
                    this.Delete(commandParameter);
                    // Stops right after the removal, because continuing a foreach over a List that
                    // has just changed would throw InvalidOperationException.
                    break;
                }
            }

        }

        public void Delete(OleDatabaseCommandParameter commandParameterItem)
        {
            if (commandParameterItem == null)
            {
                return;
            }

            // Removal is by reference, since the parameter class defines no equality of its own,
            // so a separate instance with the same name and value is not removed.
            m_ParameterCollection.Remove(commandParameterItem);
        }

        private List<OleDatabaseCommandParameter> m_ParameterCollection = new List<OleDatabaseCommandParameter>();
    }
}
