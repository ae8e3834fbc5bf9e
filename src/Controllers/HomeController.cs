/*
 * Serves an Infragistics igGrid of products over ASP.NET MVC and receives its edits. Index renders
 * a view with the grid model from CreateProductsGrid, whose DataSourceUrl points the client at
 * GetData_Generic. GetData_Generic rebuilds the same model, attaches the product list and returns
 * the grid's JSON. Row edits are posted to SaveChanges_Generic through the grid's UpdateUrl, and
 * that action reads the batch with GetGridTransactions from the ig_transactions form field.
 * GetDistict_Generic turns product groups into key/value pairs for a view.
 */
using igGrid_EditingEvents.Models;
using igGrId_EditingEvents.Models;
using Infragistics.Web.Mvc;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace igGrid_EditingEvents.Controllers
{
    public class HomeController : Controller
    {
        /// <summary>
        /// Form field name under which the client grid posts its serialized transactions; only
        /// GetGridTransactions reads it.
        /// </summary>
        private const string c_IgFormDataKey = "ig_transactions";
        /// <summary>
        /// Each controller instance builds its own product and group lists from their constructors,
        /// so the data does not carry over from one instance to another.
        /// </summary>
        ProductList pl = new ProductList();
        ProductGroupList pgl = new ProductGroupList();
        public ActionResult Index()
        {
            GridModel gridModel = CreateProductsGrid();
            return View(gridModel);
        }

        /// <summary>
        /// Rebuilds the grid model so the column and feature setup matches what Index rendered,
        /// then supplies the data; with no layout it returns the root grid's data, otherwise path
        /// and layout are passed on to GetData.
        /// </summary>
        public JsonResult GetData_Generic(string path, string layout)
        {
            GridModel gridModel = CreateProductsGrid();
            gridModel.DataSource = pl.GetProductList();
            if (layout == null)
            {
                return gridModel.GetData();
            }
            else
            {
                return gridModel.GetData(path, layout);
            }
        }

        public ActionResult GetDistict_Generic(string path, string filter)
        {
            // Each group becomes a pair with the id as Key and the code as Value, e.g. group 2
            // gives Key 2, Value "Ball Bearings".
            IList<ComboDataViewModel> data = new List<ComboDataViewModel>();
            foreach (ProductGroup p in pgl.GetProductGroupList())
                {
                    data.Add(new ComboDataViewModel(p.ProductGroupId, p.ProductGroupCode));
                }
            return View(data.AsQueryable());
        }


        //Generic method to allow save of changes from client grid to server side grid. If you want to make this process specific to your server table then copy this method and change default parameter values to specific grid name and/or model
        [HttpPost]
        public ActionResult SaveChanges_Generic(string path, string a_TableProperty)
        {
            // Rows come back as JObject, so their fields are enumerated as name/token pairs rather
            // than bound to Product.
            List<Transaction<JObject>> transactions = GetGridTransactions(this);



            foreach (Transaction<JObject> t in transactions)
            {
                foreach (KeyValuePair<string, JToken> token in t.row)
                {
                    // Only a property named StartDate is acted on, by writing its value to the
                    // console; other properties are passed over and nothing is stored.
                    if (token.Key == "StartDate")
                    {

                        Console.WriteLine(token.Value);
                    }
                   

                }
            }

            // Answers with a fixed success object whatever the transactions held; AllowGet lets
            // the result also be returned to GET requests.
            return new JsonResult()
            {
                Data = new { success = true, text = "Successful" },
                JsonRequestBehavior = JsonRequestBehavior.AllowGet

            };
        }

        private GridModel CreateProductsGrid()
        {
            GridModel gridModel = new GridModel();
            // Set the url that provides data.
            gridModel.DataSourceUrl = Url.Action("GetData_Generic", "Home");
            // Set a unique Id for the igGrid.
            gridModel.ID = "grid1";
            // Layouts and columns are listed by hand below, so only the columns added here appear
            // in the grid.
            gridModel.AutoGenerateLayouts = false;
            gridModel.AutoGenerateColumns = false;
            gridModel.AutoCommit = true; // Switch off AutoCommit to postbatch in demo
            gridModel.Width = "800px";
            gridModel.Height = "400px";
            // Names the Product property Id as the row key; the Id column is made read-only below
            // so this key can't be edited.
            gridModel.PrimaryKey = "Id";


            #region // NOTE: Setup column definitions for the grid component.
            GridColumn col = new GridColumn("Id", "Id", "number", "auto");
            gridModel.Columns.Add(col);

            col = new GridColumn("Field0", "Field0", "string", "auto");
            gridModel.Columns.Add(col);

            col = new GridColumn("Field1", "Field1", "number", "auto");
            // Shows ten decimal places, matching the scale of the seeded values 1.0000000000.
            col.Format = "0.0000000000";
            // The ${Field1} placeholder is filled with the cell value on the client, and the div
            // right-aligns it.
            col.Template = "<div style='text-align: right;'>${" + col.Key + "}</div>";
            gridModel.Columns.Add(col);

            col = new GridColumn("Field2", "Field2", "number", "auto");
            col.Format = "0.0000000000";
            col.Template = "<div style='text-align: right;'>${" + col.Key + "}</div>";
            gridModel.Columns.Add(col);

            // The two bool columns are hidden but still carried with each row, so client code can
            // read the per-row read-only flags.
            col = new GridColumn("Field1ReadOnly", "Field1ReadOnly", "bool", "auto");
            col.Hidden = true;
            gridModel.Columns.Add(col);

            col = new GridColumn("Field2ReadOnly", "Field2ReadOnly", "bool", "auto");
            col.Hidden = true;
            gridModel.Columns.Add(col);

            GridUpdating updating = new GridUpdating();
            updating.EditMode = GridEditMode.Row;
            updating.EnableAddRow = true;
            // The anonymous object adds a_TableProperty=Products to the generated URL, which binds
            // to the a_TableProperty parameter of SaveChanges_Generic.
            gridModel.UpdateUrl = Url.Action("SaveChanges_Generic", "Home", new { a_TableProperty = "Products" });
            gridModel.Features.Add(updating);
            ColumnUpdatingSetting setting = new ColumnUpdatingSetting();
            setting.ColumnKey = "Id";
            setting.ReadOnly = true;
            updating.ColumnSettings.Add(setting);
            setting = new ColumnUpdatingSetting();
            setting.ColumnKey = "Field0";
            setting.ReadOnly = false;
            updating.ColumnSettings.Add(setting);
            setting = new ColumnUpdatingSetting();
            setting.ColumnKey = "Field1";
            setting.ReadOnly = false;
            setting.NumericEditorOptions.ReadOnly = false;
            updating.ColumnSettings.Add(setting);
            setting = new ColumnUpdatingSetting();
            setting.ColumnKey = "Field2";
            setting.ReadOnly = false;
            setting.NumericEditorOptions.ReadOnly = false;
            // Field2 must hold a value before a row edit is accepted.
            setting.Required = true;
            updating.ColumnSettings.Add(setting);
            #endregion // NOTE: Setup column definitions for the grid component.

            #region // NOTE: Setup virtualization & paging for the grid component.
            // Rows are rendered as the user scrolls rather than all at once, while every column is
            // rendered.
            gridModel.RowVirtualization = true;
            gridModel.ColumnVirtualization = false;
            gridModel.VirtualizationMode = VirtualizationMode.Continuous;
            #endregion // NOTE: Setup virtualization & paging for the grid component.

            return gridModel;
        }



        /// <summary>
        /// Gets all of the grid transactions to be submitted.
        /// </summary>
        /// <param name="a_Controller">The controller whose request holds the transactions.</param>
        /// <returns></returns>
        public static List<Transaction<JObject>> GetGridTransactions(Controller a_Controller)
        {
            // Fixes the row type to JObject so callers get each row as loose JSON.
            return GetGridTransactions<JObject>(a_Controller);
        }

        /// <summary>
        /// Gets all of the grid transactions to be submitted.
        /// </summary>
        /// <typeparam name="T"> The target type of the grid.</typeparam>
        /// <param name="a_Controller">The controller whose request holds the transactions.</param>
        /// <returns></returns>
        public static List<Transaction<T>> GetGridTransactions<T>(Controller a_Controller) where T : class
        {
            // Sets the GenerateCompactJSONResponse entry in the controller's ViewData as part of
            // reading the batch.
            a_Controller.ViewData["GenerateCompactJSONResponse"] = true;
            // Deserializes the JSON array from the ig_transactions form field into one Transaction
            // per client change.
            return JsonConvert.DeserializeObject<List<Transaction<T>>>(a_Controller.HttpContext.Request.Form[c_IgFormDataKey]);
            
        }
    }
}
