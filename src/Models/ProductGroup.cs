/*
 * One group as an id and a code, listed by ProductGroupList.
 */
using System.Web;

namespace igGrid_EditingEvents.Models
{
    public class ProductGroup
    {
        public int ProductGroupId { get; set; }
        public string ProductGroupCode { get; set; }

    }
}
