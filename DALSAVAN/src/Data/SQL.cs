using System;
using System.Data;
using System.Data.OleDb;

namespace DALSAVAN.Data
{
    public class SQL
    {
        /// <summary>
        /// Get the tables of the current database
        /// </summary>
        /// <param name="con">OleDbConnection</param>
        /// <returns>string[]</returns>
        public string[] ReadTableNames(OleDbConnection con)
        {
            // Returns null when the connection is not open; the connection is never opened here.
            if (con.State == ConnectionState.Open)
            {
                // The return string[]
                string[] tableNames;
                DataTable tblSchema;

                // Retrieve the schema for all table 
                tblSchema = con.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,
                  new object[] { null, null, null, "TABLE" });

                // copy the table data to 
                tableNames = new string[tblSchema.Rows.Count];
                for (int i = 0; i < tblSchema.Rows.Count; i++)
                {
                    DataRow row = tblSchema.Rows[i];
                    tableNames[i] = (string)row["TABLE_NAME"];
                }

                return tableNames;
            }
            else
                return null;
        }

        /// <summary>
        /// Creates a table with the given fields
        /// </summary>
        /// <param name="TableName">name of the table</param>
        /// <param name="fields">field definitions</param>
        /// <param name="con">OleDbConnection</param>
        /// <returns>success</returns>
        public bool CreateTable(string TableName, Fields fields, OleDbConnection con)
        {
            bool success = true;

            try
            {
                if (con.State != ConnectionState.Open) con.Open();
                // The statement is built by string concatenation, so table and field names are
                // used exactly as given.
                string sql = "CREATE TABLE " + TableName + " (";

                // Fieldsdefinion
                for (int index = 0; index < fields.Count; index++)
                {
                    sql += this.FieldDefinion(fields.GetField(index));
                    if (index < fields.Count - 1)
                        sql += ", ";
                    else
                        sql += ")";
                }

                OleDbCommand com = new OleDbCommand(sql, con);
                com.ExecuteNonQuery();
            }
            catch (Exception)
            {
                // Any failure, including a table that already exists, is only reported as false.
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Definiert die Felder
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        private string FieldDefinion(Field field)
        {
            string definion = string.Empty;
            definion += field.Name + " ";
            // The enum name is written as the SQL type, so enmTyp member names must be valid Jet
            // type names.
            definion += field.Typ.ToString() + " ";

            // Only Integer and String receive a size, e.g. "Name String (50) ".
            if (field.Typ == enmTyp.Integer || field.Typ == enmTyp.String)
            {
                definion += "(" + field.Size.ToString() + ") ";
            }
            if (field.IsPrimaryKey)
                definion += " PRIMARY KEY " ;

            return definion;
        }
    }
}
