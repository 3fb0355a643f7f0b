/*
 * Plots design and actual well trajectories, horizontal displacement against depth, on a bitmap
 * used as the background of the control's panel. All drawing happens in the Resize handler, so
 * setting the data properties does not redraw by itself. The handler copies both tables into
 * CurveInfo arrays, widens the stored maxima and rounds them up to axis marks. It then draws the
 * titles, grid, curves and legend on a fresh bitmap. getScale must run after getMaxMarkByStep
 * because the horizontal scale uses the rounded mark, and the maxima, scales and current pen are
 * fields shared by these steps.
 */
using System;
using System.Windows.Forms;
using MessageManager;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using ClassDefine;

namespace WellStructChart
{
    public class WellCurve : UserControl
    {
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Column 0 of each row becomes Progress and column 1 becomes Deepness; entries left null
        /// after a failed conversion are skipped by every reader.
        /// </summary>
        private CurveInfo[] designCurveInfos;
        private CurveInfo[] realityCurveInfos;
        /// <summary>
        /// Largest horizontal value seen; like maxDepth it is never reset, so it only grows across
        /// redraws.
        /// </summary>
        private float maxProgress;
        /// <summary>
        /// The horizontal axis end is rounded up to a multiple of 10 and the vertical end to a
        /// multiple of 400.
        /// </summary>
        private int maxHMark;
        private int maxVMark;
        /// <summary>
        /// Pixels per depth unit and per horizontal unit, set by getScale.
        /// </summary>
        private float depthScale;
        private float progressScale;
        private Graphics curveGraphics;
        /// <summary>
        /// A bitmap the size of the panel, shown as its background and recreated on every redraw.
        /// </summary>
        private Image curveImage;
        private Brush curveBrush;
        private Pen curvePen;
        private DataTable designCurveData;
        private DataTable realityCurveData;
        /// <summary>
        /// Can be preset through MaxDepth; getMaxData only raises it, so a preset larger than the
        /// data sets the depth scale.
        /// </summary>
        private float maxDepth;
        private string horizonTitle = "";
        private string verticalTitle = "";
        private string designName = "";
        private string realityName = "";

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docks the panel to fill the control and hooks the Resize event, which triggers every
        /// redraw.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 600);
            this.panel1.TabIndex = 0;
            // 
            // WellCurve
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.panel1);
            this.Name = "WellCurve";
            this.Size = new System.Drawing.Size(800, 600);
            this.Resize += new System.EventHandler(this.WellCurve_Resize);
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        public WellCurve()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示设计数据
        /// </summary>
        public DataTable DesignCurveData
        {
            get { return designCurveData; }
            set { designCurveData = value; }
        }

        /// <summary>
        /// 显示实际数据
        /// </summary>
        public DataTable RealityCurveData
        {
            get { return realityCurveData; }
            set { realityCurveData = value; }
        }

        /// <summary>
        /// 最大深度
        /// </summary>
        public float MaxDepth
        {
            get { return maxDepth; }
            set { maxDepth = value; }
        }

        /// <summary>
        /// 图片抬头
        /// </summary>
        public string HorizonTitle
        {
            get { return horizonTitle; }
            set { horizonTitle = value; }
        }

        /// <summary>
        /// 垂直标题
        /// </summary>
        public string VerticalTitle
        {
            get { return verticalTitle; }
            set { verticalTitle = value; }
        }

        /// <summary>
        /// 设计名称
        /// </summary>
        public string DesignName
        {
            get { return designName; }
            set { designName = value; }
        }

        /// <summary>
        /// 实际名称
        /// </summary>
        public string RealityName
        {
            get { return realityName; }
            set { realityName = value; }
        }

        #region 私有方法

