/*
 * Holds one curve point as two floats, a progress value and a depth, each read and written through
 * its own property.
 */
using System;

namespace WellStructChart
{
    class CurveInfo
    {
        //类变量
        private float progress;
        private float deepness;
        //类属性
        public float Progress
        {
            get { return progress; }
            set { progress = value; }
        }
        public float Deepness
        {
            get { return deepness; }
            set { deepness = value; }
        }
    }
}
