/*
 * Checks the site's Home actions over HTTP and checks ProductList directly. The HTTP facts share
 * one static HttpClient whose base address comes from SITE_URL, so the site must already be
 * running there. The save fact also reads the file named by SITE_LOG. The last fact builds its own
 * ProductList in process and needs neither variable.
 */
using igGrid_EditingEvents.Models;
using igGrId_EditingEvents.Models;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace igGrid_EditingEvents.Tests
{
    /// <summary>
    /// Each Home action asked over HTTP of the site that ./test starts at SITE_URL, whose console
    /// goes to SITE_LOG; then the product rules that the grid's rows rest on.
    /// </summary>
    public class HomeTests
    {
        /// <summary>
        /// If SITE_URL is unset, new Uri(null) throws while the class initializes, so every fact
        /// fails.
        /// </summary>
        private static readonly HttpClient s_Client = new HttpClient { BaseAddress = new Uri(Environment.GetEnvironmentVariable("SITE_URL")) };

        private static Task<string> Get(string a_Url)
        {
            return s_Client.GetStringAsync(a_Url);
        }

        [Fact]
        public async Task IndexRendersTheProductsGrid()
        {
            string page = await Get("/");
            Assert.Contains("<table id=\"grid1\"></table>", page);
            // This expected text follows the order of the anonymous object in GridHelper.Grid and
            // its camel-case names, so reordering those properties breaks the match.
            Assert.Contains("$('#grid1').igGrid({\"dataSource\":\"/Home/GetData_Generic\",\"responseDataKey\":\"Records\",\"primaryKey\":\"Id\"", page);
            Assert.Contains("\"updateUrl\":\"/Home/SaveChanges_Generic?a_TableProperty=Products\"", page);
            // readOnly and required show up only because they are set; GridHelper's
            // NullValueHandling.Ignore drops unset bool? values.
            Assert.Contains("{\"columnKey\":\"Field2\",\"readOnly\":false,\"required\":true", page);
            Assert.Contains("{\"key\":\"Field1\",\"headerText\":\"Field1\",\"dataType\":\"number\"", page);
            Assert.Contains("{\"key\":\"Field2\",\"headerText\":\"Field2\",\"dataType\":\"number\"", page);
        }

        [Fact]
        public async Task GetDataReturnsTheFiftyProducts()
        {
            JObject data = JObject.Parse(await Get("/Home/GetData_Generic"));
            Assert.Equal(50, (int)data["TotalRecordsCount"]);
            // The Ids must be 0 through 49, in that order.
            Assert.Equal(Enumerable.Range(0, 50), data["Records"].Select(r => (int)r["Id"]));
            Assert.All(data["Records"], r => Assert.Equal("Always Editable", (string)r["Field0"]));
        }

        [Fact]
        public async Task GetDataOfAChildLayoutFindsNoRowsInAProduct()
        {
            // The path's key is "3", the text after the last ':'. The expected empty reply means
            // GetData finds no Products property on that row and answers with no rows.
            Assert.Equal("{\"Records\":[],\"TotalRecordsCount\":0}", await Get("/Home/GetData_Generic?path=grid1:3&layout=Products"));
        }

        [Fact]
        public async Task GetDistictListsTheProductGroups()
        {
            List<Match> options = Regex.Matches(await Get("/Home/GetDistict_Generic"), "<option value=\"(\\d+)\">([^<]*)</option>").Cast<Match>().ToList();
            // The 54 values are the four named groups followed by Group0 to Group49, as the name
            // checks below confirm.
            Assert.Equal(Enumerable.Range(1, 54).Select(i => i.ToString()), options.Select(o => o.Groups[1].Value));
            Assert.Equal(new[] { "Other", "Ball Bearings", "Crankarm", "Chainring", "Group0" }, options.Take(5).Select(o => o.Groups[2].Value));
            Assert.Equal("Group49", options.Last().Groups[2].Value);
        }

        [Fact]
        public async Task SaveChangesReadsThePostedBatch()
        {
            FormUrlEncodedContent form = new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["ig_transactions"] = "[{\"type\":\"row\",\"rowId\":3,\"row\":{\"Id\":3,\"StartDate\":\"2031-07-09\"}}]"
            });
            HttpResponseMessage reply = await s_Client.PostAsync("/Home/SaveChanges_Generic?a_TableProperty=Products", form);
            Assert.Equal("{\"success\":true,\"text\":\"Successful\"}", await reply.Content.ReadAsStringAsync());
            // The reply alone doesn't prove the row was read; finding the posted date in the
            // site's log does.
            Assert.Contains("2031-07-09", File.ReadAllText(Environment.GetEnvironmentVariable("SITE_LOG")));
        }

        [Fact]
        public void ProductListUpdatesAddsAndDeletesById()
        {
            ProductList products = new ProductList();
            products.UpdateProduct(new Product { Id = 3, Field0 = "Changed", Field1 = 2.5m, Field2 = 4m, Field2ReadOnly = false });
            // No product has Id 99, so this update must change nothing.
            products.UpdateProduct(new Product { Id = 99, Field1 = 7m });
            Product third = products.GetProductList().Single(p => p.Id == 3);
            // The update sent "Changed" and false, yet Field0 and Field2ReadOnly keep their old
            // values; only Field1 and Field2 are copied.
            Assert.Equal(new object[] { "Always Editable", 2.5m, 4m, true }, new object[] { third.Field0, third.Field1, third.Field2, third.Field2ReadOnly });
            Assert.DoesNotContain(products.GetProductList(), p => p.Field1 == 7m);

            products.AddProduct(new Product { Id = 50 });
            products.DeleteProduct(3);
            products.DeleteProduct(99);
            // Ids 0 to 49 plus the added 50, minus the deleted 3; deleting the absent 99 removes
            // nothing.
            Assert.Equal(Enumerable.Range(0, 51).Where(i => i != 3), products.GetProductList().Select(p => p.Id));
        }
    }
}
