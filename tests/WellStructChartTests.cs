/*
 * Tests drive the WellStructChart component from start to finish against CsvDataSourceManager.
 * Manager writes three small CSV files for wells X1 and X2 and registers them filtered to one
 * well. Chart sets the component's properties, and most tests attach an 800×600 panel before
 * calling Initialize. Results are read from the WellCurve, the first child of the control named
 * panel2, by scanning its first child's background bitmap for exact blue and red pixels. Parallel
 * runs are disabled because every Manager call rewrites the same files in one temp folder.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ClassDefine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WellStructChart.Tests
{
    public class WellStructChartTests
    {
        /// <summary>
        /// These are the ids that Chart gives to the well, design and reality properties. The query
        /// loops in the tests must use the same ids to reach the chart.
        /// </summary>
        private static readonly string[] ids = { "well", "design", "reality" };
        private static readonly string folder = Path.Combine(Path.GetTempPath(), "WellStructChartTests");

        // 两口井的小数据：井身结构、设计轨迹、实际轨迹
        private static CsvDataSourceManager Manager(string well)
        {
            // The files are rewritten on every call, so a test that only needs them can call
            // Manager and ignore the result, as InitializeDrawsWithoutTheDesignSource does.
            Directory.CreateDirectory(folder);
            // X1's deepest row is 2600, in both 井深 and 垂深, and X2's is 3100. The tests expect
            // MaxDepth to be 2600 or 3100 accordingly.
            File.WriteAllText(Path.Combine(folder, "well.csv"),
                "井号,井深,套管名称,套管外径,套管下深,水泥返深,钻头直径\n" +
                "X1,300,表层,339.7,298,0,444.5\nX1,2600,油套,139.7,2595,1500,215.9\n" +
                "X2,3100,油套,139.7,3095,2000,215.9\n");
            File.WriteAllText(Path.Combine(folder, "design.csv"),
                "水平位移,垂深,井号\n0,0,X1\n50,1300,X1\n150,2600,X1\n0,0,X2\n300,3100,X2\n");
            File.WriteAllText(Path.Combine(folder, "reality.csv"),
                "水平位移,垂深,井号\n0,0,X1\n60,1300,X1\n160,2600,X1\n0,0,X2\n310,3100,X2\n");
            CsvDataSourceManager manager = new CsvDataSourceManager();
            foreach (string id in ids)
                manager.AddDataSource(id, Path.Combine(folder, id + ".csv"), "井号=" + well);
            return manager;
        }

        /// <summary>
        /// No container is set here, so InitializeFailuresReturnTheResourceTexts can call
        /// Initialize without one.
        /// </summary>
        private static WellStructChart Chart(IDataSourceManager manager)
        {
            WellStructChart chart = new WellStructChart();
            chart.SetPropertyValue("dataSourceManager", manager);
            chart.SetPropertyValue("wellDataSourceId", "well");
            chart.SetPropertyValue("designDataSourceId", "design");
            chart.SetPropertyValue("realityDataSourceId", "reality");
            chart.SetPropertyValue("horizonTitle", "水平位移(m)");
            chart.SetPropertyValue("verticalTitle", "垂深(m)");
            chart.SetPropertyValue("designName", "设计");
            chart.SetPropertyValue("realityName", "实际");
            return chart;
        }

        private static Panel Container()
        {
            Panel container = new Panel();
            container.Size = new Size(800, 600);
            return container;
        }

        private static WellCurve Curve(WellStructChart chart)
        {
            // Every curve assertion depends on this child layout: the control named panel2 holds
            // the WellCurve as its first child.
            return (WellCurve)chart.Controls["panel2"].Controls[0];
        }

        /// <summary>
        /// Only an exact ARGB match counts, and the scan stops at the first match. A blended edge
        /// pixel that is only near blue or red does not count.
        /// </summary>
        private static bool Holds(Bitmap picture, Color color)
        {
            for (int x = 0; x < picture.Width; x++)
                for (int y = 0; y < picture.Height; y++)
                    if (picture.GetPixel(x, y).ToArgb() == color.ToArgb())
                        return true;
            return false;
        }

        [Fact]
        public void InitializeDrawsPlannedAndActualPathsTitledWithTheWell()
        {
            // Manager("X1") keeps only the rows whose 井号 is X1, so the chart should show X1's two
            // casings and three-point paths.
            WellStructChart chart = Chart(Manager("X1"));
            chart.SetContainer(Container());

            Assert.Equal("true", chart.Initialize(""));

            WellCurve curve = Curve(chart);
            Bitmap picture = (Bitmap)curve.Controls[0].BackgroundImage;
            Assert.True(Holds(picture, Color.Blue));
            Assert.True(Holds(picture, Color.Red));
            // The test expects the well name from the condition 井号=X1 to be prefixed to the
            // horizontal title, giving a title such as X1-水平位移(m).
            Assert.StartsWith("X1-", curve.HorizonTitle);
            Assert.Equal(2600, curve.MaxDepth);
        }

        [Fact]
        public void QueryRedrawsForTheOtherWell()
        {
            CsvDataSourceManager manager = Manager("X1");
            WellStructChart chart = Chart(manager);
            chart.SetContainer(Container());
            chart.Initialize("");

            // Each Query reloads one source filtered to X2 and raises QueryDataEvent. The chart is
            // expected to redraw from these events alone, with no second Initialize.
            foreach (string id in ids)
                manager.Query(id, "井号=X2");

            WellCurve curve = Curve(chart);
            Assert.StartsWith("X2-", curve.HorizonTitle);
            Assert.Equal(3100, curve.MaxDepth);
            Assert.True(Holds((Bitmap)curve.Controls[0].BackgroundImage, Color.Blue));
        }

        [Fact]
        public void OnlyThePanelsSourcesRenameTheWell()
        {
            CsvDataSourceManager manager = Manager("X1");
            manager.AddDataSource("other", Path.Combine(folder, "well.csv"), "井号=X1");
            WellStructChart chart = Chart(manager);
            chart.SetContainer(Container());
            chart.Initialize("");

            // The id other is not one of the chart's three sources, so querying it with X2 must
            // leave the title as X1.
            manager.Query("other", "井号=X2");
            // An empty condition has no '=', so the stub keeps every row of design.csv. The title
            // must still stay X1 after this query.
            manager.Query("design", "");
            Assert.StartsWith("X1-", Curve(chart).HorizonTitle);

            // 井数据源的条件没有“=”时不取井名
            manager.AddDataSource("well", Path.Combine(folder, "well.csv"), "");
            chart = Chart(manager);
            chart.SetContainer(Container());
            Assert.Equal("true", chart.Initialize(""));
            Assert.Equal("水平位移(m)", Curve(chart).HorizonTitle);
        }

        [Fact]
        public void InitializeDrawsWithoutTheDesignSource()
        {
            // This call only writes the CSV files. The new manager registers no design source, so
            // the chart must still initialize, draw the red reality path and put a
            // WellStructDisplay in panel1.
            Manager("X1");
            CsvDataSourceManager manager = new CsvDataSourceManager();
            foreach (string id in new[] { "well", "reality" })
                manager.AddDataSource(id, Path.Combine(folder, id + ".csv"), "井号=X1");
            WellStructChart chart = Chart(manager);
            chart.SetContainer(Container());

            Assert.Equal("true", chart.Initialize(""));
            Assert.True(Holds((Bitmap)Curve(chart).Controls[0].BackgroundImage, Color.Red));
            Assert.IsType<WellStructDisplay>(chart.Controls["panel1"].Controls[0]);
        }

        [Fact]
        public void CurveRules()
        {
            // 未设标题也能绘制；直井（水平位移全为 0）沿纵轴画出（图例在右侧，不在这一条内）
            Rectangle strip = new Rectangle(0, 100, 100, 300);
            // A WellCurve is created alone here. Setting its Size is what the test relies on to
            // produce the background picture.
            WellCurve curve = new WellCurve();
            curve.DesignCurveData = WellStructDisplayTests.Table("水平位移,垂深",
                new object[] { 0, 0 }, new object[] { 0, 1300 }, new object[] { 0, 2600 });
            curve.Size = new Size(600, 500);
            Bitmap first = (Bitmap)curve.Controls[0].BackgroundImage;
            // The strip covers x 0–99 and y 100–399. A vertical well at offset 0 should fall
            // inside it, and the legend should not.
            Assert.True(Holds(first.Clone(strip, first.PixelFormat), Color.Blue));

            // 清空设计数据后不再画旧的设计曲线，旧图片已释放
            curve.DesignCurveData = null;
            curve.RealityCurveData = WellStructDisplayTests.Table("水平位移,垂深",
                new object[] { 0, 0 }, new object[] { 60, 1300 }, new object[] { 160, 2600 });
            // The width changes from 600 to 610, so the new Size differs from the old one and
            // forces a fresh drawing.
            curve.Size = new Size(610, 500);
            Bitmap picture = (Bitmap)curve.Controls[0].BackgroundImage;
            Assert.False(Holds(picture.Clone(strip, picture.PixelFormat), Color.Blue));
            // Reading Width from a disposed GDI+ Bitmap throws ArgumentException, so this proves
            // the first picture was released.
            Assert.Throws<ArgumentException>(() => first.Width);
        }

        [Fact]
        public void InitializeFailuresReturnTheResourceTexts()
        {
            // This fails before any data is read, because no container was set.
            Assert.Equal("构件初始化失败：未设置容器。", Chart(Manager("X1")).Initialize(""));

            // No row has 井号 X9, so all three sources are empty after filtering.
            WellStructChart chart = Chart(Manager("X9"));
            chart.SetContainer(Container());
            Assert.Equal("井基本信息、设计数据和实际数据均为空。", chart.Initialize(""));
        }

        [Fact]
        public void SetPropertyValueIgnoresCaseAndRejectsUnknownNames()
        {
            WellStructChart chart = new WellStructChart();
            // The name is matched without regard to case, and success is reported as the string
            // "true".
            Assert.Equal("true", chart.SetPropertyValue("WELLDATASOURCEID", "well"));
            Assert.Equal("well", chart.wellDataSourceId);
            Assert.Equal("false", chart.SetPropertyValue("colour", "red"));
            // An unknown name returns "false", but a null value returns null rather than either
            // string.
            Assert.Null(chart.SetPropertyValue("designName", null));
        }

        [Fact]
        public void PlacementIsReadBack()
        {
            WellStructChart chart = new WellStructChart();
            // The values are read back after positioning, resizing and hiding, in that order,
            // without any container being set.
            chart.Position(12, 34);
            chart.Resize(300, 200);
            chart.SetVisible(false);
            Assert.Equal(new[] { 12, 34, 300, 200 },
                new[] { chart.GetLeft(), chart.GetTop(), chart.GetWidth(), chart.GetHeight() });
            Assert.False(chart.GetVisible());
        }
    }
}
