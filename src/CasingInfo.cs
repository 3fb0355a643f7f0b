/*
 * Holds one casing's drawing data: a depth as text for labels, an integer depth, a label and a
 * horizontal position. DrawWellPicture keeps one instance for the oil casing, so later oil-casing
 * rows reuse the first one's column, label and depth.
 */
using System;

namespace WellStructChart
{
    /// <summary>
    /// 功能描述：套管信息类
    /// </summary>
    public class CasingInfo
    {
        /// <summary>
        /// In DrawWellPicture, currentDepth holds the unscaled hole depth text, depth a setting
        /// depth already scaled to pixels, and position the column's x offset at 10 pixels per
        /// casing.
        /// </summary>
        private String sCurrentDepth;  //当前深度
        private int iDepth;     //深度
        private String sLabel;  //套管名称
        private int iPosition;  //所占位置

        /// <summary>
        /// 当前深度
        /// </summary>
        public String currentDepth
        {
            set
            {
                this.sCurrentDepth = value;
            }
            get
            {
                return this.sCurrentDepth;
            }
        }

        /// <summary>
        /// 深度
        /// </summary>
        public int depth
        {
            set
            {
                this.iDepth = value;
            }
            get
            {
                return this.iDepth;
            }
        }

        /// <summary>
        /// 套管名称
        /// </summary>
        public string label
        {
            set
            {
                this.sLabel = value;
            }
            get
            {
                return this.sLabel;
            }
        }

        /// <summary>
        /// 所占位置
        /// </summary>
        public int position
        {
            set
            {
                this.iPosition = value;
            }
            get
            {
                return this.iPosition;
            }
        }


    }
}
