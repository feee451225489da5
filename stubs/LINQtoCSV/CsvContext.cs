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
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class CsvColumnAttribute : Attribute
    {
        public int FieldIndex { get; set; } = int.MaxValue;
        public string Name { get; set; }
        public bool CanBeNull { get; set; } = true;
        public string OutputFormat { get; set; } = "G";
        public NumberStyles NumberStyle { get; set; } = NumberStyles.Any;
    }

    public class CsvFileDescription
    {
        public char SeparatorChar { get; set; } = ',';
        public bool FirstLineHasColumnNames { get; set; } = true;
        public bool EnforceCsvColumnAttribute { get; set; }
        public CultureInfo FileCultureInfo { get; set; } = CultureInfo.CurrentCulture;
        public bool IgnoreUnknownColumns { get; set; }
        public Encoding TextEncoding { get; set; } = Encoding.UTF8;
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
            using (StreamReader sr = new StreamReader(fileName, fd.TextEncoding, true))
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
                        if (c == null) continue;
                        string value = fields[i];
                        if (value == null)
                        {
                            if (!c.Attr.CanBeNull)
                                throw new FormatException(string.Format("Line {0} in {1}: required field {2} is empty.", lineNbr, fileName, c.Name));
                            continue;
                        }
                        c.Set(obj, Parse(value, c, fd, lineNbr, fileName));
                    }
                    for (int i = fields.Count; i < columns.Count; i++)
                        if (columns[i] != null && !columns[i].Attr.CanBeNull)
                            throw new FormatException(string.Format("Line {0} in {1}: required field {2} is missing.", lineNbr, fileName, columns[i].Name));
                    yield return obj;
                }
            }
        }

        public void Write<T>(IEnumerable<T> values, string fileName, CsvFileDescription fileDescription)
        {
            using (StreamWriter sw = new StreamWriter(fileName, false, fileDescription.TextEncoding))
                Write(values, sw, fileDescription);
        }

        public void Write<T>(IEnumerable<T> values, TextWriter stream, CsvFileDescription fileDescription)
        {
            List<Column> columns = Columns(typeof(T), fileDescription);
            char sep = fileDescription.SeparatorChar;
            if (fileDescription.FirstLineHasColumnNames)
                stream.WriteLine(string.Join(sep.ToString(), columns.Select(c => Quote(c.Name, sep))));
            foreach (T item in values)
            {
                IEnumerable<string> cells = columns.Select(c =>
                {
                    object v = c.Get(item);
                    string s;
                    if (v == null) s = string.Empty;
                    else if (v is IFormattable f) s = f.ToString(c.Attr.OutputFormat, fileDescription.FileCultureInfo);
                    else s = v.ToString();
                    return Quote(s, sep);
                });
                stream.WriteLine(string.Join(sep.ToString(), cells));
            }
        }

        // ---------------------------------------------------------------------------------------------
        private class Column
        {
            public string Name;
            public CsvColumnAttribute Attr;
            public Type Type;
            public PropertyInfo Prop;
            public FieldInfo Field;
            public object Get(object o) { return Prop != null ? Prop.GetValue(o, null) : Field.GetValue(o); }
            public void Set(object o, object v) { if (Prop != null) Prop.SetValue(o, v, null); else Field.SetValue(o, v); }
        }

        private static List<Column> Columns(Type t, CsvFileDescription fd)
        {
            List<Column> list = new List<Column>();
            int order = 0;
            foreach (MemberInfo m in t.GetMembers(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            {
                PropertyInfo p = m as PropertyInfo;
                FieldInfo f = m as FieldInfo;
                if (p == null && f == null) continue;
                if (f != null && f.IsDefined(typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute), false)) continue;
                CsvColumnAttribute a = (CsvColumnAttribute)m.GetCustomAttributes(typeof(CsvColumnAttribute), true).FirstOrDefault();
                if (a == null)
                {
                    bool isPublic = p != null ? (p.GetGetMethod() != null && p.GetSetMethod() != null) : f.IsPublic;
                    if (fd.EnforceCsvColumnAttribute || !isPublic) continue;
                    a = new CsvColumnAttribute { FieldIndex = int.MaxValue - 1000 + order++ };
                }
                list.Add(new Column { Name = a.Name ?? m.Name, Attr = a, Type = p != null ? p.PropertyType : f.FieldType, Prop = p, Field = f });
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
            Type t = Nullable.GetUnderlyingType(c.Type) ?? c.Type;
            if (t == typeof(string)) return value;
            try
            {
                string v = value.Trim();
                if (t == typeof(double)) return double.Parse(v, c.Attr.NumberStyle & ~NumberStyles.AllowHexSpecifier, fd.FileCultureInfo);
                if (t == typeof(float)) return float.Parse(v, c.Attr.NumberStyle & ~NumberStyles.AllowHexSpecifier, fd.FileCultureInfo);
                if (t == typeof(decimal)) return decimal.Parse(v, c.Attr.NumberStyle & ~NumberStyles.AllowHexSpecifier, fd.FileCultureInfo);
                if (t == typeof(int)) return int.Parse(v, NumberStyles.Integer | NumberStyles.AllowThousands, fd.FileCultureInfo);
                if (t == typeof(long)) return long.Parse(v, NumberStyles.Integer | NumberStyles.AllowThousands, fd.FileCultureInfo);
                if (t == typeof(bool)) return bool.Parse(v);
                if (t == typeof(DateTime)) return DateTime.Parse(v, fd.FileCultureInfo);
                if (t.IsEnum) return Enum.Parse(t, v);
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