        /// <summary>
        /// Nothing is drawn unless at least one table has rows; the previous image then stays as it
        /// was.
        /// </summary>
        private void WellCurve_Resize(object sender, EventArgs e)
        {
            bool designFlag = false;
            bool realityFlag = false;
            //取设计数据
            if (designCurveData != null && designCurveData.Rows.Count > 0)
            {
                designFlag = true;
            }

            //取实际数据
            if (realityCurveData != null && realityCurveData.Rows.Count > 0)
            {
                realityFlag = true;
            }

            if (designFlag || realityFlag)
            {
                saveDesignData();   //保存设计值
                saveRealityData();  //保存实际值
                // getMaxData reads the arrays filled just above, and getMaxMarkByStep must follow
                // it because it rounds those maxima.
                bool hasData = getMaxData(); //得到最大值

                getMaxMarkByStep(400, 10);

                // A zero-sized panel skips drawing, though the arrays and maxima have already been
                // updated.
                if (panel1.Width > 0 && panel1.Height > 0)
                {
                    // Releases the previous drawing's bitmap and Graphics before making new ones.
                    if (curveGraphics != null)
                    {
                        curveGraphics.Dispose();
                        curveImage.Dispose();
                    }
                    curveImage = new Bitmap(panel1.Width, panel1.Height);   //设置背景图片
                    curveGraphics = Graphics.FromImage(curveImage); //创建当前图片的绘图类
                    curvePen = new Pen(Color.Black, 1f);  //记录当前选择的画笔
                    curveBrush = new SolidBrush(Color.White);    //刷子
                    panel1.BackgroundImage = curveImage;     //设置面板背景
                    curveGraphics.FillRectangle(curveBrush, 0, 0, panel1.Width, panel1.Height);  //填充面板背景区域
                    curveGraphics.FillRectangle(curveBrush, panel1.Width / 2 - 50, 5, 120, 20);
                    // Title x is half the width less 5 pixels per character; width 800 and a
                    // 10-character title give x = 350.
                    curveGraphics.DrawString(horizonTitle, new Font("Tahoma", 9, FontStyle.Bold), Brushes.Black, new PointF(panel1.Width / 2 - horizonTitle.Length * 5, 5));//画抬头
                    // Moves to the left edge near mid-height and rotates by 270 degrees, so the
                    // vertical title reads bottom to top; ResetTransform then clears both
                    // transforms.
                    curveGraphics.TranslateTransform(2, panel1.Height / 2 + verticalTitle.Length * 5, MatrixOrder.Prepend);
                    curveGraphics.RotateTransform(270);
                    curveGraphics.DrawString(verticalTitle, new Font("Tahoma", 9, FontStyle.Bold), Brushes.Black, new PointF(0, 0));//画抬头
                    curveGraphics.RotateTransform(270);
                    curveGraphics.ResetTransform();
                    // All later drawing uses an origin 50 pixels in from the top-left, matching
                    // the 100- and 60-pixel margins in getScale.
                    curveGraphics.TranslateTransform(50, 50);
                    // When both maxima are 0, only the titles are drawn.
                    if (hasData)
                    {
                        getScale();     //得到横纵坐标比例
                        drawChart(400, 10);   //画图形
                        drawCurve();    //画曲线
                        drawInformation();
                    }
                }
            }
        }

        /// <summary>
        /// 保存设计值
        /// </summary>
        private void saveDesignData()
        {
            if (designCurveData != null && designCurveData.Rows.Count > 0)
            {
                // A new array is built on every call; empty or DBNull cells become 0 because their
                // text is empty.
                designCurveInfos = new CurveInfo[designCurveData.Rows.Count];
                int index = 0;
                try
                {
                    CurveInfo curveInfo;
                    foreach (DataRow row in designCurveData.Rows)
                    {
                        curveInfo = new CurveInfo();
                        if (string.IsNullOrEmpty(row[1].ToString()))
                            curveInfo.Deepness = 0;
                        else
                            curveInfo.Deepness = Convert.ToSingle(row[1].ToString());

                        if (string.IsNullOrEmpty(row[0].ToString()))
                            curveInfo.Progress = 0;
                        else
                            curveInfo.Progress = Convert.ToSingle(row[0].ToString());

                        designCurveInfos[index] = curveInfo;
                        index++;
                    }
                }
                catch (Exception ex)
                {
                    // A non-numeric cell shows the error and stops filling, leaving the remaining
                    // entries null.
                    MessageManager.ErrorManagerBox.Show("ECSC0240001E", ex);
                }
            }
            else
                designCurveInfos = null;
        }

        /// <summary>
        /// 保存实际值
        /// </summary>
        private void saveRealityData()
        {
            if (realityCurveData != null && realityCurveData.Rows.Count > 0)
            {
                // Same conversion as the design data, with column 0 as the horizontal value and
                // column 1 as depth.
                realityCurveInfos = new CurveInfo[realityCurveData.Rows.Count];
                int index = 0;
                try
                {
                    CurveInfo curveInfo;
                    foreach (DataRow row in realityCurveData.Rows)
                    {
                        curveInfo = new CurveInfo();
                        if (string.IsNullOrEmpty(row[1].ToString()))
                            curveInfo.Deepness = 0;
                        else
                            curveInfo.Deepness = Convert.ToSingle(row[1].ToString());

                        if (string.IsNullOrEmpty(row[0].ToString()))
                            curveInfo.Progress = 0;
                        else
                            curveInfo.Progress = Convert.ToSingle(row[0].ToString());

                        realityCurveInfos[index] = curveInfo;
                        index++;
                    }
                }
                catch (Exception ex)
                {
                    MessageManager.ErrorManagerBox.Show("ECSC0240001E", ex);
                }
            }
            else
                realityCurveInfos = null;
        }

