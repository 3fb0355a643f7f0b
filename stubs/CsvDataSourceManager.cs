// Stand-in for the host's data source manager. It serves each data source id as a
// BindingSource over a DataTable read from a CSV file (first line the column names, a column
// whose filled cells are all numbers is numeric, empty cells are DBNull), keeps the rows that
// a condition such as 井号=X1 selects, and raises QueryDataEvent when a query is run.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ClassDefine
{
    public class CsvDataSourceManager : IDataSourceManager
    {
        private Dictionary<string, string> files = new Dictionary<string, string>();
        private Dictionary<string, string> conditions = new Dictionary<string, string>();
        private Dictionary<string, BindingSource> sources = new Dictionary<string, BindingSource>();

        public event QueryDataDelegate QueryDataEvent;

        /// <summary>
        /// 登记数据源：标识、CSV 文件及初始查询条件
        /// </summary>
        public void AddDataSource(string dataSourceId, string fileName, string whereCondition)
        {
            files[dataSourceId] = fileName;
            Load(dataSourceId, whereCondition);
        }

        /// <summary>
        /// 按新条件重新读取数据源并触发查询事件
        /// </summary>
        public void Query(string dataSourceId, string whereCondition)
        {
            Load(dataSourceId, whereCondition);
            if (QueryDataEvent != null)
                QueryDataEvent(this, getQueryCondition(dataSourceId));
        }

        public object GetDataSource(string dataSourceId)
        {
            BindingSource source;
            sources.TryGetValue(dataSourceId ?? "", out source);
            return source;
        }

        public QueryDataEventArgs getQueryCondition(string dataSourceId)
        {
            string whereCondition;
            conditions.TryGetValue(dataSourceId ?? "", out whereCondition);
            return new QueryDataEventArgs(dataSourceId, whereCondition);
        }

        private void Load(string dataSourceId, string whereCondition)
        {
            conditions[dataSourceId] = whereCondition;
            DataTable table = ReadCsv(files[dataSourceId]);
            int equals = whereCondition == null ? -1 : whereCondition.IndexOf('=');
            if (equals > 0)
            {
                string column = whereCondition.Substring(0, equals).Trim();
                string value = whereCondition.Substring(equals + 1).Trim();
                if (table.Columns.Contains(column))
                {
                    foreach (DataRow row in table.Select())
                    {
                        if (row[column].ToString() != value)
                            row.Delete();
                    }
                    table.AcceptChanges();
                }
            }
            BindingSource source = new BindingSource();
            source.DataSource = table;
            sources[dataSourceId] = source;
        }

        private static DataTable ReadCsv(string fileName)
        {
            List<string[]> rows = new List<string[]>();
            foreach (string line in File.ReadAllLines(fileName, Encoding.UTF8))
            {
                if (line.Trim().Length > 0)
                    rows.Add(line.Split(','));
            }
            DataTable table = new DataTable(Path.GetFileNameWithoutExtension(fileName));
            if (rows.Count == 0)
                return table;

            for (int c = 0; c < rows[0].Length; c++)
            {
                bool numeric = false;
                for (int r = 1; r < rows.Count; r++)
                {
                    string cell = Cell(rows[r], c);
                    double number;
                    if (cell.Length == 0)
                        continue;
                    numeric = double.TryParse(cell, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
                    if (!numeric)
                        break;
                }
                table.Columns.Add(rows[0][c].Trim(), numeric ? typeof(double) : typeof(string));
            }
            for (int r = 1; r < rows.Count; r++)
            {
                DataRow row = table.NewRow();
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    string cell = Cell(rows[r], c);
                    if (cell.Length == 0)
                        continue;
                    if (table.Columns[c].DataType == typeof(double))
                        row[c] = double.Parse(cell, CultureInfo.InvariantCulture);
                    else
                        row[c] = cell;
                }
                table.Rows.Add(row);
            }
            return table;
        }

        private static string Cell(string[] cells, int index)
        {
            return index < cells.Length ? cells[index].Trim() : "";
        }
    }
}
