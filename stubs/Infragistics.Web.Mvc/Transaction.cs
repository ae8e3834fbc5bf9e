// Stand-in for the outside grid library: one posted grid edit, filled by Newtonsoft from the batch.
namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// One edit of the client grid; row holds the edited row as T.
    /// </summary>
    public class Transaction<T>
    {
        public T row { get; set; }
    }
}
