/*
 * Draws a well structure picture for one table onto a bitmap that becomes panel1's background.
 * Every resize of the control or the panel discards the old bitmap and drawing objects and redraws
 * from scratch through DrawWellPicture. A 50-pixel title band is drawn first, and the drawer works
 * below it. The mark counter records how many redraws have run, so the failure message appears
 * only on the first one. A context menu saves the current bitmap in a chosen format or disposes
 * the control.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Configuration;
using Global;

using MessageManager;


namespace WellStructChart
{
    public partial class WellStructDisplay : UserControl
    {
        #region 绘图变量
        private Graphics graphics;
        private Pen pen;
        private Image picture;
        private Brush brush;
        private DrawWellPicture drawPicture;
        #endregion

        //数据
        private DataTable data;
        /// <summary>
        /// Incremented after each redraw and passed to DrawWellPicture. While it is 0, a null
        /// result from the drawer shows the message box.
        /// </summary>
        private int mark;
        private String cultureName;

        #region 类构造
        public WellStructDisplay(DataTable data)
        {
            cultureName = ConfigurationSettings.AppSettings["DefaultCulture"];
            this.data = data;
            InitializeComponent();
            ApplyGlobalUIResource();
            panel1.Dock = DockStyle.Fill;
            mark = 0;
        }
        #endregion

        #region 设置常远距离的距钻台深度
        //无触发时井的最大长度，将距钻台深度设置为属性
        private float maxDepth;

        /// <summary>
        /// Must be set before the first resize, since each redraw copies it into the drawer.
        /// </summary>
        public float MaxDepth
        {
            get { return maxDepth; }
            set { maxDepth = value; }
        }
        #endregion

        #region 加载图片
        //画图控件
        public void WellStructDisplay_Resize(object sender, EventArgs e)
        {
            #region 加载图片
            // Skips drawing while the panel has zero width or height, when no bitmap can be
            // created.
            if (panel1.Width > 0 && panel1.Height > 0)
            {
                // Every resize creates a new bitmap, Graphics, Pen and brushes, and first releases
                // the previous drawing's.
                if (graphics != null)
                {
                    graphics.Dispose();
                    pen.Dispose();
                    brush.Dispose();
                    picture.Dispose();
                }
                picture = new Bitmap(panel1.Width, panel1.Height);
                graphics = Graphics.FromImage(picture);
                pen = new Pen(Color.Black, 1);
                panel1.BackgroundImage = picture;
                brush = new SolidBrush(Color.White);
                graphics.FillRectangle(brush, 0, 0, panel1.Width, 50);
                // Writes the localized title in the top 50-pixel band, shifted 55 pixels left of
                // the panel's center.
                graphics.DrawString(GlobalResource.GetResourceValue(GlobalCulture.CurrentCulture, "WellStructChart.WellStructDisplay", "newMessage78"), new Font("Tahoma", 10, FontStyle.Bold), Brushes.Black, new PointF(panel1.Width / 2 - 55, 15));
                brush = new SolidBrush(Color.White);
                graphics.FillRectangle(brush, 0, 50, panel1.Width, panel1.Height - 50);
                brush = new SolidBrush(Color.White);
                graphics.FillRectangle(brush, 0, 50, panel1.Width, panel1.Height - 80);
                // Moves the origin down 50 pixels, so y = 0 for the drawer is just below the title
                // band.
                graphics.TranslateTransform(0, 50);
                drawPicture = new DrawWellPicture(graphics, pen, picture);

                drawPicture.mark = mark;

                //设置无触发时井的长度
                drawPicture.MaxDepth = maxDepth;
                // A non-null image replaces the bitmap. On null, the bitmap keeps only the header
                // and the white fill.
                Image newPicture = drawPicture.drawPictureByData(this.data);
                if (newPicture != null)
                    picture = newPicture;
                else if (mark == 0)
                {
                  NormalManagerBox.Show(GlobalResource.GetResourceValue(GlobalCulture.CurrentCulture, "WellStructChart.WellStructDisplay", "Message396"), GlobalResource.GetResourceValue(GlobalCulture.CurrentCulture, "WellStructChart.WellStructDisplay", "Message397"), NormalManagerButtons.OK);
                }
                panel1.BackgroundImage = picture;
                mark++;
            }
            #endregion
        }
        #endregion
        #region 其他

        private void ApplyGlobalUIResource()
        {
            this.saveAsMenu.Text = GlobalResource.GetResourceValue(GlobalCulture.CurrentCulture, "WellStructChart.WellStructDisplay", "saveAsMenu.Text");
            this.closeMenu.Text = GlobalResource.GetResourceValue(GlobalCulture.CurrentCulture, "WellStructChart.WellStructDisplay", "closeMenu.Text");
        }

        //另存为图片，格式按所选的文件类型
        private void saveAsMenu_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Filter = "PNG|*.png|JPEG|*.jpg|BMP|*.bmp";
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                ImageFormat[] formats = { ImageFormat.Png, ImageFormat.Jpeg, ImageFormat.Bmp };
                // FilterIndex is 1-based, so choosing JPEG (index 2) selects formats[1],
                // ImageFormat.Jpeg.
                picture.Save(saveDialog.FileName, formats[saveDialog.FilterIndex - 1]);
            }
        }

        //关闭井身结构示意图
        private void closeMenu_Click(object sender, EventArgs e)
        {
            // Disposing removes this display from its parent panel, leaving that panel empty until
            // addControl runs again.
            this.Dispose();
        }

        #endregion
    }
}
