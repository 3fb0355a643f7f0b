/*
 * Draws a well-structure sketch of casing strings onto a caller-supplied image, using the supplied
 * Graphics and Pen. drawPictureByData finds the deepest depth to scale by and selects the rows
 * that have a casing name, ordered deepest first. For each recognised casing name it reads the
 * diameter, setting depth, cement top, hole depth and drill size, and hands them to DrawLine.
 * DrawLine scales depths to pixels and draws each casing as a vertical line in its own column,
 * with a shoe marker and labels; it lifts a label when earlier casings sit within 25 pixels.
 * PutLine draws one line from a start point, a length and an angle, and fields carry column and
 * overlap state across these calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using System.Drawing.Imaging;
using MessageManager;
using System.Data;
using System.Drawing.Drawing2D;

namespace WellStructChart
{
    /// <summary>
    /// 类名说明：绘制井身示意图类
    /// </summary>
    public class DrawWellPicture
    {
        private Graphics graphics;
        private Pen pen;
        private Image picture;
        /// <summary>
        /// Each nearby earlier casing lifts a label by this many pixels; with count 2 the label
        /// moves up 50 pixels.
        /// </summary>
        private int position = 25;      //两个町头索引间隔
        /// <summary>
        /// Number of earlier casings whose scaled setting depth lies within 25 pixels of the
        /// current one; DrawLine raises it and the caller sets it back to 0 after each casing.
        /// </summary>
        private int count;
        private string casingName;
        /// <summary>
        /// Scaled setting depths already drawn, paired by index with names, for the label overlap
        /// check.
        /// </summary>
        private List<int> dep = new List<int>();
        private List<string> names = new List<string>();
        /// <summary>
        /// Rows with a non-empty casing name, sorted deepest first; the drawing loop walks these.
        /// </summary>
        private DataRow[] dataRows;
        private int oilCasingCount;     //满足油套条件次数
        private int casingCount;        //套管的个数
        /// <summary>
        /// Counts caught exceptions on this instance; the error box appears only while it is 0, so
        /// only the first failure is shown unless the caller resets it.
        /// </summary>
        public int mark = 0;
        private CasingInfo oilCasing;   //油套对象
        /// <summary>
        /// Depth used when the data has no hole-depth values, or when it exceeds them; it can be
        /// preset through MaxDepth and is raised by the setting-depth scan.
        /// </summary>
        private float maxDepth;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="gra"></param>
        /// <param name="pen"></param>
        /// <param name="picture"></param>
        public DrawWellPicture(Graphics gra, Pen pen, Image picture)
        {
            this.picture = picture;
            this.graphics = gra;
            this.pen = pen;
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
        /// 绘图
        /// </summary>
        /// <param name="datagroup">数据集</param>
        /// <returns></returns>
        public Image drawPictureByData(DataTable datagroup)
        {
            // A null table returns null with no message; an empty table shows a notice and also
            // returns null.
            if (datagroup == null)
            {
                return null;
            }
            if (datagroup.Rows.Count == 0)
            {
                MessageManager.NormalManagerBox.Show("提示信息", "没有得到业务数据", MessageManager.NormalManagerButtons.OK);
                return null;
            }

            // A fresh oil casing record and the counters zeroed below make column numbering and
            // oil-casing merging start over on each call.
            oilCasing = new CasingInfo();

            string cementDepth = "";
            string casingDiameter = "";
            string settingDepth = "";
            string holeDepth = "";
            string drillDiameter = "";
            string floatCount = "";

            // Local maximum of the hole-depth column, hiding the field of the same name; it
            // becomes the depth passed on for scaling.
            float maxDepth = 0;
            string Sort = "";

            casingCount = 0;
            oilCasingCount = 0;

            // Set when the table uses the abbreviated column names such as JS, TGXS and TGMC,
            // which also switches the names and labels to English text.
            bool isEng = false;

            try
            {
                // The Chinese and abbreviated hole-depth columns are checked separately; empty
                // cells are skipped, and a non-numeric value throws and ends the drawing in the
                // catch block.
                foreach (DataColumn dc in datagroup.Columns)
                {
                    if (dc.ColumnName.Equals("井深"))
                    {
                        for (int i = 0; i < datagroup.Rows.Count; i++)
                        {
                            Single tempMaxDown = 0;
                            if (datagroup.Rows[i]["井深"] != null && datagroup.Rows[i]["井深"].ToString().Trim() != "")
                            {
                                tempMaxDown = Convert.ToSingle(datagroup.Rows[i]["井深"]);
                                if (tempMaxDown > maxDepth)
                                    maxDepth = tempMaxDown;
                            }
                        }
                        Sort = "井深 desc";
                    }
                    else if (dc.ColumnName.Equals("JS"))
                    {
                        for (int i = 0; i < datagroup.Rows.Count; i++)
                        {
                            Single tempMaxDown = 0;
                            if (datagroup.Rows[i]["JS"] != null && datagroup.Rows[i]["JS"].ToString().Trim() != "")
                            {
                                tempMaxDown = Convert.ToSingle(datagroup.Rows[i]["JS"]);
                                if (tempMaxDown > maxDepth)
                                    maxDepth = tempMaxDown;
                            }
                        }
                        Sort = "JS desc";
                        isEng = true;
                    }
                }

                // With no usable hole depth, the setting-depth column sets the scale instead. Its
                // scan compares against the field, so a larger preset MaxDepth or a larger value
                // from an earlier call is kept; with a preset of 0 and setting depths 500, 2500
                // and 3200, the result is 3200.
                if (maxDepth == 0)
                {
                    if (datagroup.Columns.Contains("套管下深"))
                    {
                        for (int i = 0; i < datagroup.Rows.Count; i++)
                        {
                            Single tempMaxDown = 0;
                            if (datagroup.Rows[i]["套管下深"] != null && datagroup.Rows[i]["套管下深"].ToString().Trim() != "")
                            {
                                tempMaxDown = Convert.ToSingle(datagroup.Rows[i]["套管下深"]);
                                if (tempMaxDown > this.maxDepth)
                                    this.maxDepth = tempMaxDown;
                            }
                        }
                        maxDepth = this.maxDepth;
                        Sort = "套管下深 desc";
                        dataRows = datagroup.Select("套管名称 <> ''", "套管下深 desc");
                    }
                    else if (datagroup.Columns.Contains("TGXS"))
                    {
                        for (int i = 0; i < datagroup.Rows.Count; i++)
                        {
                            Single tempMaxDown = 0;
                            if (datagroup.Rows[i]["TGXS"] != null && datagroup.Rows[i]["TGXS"].ToString().Trim() != "")
                            {
                                tempMaxDown = Convert.ToSingle(datagroup.Rows[i]["TGXS"]);
                                if (tempMaxDown > this.maxDepth)
                                    this.maxDepth = tempMaxDown;
                            }
                        }
                        maxDepth = this.maxDepth;
                        Sort = "TGXS desc";
                        isEng = true;
                        dataRows = datagroup.Select("TGMC <> ''", "TGXS desc");
                    }
                }
                else if (this.maxDepth > maxDepth)
                {
                    // Reached when the preset field depth exceeds every hole depth, so the drawing
                    // scales to the preset value; for example, a preset of 4000 wins over a
                    // deepest hole of 3500.
                    maxDepth = this.maxDepth;
                    if (isEng)
                        dataRows = datagroup.Select("TGMC <> ''", "JS desc");
                    else
                        dataRows = datagroup.Select("套管名称 <> ''", "井深 desc");
                }
                else
                {
                    // Otherwise the hole-depth maximum scales the drawing, and rows are sorted by
                    // hole depth, deepest first.
                    if (isEng)
                        dataRows = datagroup.Select("TGMC <> ''", Sort);
                    else
                        dataRows = datagroup.Select("套管名称 <> ''", Sort);
                }

                bool isSurface = false;

                // Rows run deepest first, so the first casing drawn sits at x = 10 and each later
                // one moves 10 pixels to the right.
                for (int i = 0; i < dataRows.Length; i++)
                {
                    // Drill size and hole depth are cleared per row because their fallbacks below
                    // depend on them being empty when the row has no value.
                    drillDiameter = "";
                    holeDepth = "";
                    if (isEng)
                        casingName = datagroup.Rows[i]["TGMC"].ToString();
                    else
                        casingName = datagroup.Rows[i]["套管名称"].ToString();

                    // The casing name comes from the sorted row, so it matches the diameter and
                    // depths read below.
                    if (isEng)
                        casingName = dataRows[i]["TGMC"].ToString();
                    else
                        casingName = dataRows[i]["套管名称"].ToString();

                    //SURFACE CASING
                    isSurface = false;
                    // Only rows whose trimmed name is one of these English names, or one of the
                    // Chinese names in the next test, are processed; other rows are skipped.
                    if (isEng)
                    {
                        if (casingName.Trim() == "surface casing"
                          | casingName.Trim() == "intermediate casing"
                          | casingName.Trim() == "production casing"
                          | casingName.Trim() == "barefoot")
                        {
                            isSurface = true;
                        }
                    }
                    if (isSurface
                          || casingName.Trim() == "表层"
                          | casingName.Trim() == "技套一"
                          | casingName.Trim() == "技套二"
                          | casingName.Trim() == "技套三"
                          | casingName.Trim() == "油套"
                          | casingName.Trim() == "技套"
                          | casingName.Trim() == "尾管"
                          | casingName.Trim() == "表套"
                          | casingName == "裸眼"
                          )
                    {
                        // Each value comes from the Chinese column if it exists, otherwise from
                        // the abbreviated one; if neither column exists, the diameter, setting
                        // depth and cement top keep the previous row's value.
                        if (datagroup.Columns.Contains("套管外径"))
                        {
                            if (dataRows[i]["套管外径"].ToString() != null && !dataRows[i]["套管外径"].ToString().Equals(""))
                            {
                                casingDiameter = dataRows[i]["套管外径"].ToString();
                            }
                            else
                            {
                                casingDiameter = "";
                            }
                        }
                        else if (datagroup.Columns.Contains("TGWJ"))
                        {
                            if (dataRows[i]["TGWJ"].ToString() != null && !dataRows[i]["TGWJ"].ToString().Equals(""))
                            {
                                casingDiameter = dataRows[i]["TGWJ"].ToString();
                            }
                            else
                            {
                                casingDiameter = "";
                            }
                        }

                        if (datagroup.Columns.Contains("套管下深"))
                        {
                            if (dataRows[i]["套管下深"].ToString() != null && !dataRows[i]["套管下深"].ToString().Equals(""))
                            {
                                settingDepth = dataRows[i]["套管下深"].ToString();
                            }
                            else
                            {
                                settingDepth = "";
                            }
                        }
                        else if (datagroup.Columns.Contains("TGXS"))
                        {
                            if (dataRows[i]["TGXS"].ToString() != null && !dataRows[i]["TGXS"].ToString().Equals(""))
                            {
                                settingDepth = dataRows[i]["TGXS"].ToString();
                            }
                            else
                            {
                                settingDepth = "";
                            }
                        }

                        // A missing setting depth falls back to the run-in depth column and then
                        // to 0, which gives a zero-length casing line and no entry in the overlap
                        // list.
                        if (settingDepth.Trim().Length == 0)
                        {
                            if (datagroup.Columns.Contains("下入深度"))
                            {
                                if (dataRows[i]["下入深度"].ToString() != null && !dataRows[i]["下入深度"].ToString().Equals(""))
                                {
                                    settingDepth = dataRows[i]["下入深度"].ToString();
                                }
                                else
                                {
                                    settingDepth = "";
                                }
                            }
                            else if (datagroup.Columns.Contains("XRSD"))
                            {
                                if (dataRows[i]["XRSD"].ToString() != null && !dataRows[i]["XRSD"].ToString().Equals(""))
                                {
                                    settingDepth = dataRows[i]["XRSD"].ToString();
                                }
                                else
                                {
                                    settingDepth = "";
                                }
                            }
                        }

                        if (settingDepth.Trim().Length == 0)
                        {
                            settingDepth = "0";
                        }
                        //套管外
                        if (datagroup.Columns.Contains("水泥返深"))
                        {
                            if (dataRows[i]["水泥返深"].ToString() != null && !dataRows[i]["水泥返深"].ToString().Equals(""))
                            {
                                cementDepth = dataRows[i]["水泥返深"].ToString();
                            }
                            else
                            {
                                cementDepth = "";
                            }
                        }
                        else if (datagroup.Columns.Contains("SNFS"))
                        {
                            if (dataRows[i]["SNFS"].ToString() != null && !dataRows[i]["SNFS"].ToString().Equals(""))
                            {
                                cementDepth = dataRows[i]["SNFS"].ToString();
                            }
                            else
                            {
                                cementDepth = "";
                            }
                        }

                        if (cementDepth.Trim().Length == 0)
                        {
                            if (datagroup.Columns.Contains("实际水泥返深"))
                            {
                                if (dataRows[i]["实际水泥返深"].ToString() != null && !dataRows[i]["实际水泥返深"].ToString().Equals(""))
                                {
                                    cementDepth = dataRows[i]["实际水泥返深"].ToString();
                                }
                                else
                                {
                                    cementDepth = "";
                                }
                            }
                            else if (datagroup.Columns.Contains("SJSNFS"))
                            {
                                if (dataRows[i]["SJSNFS"].ToString() != null && !dataRows[i]["SJSNFS"].ToString().Equals(""))
                                {
                                    cementDepth = dataRows[i]["SJSNFS"].ToString();
                                }
                                else
                                {
                                    cementDepth = "";
                                }
                            }
                        }

                        //当前井深
                        if (datagroup.Columns.Contains("井深"))
                        {
                            if (dataRows[i]["井深"].ToString() != null && !dataRows[i]["井深"].ToString().Equals(""))
                            {
                                holeDepth = dataRows[i]["井深"].ToString();
                            }
                            else
                            {
                                holeDepth = "";
                            }
                        }
                        else if (datagroup.Columns.Contains("JS"))
                        {
                            if (dataRows[i]["JS"].ToString() != null && !dataRows[i]["JS"].ToString().Equals(""))
                            {
                                holeDepth = dataRows[i]["JS"].ToString();
                            }
                            else
                            {
                                holeDepth = "";
                            }
                        }
                        //钻头直径
                        if (datagroup.Columns.Contains("钻头直径"))
                        {
                            if (dataRows[i]["钻头直径"].ToString() != null && !dataRows[i]["钻头直径"].ToString().Equals(""))
                            {
                                drillDiameter = dataRows[i]["钻头直径"].ToString();
                            }
                        }
                        else if (datagroup.Columns.Contains("ZTZJ"))
                        {
                            if (dataRows[i]["ZTZJ"].ToString() != null && !dataRows[i]["ZTZJ"].ToString().Equals(""))
                            {
                                drillDiameter = dataRows[i]["ZTZJ"].ToString();
                            }
                        }
                        //套管直径
                        if (casingDiameter.Equals(""))
                            casingDiameter = drillDiameter;

                        //是否带有浮箍器
                        if (datagroup.Columns.Contains("套管扶正器个数"))
                        {
                            if (dataRows[i]["套管扶正器个数"].ToString() != null && !dataRows[i]["套管扶正器个数"].ToString().Equals(""))
                            {
                                floatCount = datagroup.Rows[i]["套管扶正器个数"].ToString();
                            }
                            else
                            {
                                floatCount = "";
                            }
                        }
                        else if (datagroup.Columns.Contains("TGFZQGS"))
                        {
                            if (dataRows[i]["TGFZQGS"].ToString() != null && !dataRows[i]["TGFZQGS"].ToString().Equals(""))
                            {
                                floatCount = datagroup.Rows[i]["TGFZQGS"].ToString();
                            }
                            else
                            {
                                floatCount = "";
                            }
                        }
                        // Hole depth must be filled from setting depth before cement top is filled
                        // from hole depth, so a row with neither ends with all three equal.
                        if (holeDepth.Trim().Length == 0)
                        {
                            holeDepth = settingDepth;
                        }
                        if (cementDepth.Trim().Length == 0)
                        {
                            cementDepth = holeDepth;
                        }

                        // The suffix gives text such as 311.1mm drill, which DrawLine prefixes
                        // with Φ.
                        if (isEng)
                            drillDiameter += "mm drill";
                        else
                            drillDiameter += "mm钻头";

                        // Text values are parsed and truncated to whole units, so 244.5 becomes
                        // 244. An empty or non-numeric diameter throws here, so neither this row
                        // nor any later one is drawn, and the catch block runs.
                        int diameterValue = Convert.ToInt32(Math.Truncate(Convert.ToSingle(casingDiameter)));
                        int settingDepthValue = Convert.ToInt32(Math.Truncate(Convert.ToSingle(settingDepth)));
                        int lengthValue = 74 / 2;
                        int maxDepthValue = Convert.ToInt32(Math.Truncate(maxDepth));
                        int cementDepthValue = Convert.ToInt32(Math.Truncate(Convert.ToSingle(cementDepth)));
                        int holeDepthValue = Convert.ToInt32(Math.Truncate(Convert.ToSingle(holeDepth)));

                        // Open-hole rows (barefoot with abbreviated columns, 裸眼 otherwise) are
                        // read but not drawn. count is reset after each drawn casing so that
                        // overlap shifts do not carry over between casings.
                        if (isEng)
                        {
                            if (casingName.Trim() != "barefoot")
                            {
                                DrawLine(diameterValue, settingDepthValue, "Φ" + casingDiameter.Trim(), cementDepthValue, holeDepthValue, lengthValue, maxDepthValue, picture, "Cement Return To:" + cementDepth + " m", drillDiameter, holeDepth);
                                count = 0;
                            }
                        }
                        else
                        {
                            if (casingName.Trim() != "裸眼")
                            {
                                DrawLine(diameterValue, settingDepthValue, "Φ" + casingDiameter.Trim(), cementDepthValue, holeDepthValue, lengthValue, maxDepthValue, picture, "水泥上返至:" + cementDepth + " m", drillDiameter, holeDepth);
                                count = 0;
                            }
                        }
                    }
                }

                // Emptied so the next call's overlap check does not see depths from this drawing;
                // this step is skipped when an exception is thrown.
                dep.Clear();
            }
            catch (Exception ex)
            {
                // Only the first failure on this instance shows an error box; later ones just
                // raise mark. The image is still returned with whatever was drawn before the
                // failure.
                if (mark == 0)
                {
                    MessageManager.ErrorManagerBox.Show("ECSC0240001E", ex);

                }
                mark++;
            }

            return picture;
        }

        /// <summary>
        /// 通过参数画线
        /// </summary>
        /// <param name="width">外径</param>
        /// <param name="settingDepth">下入深度</param>
        /// <param name="label">外径描述</param>
        /// <param name="top">顶深</param>
        /// <param name="bottom">底深</param>
        /// <param name="length"></param>
        /// <param name="depth">最大深度</param>
        /// <param name="image">图片</param>
        /// <param name="cementLabel"></param>
        /// <param name="sDrillDiameter"></param>
        /// <param name="currentDepth"></param>
        private void DrawLine(int width, int settingDepth, string label, int top, int bottom, int length, int depth, Image image, string cementLabel, string sDrillDiameter, string currentDepth)
        {
            // locationx1 ends up as this casing's column offset, while locationy1 stays 0, so the
            // vertical position comes only from the scaled depths.
            int locationx1 = 0;
            int locationy1 = 0;

            decimal scale = 1;

            if (depth != 0)
            {
                // Pixels per depth unit, reserving 100 pixels of the image height; a 600-pixel
                // image and depth 3000 give 500/3000, so 1500 maps to 250 pixels. With depth 0 the
                // values stay unscaled.
                scale = (decimal)(image.Height - 50 - 50) / depth;
            }

            // Convert.ToInt32 on a decimal rounds to the nearest integer, with ties going to the
            // even one, so 250.5 becomes 250.
            settingDepth = Convert.ToInt32(settingDepth * scale);
            top = Convert.ToInt32(top * scale);
            bottom = Convert.ToInt32(bottom * scale);
            length = Convert.ToInt32(length * scale);

            // An earlier casing counts as overlapping when its scaled depth is within 25 pixels
            // either way and its name differs; oil casing rows never count. For example, earlier
            // depths 400 and 700 with a current depth of 385 give count 1.
            if (dep.Count != 0 && settingDepth != 0)
            {
                for (int q = 0; q < dep.Count; q++)
                {
                    if (dep[q] - settingDepth <= 25 && dep[q] - settingDepth >= -25)
                    {
                        if (!casingName.Equals(names[q]) && !casingName.Equals("油套") && !casingName.Equals("production casing"))
                            count++;
                    }
                }
            }

            // Zero-depth casings are not recorded, so they never cause shifts for later casings.
            if (settingDepth != 0)
            {
                dep.Add(settingDepth);
                names.Add(casingName);
            }
            // The first translation is by (0, 0) and the final reset reverses the second, so each
            // call leaves the graphics origin where it found it.
            graphics.TranslateTransform(locationx1, locationy1);
            // A dotted line runs from the origin down to the setting depth, then a solid
            // horizontal line crosses the full width at the top; both are drawn before the column
            // shift.
            pen.DashStyle = DashStyle.Dot;
            PutLine(0, 0, settingDepth, 90);
            pen.DashStyle = DashStyle.Solid;
            PutLine(0, 0, picture.Width, 0);

            // Only the first oil casing row gets a new column. Later ones reuse its column and
            // depth, and their label is appended to the stored one, so Φ177.8 then Φ139.7 gives
            // Φ177.8+Φ139.7, drawn at the first one's depth.
            if (casingName.Equals("油套") || casingName.Equals("production casing"))
            {
                oilCasingCount++;
                if (oilCasingCount == 1)
                {
                    casingCount++;
                    locationx1 = casingCount * 10;
                    oilCasing.position = locationx1;
                    oilCasing.label = label;
                    oilCasing.currentDepth = currentDepth;
                    oilCasing.depth = settingDepth;
                }
                else
                {
                    locationx1 = oilCasing.position;
                    label = oilCasing.label + "+" + label;
                    oilCasing.label = label;
                    currentDepth = oilCasing.currentDepth;
                    settingDepth = oilCasing.depth;
                }
            }
            else
            {
                // Columns are 10 pixels apart, so the third casing drawn sits at x = 30.
                casingCount++;
                locationx1 = casingCount * 10;
            }

            graphics.TranslateTransform(locationx1, locationy1);
            PutLine(0, 0, settingDepth, 90);

            if (!casingName.Equals("油套") || !casingName.Equals("production casing") || casingCount < 2)
            {
                // Eleven horizontal lines, growing from 0 to 10 pixels long, form a small triangle
                // ending at the scaled hole depth.
                for (int j = bottom - 10; j <= bottom; j++)
                {
                    PutLine(0, j, j - bottom + 10, 0);
                }
            }
            // Labels of casings shallower than 130 pixels are drawn at the casing depth. Deeper
            // ones move up 25 pixels per overlapping casing, and a white 200 by 12 rectangle
            // clears whatever lies behind the name label. Depth 400 with count 1 puts the name at
            // y 375 and the drill label at y 362.
            if (settingDepth < 130)
            {
                graphics.DrawString("Φ" + sDrillDiameter, new Font("Tahoma", 8), Brushes.Black, new PointF(15, settingDepth - 13));
                graphics.DrawString(label + "mm" + casingName + "×" + currentDepth + "m", new Font("Tahoma", 8), Brushes.Black, new PointF(15, settingDepth));
            }
            else
            {
                graphics.DrawString("Φ" + sDrillDiameter, new Font("Tahoma", 8), Brushes.Black, new PointF(15, (settingDepth - 13) - (count * position)));
                graphics.FillRectangle(Brushes.White, 15, settingDepth - (count * position), 200, 12);
                graphics.DrawString(label + "mm" + casingName + "×" + currentDepth + "m", new Font("Tahoma", 8), Brushes.Black, new PointF(15, settingDepth - (count * position)));
            }
            graphics.TranslateTransform(-locationx1, -locationy1);
        }

        /// <summary>
        /// 画线
        /// </summary>
        /// <param name="startX"></param>
        /// <param name="startY"></param>
        /// <param name="length"></param>
        /// <param name="degree"></param>
        private void PutLine(int startX, int startY, int length, int degree)
        {
            // Converts the angle from degrees to radians and takes the cosine and sine, so 0
            // degrees draws rightward and 90 degrees draws downward in image coordinates; length
            // 200 at 90 degrees ends at (startX, startY + 200).
            int endX = 0;
            int endY = 0;

            endX = Convert.ToInt32(length * Math.Cos(0.017453292222222222 * degree)) + startX;
            endY = Convert.ToInt32(length * Math.Sin(0.017453292222222222 * degree)) + startY;
            graphics.DrawLine(pen, startX, startY, endX, endY);
        }
    }
}
