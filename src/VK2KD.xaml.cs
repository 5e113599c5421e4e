/*
 * Code-behind for a WPF document that lists summed order quantities per customer, item and colour,
 * and exports that list to Excel. SetUp must run first, because it takes the connection,
 * parameters and proxy from the passed dictionary and builds the data and report helpers. The
 * query button fills the shared setUI DataSet and binds it to MasterData. The report button hands
 * that same setUI to the report, so an export shows the last query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using ReflectionStudio.Core.Events;
using ReflectionStudio.Core.Helpers;
using ReflectionStudio.Components.UserControls;
using System.Windows;
using System.Windows.Controls;
namespace WPFExcelReport
{
    public partial class VK2KD : DocumentBase
    {

        public OracleConnection OracleDB;
        public OracleCommand orlReadCommand =new OracleCommand();
        public ObvezoReptServBLClient proxy;
        Dictionary<string, object> dicParamater;
        public DataSet dsResult;
        public DataSet setUI;
        private VK2KDData m_Data;
        private VK2KDData m_DataX;
        private VK2KDReport m_rpt;
        public DataSet dsParamaters;

        #region 1、构造函数
        public VK2KD()
        {
            InitializeComponent();
            this.Name = "客户订单排名";
        }
        #endregion

        #region 2、设定传入参数

        public override void SetUp(Dictionary<string, object> dicParamater)
        {
            // A setUI resource from the XAML is reused when one exists; otherwise a fresh DataSet
            // keeps setUI non-null for the query and the report.
            setUI = (DataSet)TryFindResource("setUI");
            if (setUI == null)
            {
                setUI = new DataSet();
            }

            base.SetUp(dicParamater);

            //In addition, initiate the designer's fields with the passed dic paramaters
            InitializeComponent();

            this.dicParamater = dicParamater;

            // A missing key or a value of the wrong type throws here, so the caller must supply
            // OracleDB, dsParamaters and proxy.
            OracleDB = (OracleConnection)dicParamater["OracleDB"];
            dsParamaters = (DataSet)dicParamater["dsParamaters"];
            proxy = (ObvezoReptServBLClient)dicParamater["proxy"];

            orlReadCommand = OracleDB.CreateCommand();
            orlReadCommand.Parameters.Add("OrdNum", OracleType.NVarChar).Value = "";

            // 数据层
            m_Data = new VK2KDData();
            m_Data.OracleDB = OracleDB;
            m_Data.proxy = proxy;

            #region 报表参数
            m_rpt = new VK2KDReport(dicParamater);
            #endregion

        }
        #endregion

        #region 3、双击事件
        private void ItemsControls_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }
        #endregion

        private void InitDataBinding()
        {
            try
            {
                // Dropping whole tables, not just their rows, lets the merge below rebuild setUI
                // with whatever schema the query returns.
                setUI.Tables.Clear();
                setUI.AcceptChanges();
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }
        }

        #region 5、 查询按钮
        private void btnQuery_Click(object sender, RoutedEventArgs e)
        {
            // 清空内存表
            InitDataBinding();

            try
            {
                DataSet dsResult;

                using (new LongOperation(this, "读取符合条件的记录"))
                {
                    dsResult = m_Data.BuildData();
                    // 把查找出的记录赋给主界面
                    setUI.Clear();
                    // BuildData logs its own errors and returns an empty set, so a failed read
                    // leaves setUI empty instead of throwing.
                    setUI.Merge(dsResult);

                    this.MasterData.DataContext = setUI;
                }
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }
        }
        #endregion
        #region 6、输出报表
        private void btnReport_Click(object sender, RoutedEventArgs e)
        {
            // This instance is built with the full dictionary and supplies the exAgent that the
            // report writes through.
            m_DataX = new VK2KDData(dicParamater);
            m_DataX.OracleDB = OracleDB;
            m_DataX.proxy = proxy;

            m_rpt.exAgent = m_DataX.exAgent;
            // The report reads the VKPOS table of this set, so the query button should run before
            // the export.
            m_rpt.dsSource = setUI;
            m_rpt.REPORT2EXCEL("EXCEL");
        }
        #endregion

    }
}
