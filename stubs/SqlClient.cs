// Stand-in for SQL Server: a database is a folder in stubs/, a table its file <table>.xml, a row a root child.
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Xml.XPath;

namespace System.Data.SqlClient
{
    public class SqlConnection : Component
    {
        internal string folder;

        public SqlConnection(string connectionString)
        {
            folder = "stubs/" + Regex.Match(connectionString, @"database=(\w+)").Groups[1] + "/";
        }

        /// <summary>
        /// Does nothing here, unlike SqlClient, which connects to the server.
        /// </summary>
        public void Open()
        {
        }
    }

    public class SqlCommand : Component
    {
        Match query;
        SqlConnection connection;

        public SqlCommand(string commandText, SqlConnection connection)
        {
            query = Regex.Match(commandText, @"from (\w+) where \w+\.exist\('(.*)'\) = 1");
            this.connection = connection;
        }

        public SqlDataReader ExecuteReader()
        {
            string path = query.Groups[2].Value.Replace("''", "'");
            IEnumerable<XElement> rows = XDocument.Load(connection.folder + query.Groups[1] + ".xml").Root.Elements();
            return new SqlDataReader { rows = rows.Where(row => new XDocument(row).XPathSelectElement(path) != null).GetEnumerator() };
        }
    }

    public class SqlDataReader
    {
        internal IEnumerator<XElement> rows;

        public bool Read()
        {
            return rows.MoveNext();
        }

        /// <summary>
        /// Ignores the column index and returns the whole row, unlike SqlClient, which returns
        /// column i.
        /// </summary>
        public SqlXml GetSqlXml(int i)
        {
            return new SqlXml(rows.Current.CreateReader());
        }

        public void Close()
        {
        }
    }
}
