/*
 * Selects rows of xmltab whose xmlorder XML contains a LineItem described as Cola, then prints the
 * first column of each row as XML text.
 */
using System;
using System.Xml;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace XmlClient
{
    class Program
    {
        static void Main(string[] args)
        {

            SqlConnection c = new SqlConnection(
                "server=.;integrated security=sspi;" +
                "database=pubs");
        
            // Doubled single quotes embed the XQuery string literal in the T-SQL string, and exist
            // returns 1 when the path matches.
            SqlCommand cmd = new SqlCommand(
                @"select * from xmltab where " +
                @"xmlorder.exist(" +
                @"'/Order/LineItems/LineItem[Description=''Cola'']') = 1",c);

            c.Open();
        
            SqlDataReader r = cmd.ExecuteReader();

            while (r.Read())
            {           
                SqlXml x = r.GetSqlXml(0);
                XmlReader rx = x.CreateReader();

                // Read moves onto the first node, so ReadOuterXml writes that node with its
                // children.
                rx.Read();
                Console.WriteLine(rx.ReadOuterXml());
                rx.Close();
            }
            r.Close();
            
            cmd.Dispose();
            c.Dispose();
        }
    }
}
