/*
 * Builds empty DataTables that describe users, their finger templates and the attendance log. Each
 * call returns a new table with columns and no rows. The column names are the string keys that
 * readers index by, e.g. user["fingers"] and record["dwInOutMode"] in the example, so renaming one
 * breaks those readers silently at run time.
 */
using System;
using System.Data;

namespace AccessUtils
{
    public static class AccessUtils
    {
        public static DataTable GenerateFingerTable()
        {
            DataTable table = new DataTable("fingers");
            table.Columns.Add("fingerIndex", typeof(int));
            table.Columns.Add("fingerData", typeof(string));
            table.Columns.Add("fingerVersion", typeof(int));
            table.Columns.Add("template", typeof(byte[]));
            return table;
        }

        public static DataTable GenerateUserInformationTable()
        {
            DataTable table = new DataTable("users");
            table.Columns.Add("dwEnrollNumber", typeof(int));
            table.Columns.Add("name", typeof(string));
            table.Columns.Add("password", typeof(string));
            table.Columns.Add("privilege", typeof(int));
            table.Columns.Add("enabled", typeof(bool));
            table.Columns.Add("RFIDCardnumber", typeof(string));
            // The column type is plain DataTable, so nothing enforces the GenerateFingerTable
            // columns on a stored table; the example still expects a "template" column and at
            // least one row.
            table.Columns.Add("fingers", typeof(DataTable));
            table.Columns.Add("hasAccess", typeof(bool));
            table.Columns.Add("group", typeof(int));
            table.Columns.Add("faces", typeof(DataTable));
            table.Columns.Add("palms", typeof(DataTable));
            return table;
        }

        public static DataTable GenerateGeneralLogTable()
        {
            DataTable table = new DataTable("generalLog");
            table.Columns.Add("dwEnrollNumber", typeof(int));
            table.Columns.Add("dwVerifyMode", typeof(int));
            table.Columns.Add("dwInOutMode", typeof(int));
            table.Columns.Add("date", typeof(DateTime));
            return table;
        }
    }
}
