// Stand-in for the outside grid library: its view helper, which writes the grid's client options.
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace Infragistics.Web.Mvc
{
    public static class GridHelperExtensions
    {
        /// <summary>
        /// Gives a view the grid helper, as in Html.Infragistics().Grid(Model).
        /// </summary>
        public static GridHelper Infragistics(this HtmlHelper a_Html)
        {
            return new GridHelper();
        }
    }

    public class GridHelper
    {
        private static readonly JsonSerializerSettings s_Settings = new JsonSerializerSettings
        {
            ContractResolver = new CamelCasePropertyNamesContractResolver(),
            NullValueHandling = NullValueHandling.Ignore,
            StringEscapeHandling = StringEscapeHandling.EscapeHtml,
            Converters = { new StringEnumConverter(new CamelCaseNamingStrategy()) }
        };

        /// <summary>
        /// Renders the grid's table and the script that makes it an igGrid with the model's settings.
        /// </summary>
        public IHtmlString Grid(GridModel a_Model)
        {
            string options = JsonConvert.SerializeObject(new
            {
                dataSource = a_Model.DataSourceUrl,
                responseDataKey = "Records",
                primaryKey = a_Model.PrimaryKey,
                a_Model.AutoGenerateColumns,
                a_Model.AutoGenerateLayouts,
                a_Model.AutoCommit,
                a_Model.Width,
                a_Model.Height,
                a_Model.UpdateUrl,
                a_Model.RowVirtualization,
                a_Model.ColumnVirtualization,
                a_Model.VirtualizationMode,
                a_Model.Columns,
                a_Model.Features
            }, s_Settings);
            return new HtmlString($"<table id=\"{a_Model.ID}\"></table>\n<script>$('#{a_Model.ID}').igGrid({options});</script>");
        }
    }
}
