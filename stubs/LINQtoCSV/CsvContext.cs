// Small working replacement for the LINQtoCSV library (CsvContext, CsvFileDescription, CsvColumnAttribute),
// which 044_obmenoPaL uses to read and write its point, line, symbol and code tables. The library is not
// served here. This file holds only the members 044 calls; it really reads and writes CSV: columns are
// the [CsvColumn] properties in FieldIndex order, fields are split at the separator (double quotes group
// a field), empty fields read as null (default for numbers), numbers use FileCultureInfo.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace LINQtoCSV
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class CsvColumnAttribute : Attribute
    {
        public int FieldIndex { get; set; } = int.MaxValue;
    }

    public class CsvFileDescription
    {
        public char SeparatorChar { get; set; } = ',';
        public bool FirstLineHasColumnNames { get; set; } = true;
        public bool EnforceCsvColumnAttribute { get; set; }
        public CultureInfo FileCultureInfo { get; set; } = CultureInfo.CurrentCulture;
        public bool IgnoreUnknownColumns { get; set; }
    }

    public class CsvContext
    {
        /// <summary> Reads the file lazily, one object per non-empty line (as the library does). </summary>
        public IEnumerable<T> Read<T>(string fileName, CsvFileDescription fileDescription) where T : class, new()
        {
            if (!File.Exists(fileName))
                throw new FileNotFoundException("CSV file not found", fileName);
            return ReadData<T>(fileName, fileDescription);
        }

        private static IEnumerable<T> ReadData<T>(string fileName, CsvFileDescription fd) where T : class, new()
        {
            List<Column> columns = Columns(typeof(T), fd);
            using (StreamReader sr = new StreamReader(fileName, Encoding.UTF8, true))
            {
                string line;
                int lineNbr = 0;
                bool first = true;
                while ((line = sr.ReadLine()) != null)
                {
                    lineNbr++;
                    if (line.Trim().Length == 0)
                        continue;
                    List<string> fields = Split(line, fd.SeparatorChar);
                    if (first && fd.FirstLineHasColumnNames)
                    {
                        first = false;
                        columns = ByHeader(columns, fields, fd);
                        continue;
                    }
                    first = false;
                    if (fields.Count > columns.Count && !fd.IgnoreUnknownColumns)
                        throw new FormatException(string.Format("Line {0} in {1} has {2} fields, more than the {3} columns of {4}.",
                            lineNbr, fileName, fields.Count, columns.Count, typeof(T).Name));
                    T obj = new T();
                    for (int i = 0; i < fields.Count && i < columns.Count; i++)
                    {
                        Column c = columns[i];
                        if (c != null && fields[i] != null)
                            c.Prop.SetValue(obj, Parse(fields[i], c, fd, lineNbr, fileName), null);
                    }
                    yield return obj;
                }
            }
        }

        public void Write<T>(IEnumerable<T> values, string fileName, CsvFileDescription fileDescription)
        {
            List<Column> columns = Columns(typeof(T), fileDescription);
            char sep = fileDescription.SeparatorChar;
            using (StreamWriter stream = new StreamWriter(fileName, false, Encoding.UTF8))
            {
                if (fileDescription.FirstLineHasColumnNames)
                    stream.WriteLine(string.Join(sep.ToString(), columns.Select(c => Quote(c.Name, sep))));
                foreach (T item in values)
                {
                    IEnumerable<string> cells = columns.Select(c =>
                    {
                        object v = c.Prop.GetValue(item, null);
                        string s;
                        if (v == null) s = string.Empty;
                        else if (v is IFormattable f) s = f.ToString("G", fileDescription.FileCultureInfo);
                        else s = v.ToString();
                        return Quote(s, sep);
                    });
                    stream.WriteLine(string.Join(sep.ToString(), cells));
                }
            }
        }

        // ---------------------------------------------------------------------------------------------
        private class Column
        {
            public string Name;
            public CsvColumnAttribute Attr;
            public PropertyInfo Prop;
        }

        private static List<Column> Columns(Type t, CsvFileDescription fd)
        {
            List<Column> list = new List<Column>();
            int order = 0;
            foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            {
                CsvColumnAttribute a = (CsvColumnAttribute)p.GetCustomAttributes(typeof(CsvColumnAttribute), true).FirstOrDefault();
                if (a == null)
                {
                    if (fd.EnforceCsvColumnAttribute || p.GetGetMethod() == null || p.GetSetMethod() == null) continue;
                    a = new CsvColumnAttribute { FieldIndex = int.MaxValue - 1000 + order++ };
                }
                list.Add(new Column { Name = p.Name, Attr = a, Prop = p });
            }
            return list.OrderBy(c => c.Attr.FieldIndex).ToList();
        }

        private static List<Column> ByHeader(List<Column> columns, List<string> header, CsvFileDescription fd)
        {
            List<Column> result = new List<Column>();
            foreach (string h in header)
            {
                Column c = columns.FirstOrDefault(x => string.Equals(x.Name, (h ?? string.Empty).Trim(), StringComparison.Ordinal));
                if (c == null && !fd.IgnoreUnknownColumns)
                    throw new FormatException("Unknown column in header: " + h);
                result.Add(c);
            }
            return result;
        }

        private static object Parse(string value, Column c, CsvFileDescription fd, int lineNbr, string fileName)
        {
            Type t = Nullable.GetUnderlyingType(c.Prop.PropertyType) ?? c.Prop.PropertyType;
            if (t == typeof(string)) return value;
            try
            {
                string v = value.Trim();
                if (t == typeof(double)) return double.Parse(v, NumberStyles.Any, fd.FileCultureInfo);
                return Convert.ChangeType(v, t, fd.FileCultureInfo);
            }
            catch (Exception ex)
            {
                throw new FormatException(string.Format("Line {0} in {1}: value \"{2}\" of field {3} cannot be read as {4}.",
                    lineNbr, fileName, value, c.Name, t.Name), ex);
            }
        }

        /// <summary> Splits one line; a field in double quotes may hold the separator ("" is a quote). An empty unquoted field is null. </summary>
        private static List<string> Split(string line, char sep)
        {
            List<string> fields = new List<string>();
            StringBuilder sb = new StringBuilder();
            bool quoted = false, wasQuoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char ch = line[i];
                if (quoted)
                {
                    if (ch == '"')
                    {
                        if (i + 1 < line.Length && line[i + 1] == '"') { sb.Append('"'); i++; }
                        else quoted = false;
                    }
                    else sb.Append(ch);
                }
                else if (ch == '"' && sb.ToString().Trim().Length == 0) { sb.Clear(); quoted = true; wasQuoted = true; }
                else if (ch == sep)
                {
                    fields.Add(Field(sb, wasQuoted));
                    sb.Clear();
                    wasQuoted = false;
                }
                else sb.Append(ch);
            }
            fields.Add(Field(sb, wasQuoted));
            return fields;
        }

        private static string Field(StringBuilder sb, bool wasQuoted)
        {
            if (wasQuoted) return sb.ToString();
            string s = sb.ToString();
            return s.Length == 0 ? null : s;
        }

        private static string Quote(string s, char sep)
        {
            if (s.IndexOf(sep) >= 0 || s.IndexOf('"') >= 0 || s.IndexOf('\n') >= 0 || s.IndexOf('\r') >= 0)
                return "\"" + s.Replace("\"", "\"\"") + "\"";
            return s;
        }
    }
}
