// Stand-in for the contact-centre server's database: reads the small seed file (seed.txt) into
// the in-memory DataSet that the stand-in server works on.
using System;
using System.Data;
using System.Globalization;
using System.IO;

namespace Elsavel.Stubs.VccServer
{
    /// <summary>
    /// Seed format: "[Table]" starts a table, its next line names the columns ("Name:type", type one
    /// of string, int, byte, bool, guid, date; string when left out), every further line is a row.
    /// Values are split on '|'; "\n" in a value is a line break; dates are ISO or "now", "now-3d",
    /// "now+2h". Lines starting with '#' are comments.
    /// </summary>
    public static class Seed
    {
        public static DataSet Load(string path)
        {
            var ds = new DataSet("VccServer");
            DataTable table = null;
            foreach (var raw in File.ReadAllLines(path))
            {
                var line = raw.TrimEnd();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                if (line.StartsWith("["))
                {
                    table = ds.Tables.Add(line.Trim('[', ']'));
                    continue;
                }
                var cells = line.Split('|');
                if (table.Columns.Count == 0)
                {
                    AddColumns(table, line);
                    continue;
                }
                var row = table.NewRow();
                for (int i = 0; i < cells.Length && i < table.Columns.Count; i++)
                    row[i] = Parse(cells[i].Replace("\\n", "\r\n"), table.Columns[i].DataType);
                table.Rows.Add(row);
            }
            return ds;
        }

        /// <summary>A table with columns given as in the seed, e.g. "Id:int|Name".</summary>
        public static DataTable Table(string name, string columns) => AddColumns(new DataTable(name), columns);

        static DataTable AddColumns(DataTable table, string columns)
        {
            foreach (var c in columns.Split('|'))
            {
                var nt = c.Split(':');
                table.Columns.Add(nt[0], TypeOf(nt.Length > 1 ? nt[1] : "string"));
            }
            return table;
        }

        static Type TypeOf(string name)
        {
            switch (name)
            {
                case "int": return typeof(int);
                case "byte": return typeof(byte);
                case "bool": return typeof(bool);
                case "guid": return typeof(Guid);
                case "date": return typeof(DateTime);
                default: return typeof(string);
            }
        }

        static object Parse(string value, Type type)
        {
            if (type == typeof(string)) return value;
            if (value.Length == 0) return DBNull.Value;
            if (type == typeof(Guid)) return new Guid(value);
            if (type == typeof(DateTime)) return ParseDate(value);
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        static DateTime ParseDate(string value)
        {
            if (!value.StartsWith("now"))
                return DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
            var result = DateTime.UtcNow;
            if (value.Length > 3)
            {
                var amount = double.Parse(value.Substring(3, value.Length - 4), CultureInfo.InvariantCulture);
                switch (value[value.Length - 1])
                {
                    case 'd': result = result.AddDays(amount); break;
                    case 'h': result = result.AddHours(amount); break;
                    default: result = result.AddMinutes(amount); break;
                }
            }
            return result;
        }
    }
}
