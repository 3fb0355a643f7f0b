/*
 * Hosts a chart built from up to three tables that a data source manager supplies: well data,
 * reality data and design data. From the designer layout, panel1 is docked left with a splitter
 * and panel2 fills the rest. The host must call SetPropertyValue to set the three source ids and
 * the manager, then SetContainer, and then Initialize. Initialize reads the tables and subscribes
 * to the manager's query event, whose handler reloads a matching table. Both paths end in
 * addControl, which puts a WellCurve in panel2 and then a WellStructDisplay in panel1. The curve
 * is built first because its MaxDepth feeds the well display.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ClassDefine;
using MessageManager;
using Global;

namespace WellStructChart
{
    public partial class WellStructChart : UserControl, IComponent
    {
        #region 类变量
        //井结构显示控件
        private WellStructDisplay wellStructDisplay;
        //曲线控件
        private WellCurve curve;
        //井基本信息数据表
        private DataTable wellData;
        //设计数据表
        private DataTable designData;
        //实际数据表
        private DataTable realityData;
        //容器
        private Control _container = null;
        //井基本信息数据是否为空
        private bool wellDataIsNull;
        //设计数据是否为空
        private bool designDataIsNull;
        //实际数据是否为空
        private bool realityDataIsNull;

        /// <summary>
        /// Filled from the well source's where condition, for example "name=W1" gives "W1". When
        /// not empty, it prefixes the curve's horizontal title as "W1-" followed by the title.
        /// </summary>
        private string wellName = "";

        //数据源
        private BindingSource source;
        
        //无触发时实际距钻台最大深度
        private float maxDepth;
        #endregion

        #region 公开属性
        //横坐标标题
        private string horizonTitle = "";
        public string HorizonTitle
        {
            get { return horizonTitle; }
            set { horizonTitle = value; }
        }
        //纵坐标标题
        private string verticalTitle = "";
        public string VerticalTitle
        {
            get { return verticalTitle; }
            set { verticalTitle = value; }
        }
        //设计名称
        private string designName = "";
        public string DesignName
        {
            get { return designName; }
            set { designName = value; }
        }
        //实际名称
        private string realityName = "";
        public string RealityName
        {
            get { return realityName; }
            set { realityName = value; }
        }

        private string _wellDataSourceId;
        /// <summary>
        /// Used both to fetch the table from the manager and to match the DataSourceName of
        /// incoming query events; the same holds for the two ids below.
        /// </summary>
        public string wellDataSourceId 
        {
          get { return _wellDataSourceId; }
          set { _wellDataSourceId = value; }
        }

        private string _realityDataSourceId;
        public string realityDataSourceId 
        {
          get { return _realityDataSourceId; }
          set { _realityDataSourceId = value; }
        }

        private string _designDataSourceId;
        public string designDataSourceId 
        {
          get { return _designDataSourceId; }
          set { _designDataSourceId = value; }
        }

        private IDataSourceManager _dataSourceManager;
        /// <summary>
        /// Must be set before Initialize; without it Initialize returns "false" and no query events
        /// are received.
        /// </summary>
        public IDataSourceManager dataSourceManager 
        {
          get { return _dataSourceManager; }
          set { _dataSourceManager = value; }
        }
        #endregion

        #region 类构造
        /// <summary>
        /// Only builds the empty panels; nothing is drawn until Initialize or a query event reaches
        /// addControl.
        /// </summary>
        public WellStructChart()
        {
            InitializeComponent();
        }
        #endregion

        #region 数据源管理者接口
        //得到井身面板接口传送的数据集
        private void dataSourceManager_QueryData(object sender, QueryDataEventArgs e)
        {
          // Events for any other data source are ignored. If two ids are equal, one event reloads
          // each table that shares that id.
          if(e.DataSourceName == this.wellDataSourceId||e.DataSourceName == this.realityDataSourceId||e.DataSourceName == this.designDataSourceId)
          {
            // Only a previously set well name is replaced, and only by a where condition that
            // holds '='. The text after the first '=' becomes the name.
            if (this.wellName != string.Empty && e.WhereCondition.Contains("="))
              this.wellName = e.WhereCondition.Split('=')[1];

            if (e.DataSourceName == this.wellDataSourceId)
            {
              // When the lookup returns null, wellData keeps its earlier table, so the redraw
              // below reuses old data; the reality and design branches behave the same way.
              source = (BindingSource)dataSourceManager.GetDataSource(this.wellDataSourceId);
              if (source != null)
              {
                this.wellData = (DataTable)source.DataSource;
              }
            }
            if (e.DataSourceName == this.realityDataSourceId)
            {
              source = (BindingSource)dataSourceManager.GetDataSource(this.realityDataSourceId);
              if (source != null)
              {
                this.realityData = (DataTable)source.DataSource;
              }
            }
            if (e.DataSourceName == this.designDataSourceId)
            {
              source = (BindingSource)dataSourceManager.GetDataSource(this.designDataSourceId);
              if (source != null)
              {
                this.designData = (DataTable)source.DataSource;                
              }
            }
            // Rebuilds both views after every matching event. Its result string is discarded here.
            addControl();
          }
        }
        #endregion

        #region IComponent接口
        /// <summary>
        /// 获得窗口句柄
        /// </summary>
        /// <returns></returns>
        public int GetHandle()
        {
            // Reading Handle creates the window handle if it does not exist yet.
            return (int)this.Handle;
        }
        /// <summary>
        /// 获得构件高度
        /// </summary>
        /// <returns></returns>
        public int GetHeight()
        {
            return this.Height;
        }
        /// <summary>
        /// 获得构件左坐标
        /// </summary>
        /// <returns></returns>
        public int GetLeft()
        {
            return this.Left;
        }
        /// <summary>
        /// 获得构件顶部坐标
        /// </summary>
        /// <returns></returns>
        public int GetTop()
        {
            return this.Top;
        }
        /// <summary>
        /// 获得构件可见性
        /// </summary>
        /// <returns></returns>
        public bool GetVisible()
        {
            return this.Visible;
        }
        /// <summary>
        /// 获得构件宽度
        /// </summary>
        /// <returns></returns>
        public int GetWidth()
        {
            return this.Width;
        }
        /// <summary>
        /// 赋值构件初始值
        /// </summary>
        /// <param name="Parameter"></param>
        public string Initialize(string Parameter)
        {
            // Possible results are a localized message when no container is set, "false" without a
            // manager, "" when no source is found, and otherwise whatever addControl returns.
            string returnValue = "";
            // SetContainer must have been called first, or only the message box is shown.
            if (_container == null)
            {
              MessageManager.NormalManagerBox.Show(GlobalResource.GetResourceValue(GlobalCulture.CurrentCulture, "WellStructChart.WellStructChart", "Message394"), GlobalResource.GetResourceValue(GlobalCulture.CurrentCulture, "WellStructChart.WellStructChart", "Message395"), MessageManager.NormalManagerButtons.OK);
                returnValue = GlobalResource.GetResourceValue(GlobalCulture.CurrentCulture, "WellStructChart.WellStructChart", "newMessage76");
            }
            else
            {
                this.Parent = _container;
                this.Dock = DockStyle.Fill;
                if (dataSourceManager != null)
                {
                  // Adds the handler on each call to Initialize, so later queries on the three
                  // sources redraw this control.
                  dataSourceManager.QueryDataEvent += new QueryDataDelegate(dataSourceManager_QueryData);

                  source = (BindingSource)dataSourceManager.GetDataSource(wellDataSourceId);
                  // Because of short-circuit evaluation, WhereCondition is only read when the well
                  // source exists.
                  QueryDataEventArgs queryCondition = dataSourceManager.getQueryCondition(wellDataSourceId);
                  if (source == null || !queryCondition.WhereCondition.Contains("="))
                  {
                    this.wellName = string.Empty;
                  }
                  else
                    this.wellName = queryCondition.WhereCondition.Split('=')[1];

                  if (source != null)
                    this.wellData = (DataTable)source.DataSource;

                  // The shared source field is reused for each lookup, so after this block it
                  // refers to the design lookup.
                  source = (BindingSource)dataSourceManager.GetDataSource(this.realityDataSourceId);
                  if (source != null)
                  {
                    this.realityData = (DataTable)source.DataSource;
                  }

                  source = (BindingSource)dataSourceManager.GetDataSource(this.designDataSourceId);
                  if (source != null)
                    this.designData = (DataTable)source.DataSource;

                  // source now holds the design lookup. The first draw happens when any of the
                  // three sources exists; without any, "" is returned.
                  if (source != null || this.wellData != null || this.realityData != null)
                  {
                    returnValue = this.addControl();
                  }
                }
                else
                  returnValue = "false";
            }
            return returnValue;
        }
        /// <summary>
        /// 设置构件的左、顶坐标）
        /// </summary>
        /// <param name="Left"></param>
        /// <param name="Top"></param>
        public void Position(int Left, int Top)
        {
            this.Left = Left;
            this.Top = Top;
        }
        public void Redraw()
        {
            this.Refresh();
        }
        /// <summary>
        /// 设置构件的宽高
        /// </summary>
        /// <param name="Width"></param>
        /// <param name="Height"></param>
        public new void Resize(int Width, int Height)
        {
            // The new modifier hides the inherited Resize event member. Setting Width and Height
            // still triggers the control's normal resize and layout, which re-lays out the docked
            // panels.
            this.Width = Width;
            this.Height = Height;
        }
        /// <summary>
        /// 设置构件的容器对象
        /// </summary>
        /// <param name="Container"></param>
        public void SetContainer(System.Windows.Forms.Control Container)
        {
            // A null argument is ignored and any earlier container is kept.
            if (Container != null)
                _container = Container;
        }
        /// <summary>
        /// 存储构件使用的窗口句柄
        /// </summary>
        /// <param name="Handle"></param>
        public void SetHandle(int Handle)
        {

        }
        /// <summary>
        /// 设置构件属性的值
        /// </summary>
        /// <param name="PropertyName"></param>
        /// <param name="PropertyValue"></param>
        /// <returns></returns>
        public string SetPropertyValue(string PropertyName, object PropertyValue)
        {
            string returnValue = "";
            // Returns null, not "false", when either argument is null. Names are matched
            // case-insensitively through ToLower, so "WellDataSourceId" works too.
            if (PropertyName == null || PropertyValue == null)
                return null;
            switch (PropertyName.ToLower())
            {
                case "welldatasourceid":
                    wellDataSourceId = PropertyValue.ToString();
                    returnValue = "true";
                    break;
                case "realitydatasourceid":
                    realityDataSourceId = PropertyValue.ToString();
                    returnValue = "true";
                    break;
                case "designdatasourceid":
                    designDataSourceId = PropertyValue.ToString();
                    returnValue = "true";
                    break;
                case "verticaltitle":
                    verticalTitle = PropertyValue.ToString();
                    returnValue = "true";
                    break;
                case "horizontitle":
                    horizonTitle = PropertyValue.ToString();
                    returnValue = "true";
                    break;
                case "designname":
                    designName = PropertyValue.ToString();
                    returnValue = "true";
                    break;
                case "realityname":
                    realityName = PropertyValue.ToString();
                    returnValue = "true";
                    break;
                case "datasourcemanager":
                    // A value that is not an IDataSourceManager makes this cast throw
                    // InvalidCastException.
                    dataSourceManager = (IDataSourceManager)PropertyValue;
                    returnValue = "true";
                    break;
                default:
                    returnValue = "false";
                    break;
            }
            return returnValue;
        }
        /// <summary>
        /// 设置构件可见性
        /// </summary>
        /// <param name="Visible"></param>
        public void SetVisible(bool Visible)
        {
            this.Visible = Visible;
        }


        #endregion

        #region 私有方法
        //添加井结构和曲线的控件
        private string addControl()
        {
            // A table counts as empty when it is null or has zero rows. The three flags are
            // recomputed on every call.
            if (wellData != null && wellData.Rows.Count > 0)
                wellDataIsNull = false;
            else
                wellDataIsNull = true;
            if (realityData != null && realityData.Rows.Count > 0)
                realityDataIsNull = false;
            else
                realityDataIsNull = true;
            if (designData != null && designData.Rows.Count > 0)
                designDataIsNull = false;
            else
                designDataIsNull = true;

            // With all three empty, the localized message is returned and both panels keep what
            // they showed before.
            if (wellDataIsNull && realityDataIsNull && designDataIsNull)
            {
                return GlobalResource.GetResourceValue(GlobalCulture.CurrentCulture, "WellStructChart.WellStructChart", "newMessage77");
            }
            else
            {
                // The curve is built if either curve table has rows. Both tables are passed even
                // when one of them is null or empty.
                if (!realityDataIsNull || !designDataIsNull)
                {
                    curve = new WellCurve();
                    curve.RealityCurveData = realityData;
                    curve.DesignCurveData = designData;
                    if (!string.IsNullOrEmpty(wellName))
                    {
                        curve.HorizonTitle = wellName + "-" + horizonTitle;//关联井名称并重新设置标题行
                    }
                    else
                    {
                        curve.HorizonTitle = horizonTitle;
                    }
                    curve.VerticalTitle = verticalTitle;
                    curve.RealityName = realityName;
                    curve.DesignName = designName;
                    curve.Dock = DockStyle.Fill;
                    // Disposing a child also removes it from panel2.Controls, so the loop stops
                    // once the panel is empty.
                    while (panel2.Controls.Count > 0)
                        panel2.Controls[0].Dispose();
                    panel2.Controls.Clear();
                    panel2.Controls.Add(curve);
                    // With only well data present this line is skipped, and maxDepth keeps its
                    // value from an earlier call, or 0 on the first call.
                    maxDepth = curve.MaxDepth;
                }
                if (!wellDataIsNull)
                {
                    // Only drops the field reference; the curve control stays in panel2.
                    curve = null;
                    wellStructDisplay = new WellStructDisplay(wellData);
                    wellStructDisplay.Dock = DockStyle.Fill;
                    // Set before the display is added to panel1, because the display draws from
                    // its Resize handler and reads MaxDepth there.
                    wellStructDisplay.MaxDepth = maxDepth;
                    while (panel1.Controls.Count > 0)
                        panel1.Controls[0].Dispose();
                    panel1.Controls.Clear();
                    panel1.Controls.Add(wellStructDisplay);
                }
              // Returned even when only one of the two panels was rebuilt.
              return "true";
            }
        }
        #endregion
    }
}
