/*
 * Keeps 50 seeded products in memory and offers update, add, delete and a queryable view of the
 * list.
 */
using igGrid_EditingEvents.Models;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace igGrId_EditingEvents.Models
{
	public class ProductList
	{
		private List<Product> ProductsList;
		
		/// <summary>
		/// Copies only Field1 and Field2 onto the first product with a matching Id; if no Id
		/// matches, nothing changes.
		/// </summary>
		public void UpdateProduct(Product prod)
        {
			foreach (Product p in ProductsList)
            {
				if (p.Id == prod.Id)
                {
					p.Field1 = prod.Field1;
					p.Field2 = prod.Field2;
					break;
                }
            }
        }

		/// <summary>
		/// Appends without checking for an existing Id.
		/// </summary>
		public void AddProduct(Product prod)
        {
			ProductsList.Add(prod);
        }

		public void DeleteProduct(int ProductId)
        {
			foreach(Product p in ProductsList)
            {
				if (p.Id == ProductId)
                {
					// Breaking right after Remove is needed, since continuing the foreach over the
					// changed list would throw.
					ProductsList.Remove(p);
					break;
                }
            }
        }


		public IQueryable<Product> GetProductList()
        {
			return ProductsList.AsQueryable();
        }

		public ProductList()
        {
			ProductsList = new List<Product>();
			// Ids run 0 to 49, and each product starts with Field2 flagged read-only and Field1
			// not.
			for (int count = 0; count < 50; count++)
            {
				Product p = new Product();
				p.Id = count;
				p.Field1 = 1.0000000000m;
				p.Field2 = 1.0000000000m;
				p.Field1ReadOnly = false;
				p.Field2ReadOnly = true;
				ProductsList.Add(p);
			}
        }
	}
}
