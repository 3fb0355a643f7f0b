// Example host: does the host program's part for WellStructChart. It serves the CSV files of
// a folder through the stand-in data source manager, configures and starts the component in a
// form, and runs a query for the well typed in the box when 查询 is clicked.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ClassDefine;

namespace WellStructChartExample
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string folder = args.Length > 0 ? args[0] : "data";
            string[] ids = { "well", "design", "reality" };
            CsvDataSourceManager manager = new CsvDataSourceManager();
            foreach (string id in ids)
                manager.AddDataSource(id, Path.Combine(folder, id + ".csv"), "井号=X1");

            Form form = new Form();
            form.Text = "WellStructChart";
            form.ClientSize = new Size(900, 680);
            Panel container = new Panel();
            container.Dock = DockStyle.Fill;
            FlowLayoutPanel bar = new FlowLayoutPanel();
            bar.Dock = DockStyle.Top;
            bar.Height = 32;
            TextBox wellBox = new TextBox();
            wellBox.Text = "X1";
            Button queryButton = new Button();
            queryButton.Text = "查询";
            bar.Controls.Add(wellBox);
            bar.Controls.Add(queryButton);
            form.Controls.Add(container);
            form.Controls.Add(bar);

            WellStructChart.WellStructChart chart = new WellStructChart.WellStructChart();
            chart.SetPropertyValue("dataSourceManager", manager);
            chart.SetPropertyValue("wellDataSourceId", "well");
            chart.SetPropertyValue("designDataSourceId", "design");
            chart.SetPropertyValue("realityDataSourceId", "reality");
            chart.SetPropertyValue("horizonTitle", "水平位移(m)");
            chart.SetPropertyValue("verticalTitle", "垂深(m)");
            chart.SetPropertyValue("designName", "设计");
            chart.SetPropertyValue("realityName", "实际");
            chart.SetContainer(container);
            Console.WriteLine("Initialize: " + chart.Initialize(""));

            queryButton.Click += delegate
            {
                foreach (string id in ids)
                    manager.Query(id, "井号=" + wellBox.Text.Trim());
            };
            Application.Run(form);
        }
    }
}
