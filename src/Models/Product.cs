/*
 * Holds one grid row: an Id key, a text field preset to "Always Editable", two decimal values and
 * a read-only flag for each of them.
 */
using igGrId_EditingEvents.Models;
using System.Web;

namespace igGrid_EditingEvents.Models
{
    public class Product
    {
        public int Id { get; set; }
        public string Field0 { get; set; }
        public decimal Field1 { get; set; }
        public decimal Field2 { get; set; }
        public bool Field1ReadOnly { get; set; }
        public bool Field2ReadOnly { get; set; }

        public Product()
        {
            Field0 = "Always Editable";
        }
    }
}