        /// <summary>
        /// 取最大值(横坐标及纵坐标)
        /// </summary>
        private bool getMaxData()
        {
            // Scans both arrays and raises the stored maxima from their previous values, so
            // loading smaller data after a larger set keeps the larger scale.
            if (designCurveInfos != null && designCurveInfos.Length > 0)
            {
                for (int i = 0; i < designCurveInfos.Length; i++)
                {
                    if (designCurveInfos[i] != null && designCurveInfos[i].Deepness > maxDepth)
                        maxDepth = designCurveInfos[i].Deepness;
                    if (designCurveInfos[i] != null && designCurveInfos[i].Progress > maxProgress)
                        maxProgress = designCurveInfos[i].Progress;
                }
            }
            if (realityCurveInfos != null && realityCurveInfos.Length > 0)
            {
                for (int i = 0; i < realityCurveInfos.Length; i++)
                {
                    if (realityCurveInfos[i] != null && realityCurveInfos[i].Deepness > maxDepth)
                        maxDepth = realityCurveInfos[i].Deepness;
                    if (realityCurveInfos[i] != null && realityCurveInfos[i].Progress > maxProgress)
                        maxProgress = realityCurveInfos[i].Progress;
                }
            }

            // Returns false only when both maxima are still 0, in which case the caller skips the
            // grid and curves.
            if (maxProgress == 0 && maxDepth == 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// 根据步骤得到最大提示数
        /// </summary>
        /// <param name="vStep">纵坐标步骤</param>
        /// <param name="hStep">横坐标步骤</param>
        private void getMaxMarkByStep(int vStep, int hStep)
        {
            // The marks are computed when either maximum is positive; otherwise they keep their
            // previous values.
            if (maxDepth > 0 || maxProgress > 0)
            {
                // Convert.ToInt32 on a float rounds to the nearest integer, so 437.6 becomes 438
                // before rounding up to 440.
                int vIntValue = Convert.ToInt32(maxDepth);
                int hIntValue = Convert.ToInt32(maxProgress);
                // Rounds up to the next whole step: progress 437 with step 10 gives 440, and depth
                // 2750 with step 400 gives 2800; an exact multiple stays unchanged, and 0 (a
                // vertical well) gives one step.
                maxHMark = hIntValue % hStep == 0 && hIntValue > 0 ? hIntValue : ((hIntValue / hStep) + 1) * hStep;
                maxVMark = vIntValue % vStep == 0 && vIntValue > 0 ? vIntValue : ((vIntValue / vStep) + 1) * vStep;
            }
        }

        /// <summary>
        /// 计算横纵坐标比例(位移单位到像素的转换)
        /// </summary>
        private void getScale()
        {
            // Depth uses the unrounded maximum over the height less 100 pixels, while the
            // horizontal scale uses the rounded mark over the width less 60; width 800 and mark
            // 440 give 740/440, about 1.68 pixels per unit.
            depthScale = (panel1.Height - 100) / maxDepth;
            progressScale = (panel1.Width - 60) / Convert.ToSingle(maxHMark);
        }

        /// <summary>
        /// 根据最大绘图标数绘制图形
        /// </summary>
        /// <param name="vStep">纵坐标步骤</param>
        /// <param name="hStep">横坐标步骤</param>
        private void drawChart(int vStep, int hStep)
        {
            // Draws one vertical line per hStep of horizontal value, labelled just above the plot;
            // mark 440 and step 10 give 45 lines. The first and last lines use a 2-pixel pen, and
            // the pen is set back to 1 pixel after each of them.
            for (int j = 0; j <= maxHMark; j += hStep)
            {
                curveGraphics.DrawString(j.ToString(), new Font("Tahoma", 8), Brushes.Black, new PointF((j * progressScale) - 10, -15));
                if (j == 0 || j == maxHMark)
                    curvePen = new Pen(Color.Black, 2f);  //记录当前选择的画笔
                curveGraphics.DrawLine(curvePen, j * progressScale, 0, j * progressScale, maxVMark * depthScale);
                if (j == 0 || j == maxHMark)
                    curvePen = new Pen(Color.Black, 1f);  //记录当前选择的画笔
            }
            // Horizontal lines run every vStep of depth, with labels 30 pixels left of the plot
            // and depth increasing downward.
            for (int j = 0; j <= maxVMark; j += vStep)
            {
                curveGraphics.DrawString(j.ToString(), new Font("Tahoma", 8), Brushes.Black, new PointF(-30, (j * depthScale) - 5));
                if (j == 0 || j == maxVMark)
                    curvePen = new Pen(Color.Black, 2f);  //记录当前选择的画笔
                curveGraphics.DrawLine(curvePen, 0, j * depthScale, maxHMark * progressScale, j * depthScale);
                if (j == 0 || j == maxVMark)
                    curvePen = new Pen(Color.Black, 1f);  //记录当前选择的画笔
            }
        }

        /// <summary>
        /// 绘制曲线
        /// </summary>
        private void drawCurve()
        {
            // Each curve is a polyline joining consecutive points, its first segment drawn from
            // the origin (0, 0) to the first point; the design curve is blue and the actual curve
            // red, both 2 pixels wide.
            float curX, curY, x, y;
            if (designCurveInfos != null && designCurveInfos.Length > 0)
            {
                curX = 0;
                curY = 0;
                x = 0;
                y = 0;
                for (int i = 0; i < designCurveInfos.Length; i++)
                {
                    // Null entries, left after a failed conversion, are skipped.
                    if (designCurveInfos[i] != null)
                    {
                        if (i == 0)
                        {
                            curX = 0;
                            curY = 0;
                        }
                        else
                        {
                            curX = designCurveInfos[i - 1].Progress * progressScale;
                            curY = designCurveInfos[i - 1].Deepness * depthScale;
                        }
                        x = designCurveInfos[i].Progress * progressScale;
                        y = designCurveInfos[i].Deepness * depthScale;
                        curvePen = new Pen(Color.Blue, 2f);
                        curveGraphics.DrawLine(curvePen, curX, curY, x, y);
                    }
                }
            }

            if (realityCurveInfos != null && realityCurveInfos.Length > 0)
            {
                curX = 0;
                curY = 0;
                x = 0;
                y = 0;
                for (int i = 0; i < realityCurveInfos.Length; i++)
                {
                    if (realityCurveInfos[i] != null)
                    {
                        if (i == 0)
                        {
                            curX = 0;
                            curY = 0;
                        }
                        else
                        {
                            curX = realityCurveInfos[i - 1].Progress * progressScale;
                            curY = realityCurveInfos[i - 1].Deepness * depthScale;
                        }
                        x = realityCurveInfos[i].Progress * progressScale;
                        y = realityCurveInfos[i].Deepness * depthScale;
                        curvePen = new Pen(Color.Red, 2f);
                        curveGraphics.DrawLine(curvePen, curX, curY, x, y);
                    }
                }
            }
        }

        private void drawInformation()
        {
            // The legend box width follows the longer name at 14 pixels per character plus 30,
            // with its right edge 10 pixels inside the horizontal axis end. An axis end at 740 and
            // a 4-character name give a box from x 644 to 730, between y 10 and 50.
            int tempLength = designName.Length;
            if (realityName.Length > tempLength)
                tempLength = realityName.Length;
            curvePen = new Pen(Color.Black, 1f);
            curvePen.DashStyle = DashStyle.Dot;
            //画框
            curveGraphics.DrawLine(curvePen, maxHMark * progressScale - tempLength * 14 - 40, 10, maxHMark * progressScale - 10, 10);
            curveGraphics.DrawLine(curvePen, maxHMark * progressScale - tempLength * 14 - 40, 50, maxHMark * progressScale - 10, 50);
            curveGraphics.DrawLine(curvePen, maxHMark * progressScale - 10, 10, maxHMark * progressScale - 10, 50);
            curveGraphics.DrawLine(curvePen, maxHMark * progressScale - tempLength * 14 - 40, 10, maxHMark * progressScale - tempLength * 14 - 40, 50);

            //画图示
            curvePen = new Pen(Color.Red, 1f);
            // The red sample line at y 22 pairs with the actual-curve name at y 15, and the blue
            // line at y 37 with the design name at y 32, matching the curve colours.
            curvePen.DashStyle = DashStyle.Solid;
            curveGraphics.DrawLine(curvePen, maxHMark * progressScale - tempLength * 14 - 35, 22, maxHMark * progressScale - tempLength * 14 - 15, 22);
            curvePen = new Pen(Color.Blue, 1f);
            curveGraphics.DrawLine(curvePen, maxHMark * progressScale - tempLength * 14 - 35, 37, maxHMark * progressScale - tempLength * 14 - 15, 37);

            curveGraphics.DrawString(realityName, new Font("Tahoma", 8, FontStyle.Bold), Brushes.Black, new PointF(maxHMark * progressScale - tempLength * 14 - 10, 15));
            curveGraphics.DrawString(designName, new Font("Tahoma", 8, FontStyle.Bold), Brushes.Black, new PointF(maxHMark * progressScale - tempLength * 14 - 10, 32));
        }
        #endregion
    }
}
