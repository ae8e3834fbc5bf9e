/*
 * Keeps an in-memory list of product groups filled by the constructor and hands it out as a
 * queryable.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.SqlClient;

namespace igGrid_EditingEvents.Models
{
    public class ProductGroupList
    {
        private List<ProductGroup> ProductGroupsList;

        public IQueryable<ProductGroup> GetProductGroupList()
        {
            // Wraps the live list rather than a copy, so callers see the same 54 entries.
            return ProductGroupsList.AsQueryable();
        }

        public ProductGroupList()
        {
            ProductGroupsList = new List<ProductGroup>();
            ProductGroup p1 = new ProductGroup();
            p1.ProductGroupId = 1;
            p1.ProductGroupCode = "Other";
            ProductGroupsList.Add(p1);

            p1 = new ProductGroup();
            p1.ProductGroupId = 2;
            p1.ProductGroupCode = "Ball Bearings";
            ProductGroupsList.Add(p1);

            p1 = new ProductGroup();
            p1.ProductGroupId = 3;
            p1.ProductGroupCode = "Crankarm";
            ProductGroupsList.Add(p1);

            p1 = new ProductGroup();
            p1.ProductGroupId = 4;
            p1.ProductGroupCode = "Chainring";
            ProductGroupsList.Add(p1);


            // Adds 50 generated groups after the four named ones: i runs 0 to 49, giving ids 5 to
            // 54 and codes Group0 to Group49, e.g. i = 3 gives id 7 and Group3, for 54 groups in
            // all.
            for (int i = 0; i < 50; i++)
            {
                ProductGroup p = new ProductGroup();
                p.ProductGroupId = 5+i;
                p.ProductGroupCode = "Group" + i;
                ProductGroupsList.Add(p);
            }
        }
    }
}
