// Stand-in for the outside grid library: its grid model, with only the members that the site calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    public enum VirtualizationMode
    {
        Continuous
    }

    /// <summary>
    /// Describes one grid: the page renders it through <see cref="GridHelper"/>, and the data actions
    /// answer with its rows.
    /// </summary>
    public class GridModel
    {
        public string ID { get; set; }
        public string DataSourceUrl { get; set; }
        public string UpdateUrl { get; set; }
        public string PrimaryKey { get; set; }
        public string Width { get; set; }
        public string Height { get; set; }
        public bool AutoGenerateColumns { get; set; }
        public bool AutoGenerateLayouts { get; set; }
        public bool AutoCommit { get; set; }
        public bool RowVirtualization { get; set; }
        public bool ColumnVirtualization { get; set; }
        public VirtualizationMode VirtualizationMode { get; set; }
        public List<GridColumn> Columns { get; } = new List<GridColumn>();
        public List<GridFeature> Features { get; } = new List<GridFeature>();
        public IQueryable DataSource { get; set; }

        /// <summary>
        /// Returns all the rows of the DataSource.
        /// </summary>
        public JsonResult GetData()
        {
            return Records(DataSource);
        }

        /// <summary>
        /// Returns the rows held in the property a_Layout of the DataSource row whose primary key is
        /// the value after the last ':' of a_Path (as in "grid1:3"); no rows when there is no such
        /// row or property.
        /// </summary>
        public JsonResult GetData(string a_Path, string a_Layout)
        {
            string key = a_Path.Substring(a_Path.LastIndexOf(':') + 1);
            object parent = DataSource.Cast<object>().FirstOrDefault(r => Convert.ToString(r.GetType().GetProperty(PrimaryKey).GetValue(r)) == key);
            PropertyInfo layout = parent?.GetType().GetProperty(a_Layout);
            return Records(layout == null ? new object[0] : (IEnumerable)layout.GetValue(parent));
        }

        private static JsonResult Records(IEnumerable a_Rows)
        {
            List<object> rows = a_Rows.Cast<object>().ToList();
            return new JsonResult
            {
                Data = new { Records = rows, TotalRecordsCount = rows.Count },
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }
    }

    /// <summary>
    /// One column of the grid; the unset optional values are left out of the client's options.
    /// </summary>
    public class GridColumn
    {
        public string Key { get; set; }
        public string HeaderText { get; set; }
        public string DataType { get; set; }
        public string Width { get; set; }
        public string Format { get; set; }
        public string Template { get; set; }
        public bool? Hidden { get; set; }

        public GridColumn(string a_Key, string a_HeaderText, string a_DataType, string a_Width)
        {
            Key = a_Key;
            HeaderText = a_HeaderText;
            DataType = a_DataType;
            Width = a_Width;
        }
    }
}
