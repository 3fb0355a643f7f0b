/*
 * Tests draw casing tables through WellStructDisplay and DrawWellPicture and check pixels of the
 * bitmap that the display sets as its first child's background. Table builds typed DataTables, and
 * Display gives the view a MaxDepth and a 250×600 size. AssertCasing turns a setting depth into
 * pixels on a 500 px scale and checks that a casing line is present down to that depth and absent
 * just below it. Other tests cover empty input, resizing and the two context menu commands.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace WellStructChart.Tests
{
    public class WellStructDisplayTests
    {
        // 250×600 的面板：标题占 50 px，上下各留 50 px，绘图高 500 px
        private const int header = 50;

        /// <summary>
        /// A column whose name contains 名称, or is TGMC, becomes a string column, and every other
        /// column becomes double. So in "井深,套管名称" the first column is double and the second is
        /// string, and Rows.Add converts an integer 300 to 300.0.
        /// </summary>
        internal static DataTable Table(string columns, params object[][] rows)
        {
            DataTable table = new DataTable();
            foreach (string column in columns.Split(','))
                table.Columns.Add(column, column.Contains("名称") || column == "TGMC" ? typeof(string) : typeof(double));
            foreach (object[] row in rows)
                table.Rows.Add(row);
            return table;
        }

        private static DataTable ChineseTable()
        {
            return Table("井深,套管名称,套管外径,套管下深,水泥返深,钻头直径",
                new object[] { 300, "表层", 339.7, 298, 0, 444.5 },
                new object[] { 1800, "技套", 244.5, 1795, 800, 311.2 },
                new object[] { 2600, "油套", 139.7, 2595, 1500, 215.9 });
        }

        private static WellStructDisplay Display(DataTable table, float maxDepth)
        {
            WellStructDisplay display = new WellStructDisplay(table);
            // MaxDepth is set before Size, so the first drawing already uses it. DrawingRules
            // passes 0 where the range is expected to come from the data.
            display.MaxDepth = maxDepth;
            display.Size = new Size(250, 600);
            return display;
        }

        private static Bitmap Draw(DataTable table, float maxDepth)
        {
            return (Bitmap)Display(table, maxDepth).Controls[0].BackgroundImage;
        }

        private static bool Dark(Bitmap picture, int x, int y)
        {
            Color color = picture.GetPixel(x, y);
            // A pixel counts as dark only when every channel is below 128.
            return color.R < 128 && color.G < 128 && color.B < 128;
        }

        // 套管竖线从井口画到按比例换算的下深，且不再向下延伸
        private static void AssertCasing(Bitmap picture, int x, double settingDepth, double range)
        {
            // For example, a setting depth of 2595 over a range of 2600 gives round(499.04) = 499.
            // The test then expects y 299 and y 548 to be dark and y 553 to be clear.
            int depth = (int)Math.Round(settingDepth * 500 / range);
            Assert.True(Dark(picture, x, header + depth / 2), "casing at x=" + x + " starts at the top");
            Assert.True(Dark(picture, x, header + depth - 1), "casing at x=" + x + " reaches " + depth);
            Assert.False(Dark(picture, x, header + depth + 4), "casing at x=" + x + " ends at " + depth);
        }

        [Fact]
        public void DrawsEachCasingToItsSettingDepthInItsOwnColumn()
        {
            WellStructDisplay display = Display(ChineseTable(), 2600);
            Bitmap picture = (Bitmap)display.Controls[0].BackgroundImage;

            // Columns are numbered from the deepest casing outward: the 2595 m casing is at x 10,
            // the 1795 m casing at x 20 and the 298 m casing at x 30.
            AssertCasing(picture, 10, 2595, 2600);
            AssertCasing(picture, 20, 1795, 2600);
            AssertCasing(picture, 30, 298, 2600);

            // 改变大小时重画，旧图片已释放
            display.Size = new Size(260, 600);
            AssertCasing((Bitmap)display.Controls[0].BackgroundImage, 10, 2595, 2600);
            Assert.Throws<ArgumentException>(() => picture.Width);
        }

        [Fact]
        public void DrawingRules()
        {
            // 英文列名与英文套管名称
            Bitmap picture = Draw(Table("JS,TGMC,TGWJ,TGXS,SNFS,ZTZJ",
                new object[] { 300, "surface casing", 339.7, 298, 0, 444.5 },
                new object[] { 1800, "intermediate casing", 244.5, 1795, 800, 311.2 },
                new object[] { 2600, "production casing", 139.7, 2595, 1500, 215.9 }), 0);
            AssertCasing(picture, 10, 2595, 2600);
            AssertCasing(picture, 20, 1795, 2600);
            AssertCasing(picture, 30, 298, 2600);

            // 没有井深列：深度范围取最深的套管下深，每根套管的水泥标记在它自己的下深处
            DataTable table = ChineseTable();
            table.Columns.Remove("井深");
            picture = Draw(table, 0);
            AssertCasing(picture, 10, 2595, 2595);
            AssertCasing(picture, 20, 1795, 2595);
            AssertCasing(picture, 30, 298, 2595);
            // 298 × 500 / 2595 = 57.4, which rounds to 57. So 表层's cement mark is expected 8 px
            // right of its column at y 107.
            Assert.True(Dark(picture, 30 + 8, header + 57), "表层's cement mark at its own depth");

            // 英文列名而没有井深列
            table = Table("TGMC,TGWJ,TGXS,SNFS,ZTZJ",
                new object[] { "surface casing", 339.7, 298, 0, 444.5 },
                new object[] { "production casing", 139.7, 2595, 1500, 215.9 });
            picture = Draw(table, 0);
            AssertCasing(picture, 10, 2595, 2595);
            AssertCasing(picture, 20, 298, 2595);

            // 两段油套画成同一列的一根生产套管，下一根套管占第二列
            picture = Draw(Table("井深,套管名称,套管外径,套管下深,水泥返深,钻头直径",
                new object[] { 2600, "油套", 139.7, 2595, 1500, 215.9 },
                new object[] { 2000, "油套", 177.8, 1995, 1500, 215.9 },
                new object[] { 1800, "技套", 244.5, 1795, 800, 311.2 }), 0);
            AssertCasing(picture, 10, 2595, 2600);
            AssertCasing(picture, 20, 1795, 2600);
            // Column 30 must be empty at y 250, because the two 油套 rows form one casing in column
            // 10.
            Assert.False(Dark(picture, 30, header + 200));

            // 最大深度大于数据时按最大深度换算
            picture = Draw(ChineseTable(), 5200);
            // The range becomes 5200, so 2595 m maps to round(249.52) = 250 px and 298 m maps to
            // 29 px.
            AssertCasing(picture, 10, 2595, 5200);
            AssertCasing(picture, 30, 298, 5200);
        }

        [Fact]
        public void EmptyOrMissingTableDrawsNothing()
        {
            Bitmap bitmap = new Bitmap(250, 600);
            DrawWellPicture drawPicture = new DrawWellPicture(Graphics.FromImage(bitmap), Pens.Black, bitmap);
            StringWriter error = new StringWriter();
            TextWriter standardError = Console.Error;
            // The MessageManager stub writes to standard error. Redirecting it captures the
            // 没有得到业务数据 message, and finally restores the stream so that output from later tests
            // still appears.
            Console.SetError(error);
            try
            {
                Assert.Null(drawPicture.drawPictureByData(new DataTable()));
                Assert.Contains("没有得到业务数据", error.ToString());
                Assert.Null(drawPicture.drawPictureByData(null));
            }
            finally
            {
                Console.SetError(standardError);
            }
        }

        [Fact]
        public void SaveAsWritesThePicture()
        {
            WellStructDisplay display = Display(ChineseTable(), 2600);
            string fileName = Path.Combine(Path.GetTempPath(), "WellStructDisplayTests.png");
            // Deleting any earlier file ensures that a file left by a previous run cannot satisfy
            // the size check.
            File.Delete(fileName);
            Timer timer = new Timer();
            timer.Interval = 1000;
            // The first menu item blocks until its save form closes. A Windows Forms timer still
            // ticks during that modal message loop, so after one second it fills the active
            // control of the last open form and presses that form's accept button.
            timer.Tick += delegate
            {
                timer.Stop();
                // 在保存对话框的文件名框中填入文件名并确认
                Form dialog = Application.OpenForms[Application.OpenForms.Count - 1];
                dialog.ActiveControl.Text = fileName;
                dialog.AcceptButton.PerformClick();
            };
            timer.Start();

            display.Controls[0].ContextMenuStrip.Items[0].PerformClick();

            using (Image saved = Image.FromFile(fileName))
                Assert.Equal(new Size(250, 600), saved.Size);
        }

        [Fact]
        public void CloseTakesTheViewOutOfItsPanel()
        {
            Panel panel = new Panel();
            WellStructDisplay display = Display(ChineseTable(), 2600);
            panel.Controls.Add(display);

            // The second menu item is expected to remove the display from whatever panel holds it.
            display.Controls[0].ContextMenuStrip.Items[1].PerformClick();

            Assert.Empty(panel.Controls);
        }
    }
}
