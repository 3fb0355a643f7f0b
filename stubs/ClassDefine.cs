// Stand-in for the host platform's ClassDefine library: the types through which the host
// loads a component and serves it data. Only the members that WellStructChart uses.
using System;
using System.Windows.Forms;

namespace ClassDefine
{
    /// <summary>
    /// 构件接口：宿主程序通过它创建、配置、放置并启动构件
    /// </summary>
    public interface IComponent
    {
        int GetHandle();
        int GetHeight();
        int GetLeft();
        int GetTop();
        bool GetVisible();
        int GetWidth();
        string Initialize(string Parameter);
        void Position(int Left, int Top);
        void Redraw();
        void Resize(int Width, int Height);
        void SetContainer(Control Container);
        void SetHandle(int Handle);
        string SetPropertyValue(string PropertyName, object PropertyValue);
        void SetVisible(bool Visible);
    }

    /// <summary>
    /// 查询事件参数：数据源标识及其查询条件
    /// </summary>
    public class QueryDataEventArgs : EventArgs
    {
        public QueryDataEventArgs(string dataSourceName, string whereCondition)
        {
            DataSourceName = dataSourceName;
            WhereCondition = whereCondition;
        }

        public string DataSourceName { get; private set; }
        public string WhereCondition { get; private set; }
    }

    public delegate void QueryDataDelegate(object sender, QueryDataEventArgs e);

    /// <summary>
    /// 数据源管理者接口
    /// </summary>
    public interface IDataSourceManager
    {
        event QueryDataDelegate QueryDataEvent;
        object GetDataSource(string dataSourceId);
        QueryDataEventArgs getQueryCondition(string dataSourceId);
    }
}
