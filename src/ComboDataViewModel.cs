using System.Web;

namespace igGrid_EditingEvents
{
    /// <summary>
    /// One drop-down entry: Key is the stored value and Value is the displayed text.
    /// </summary>
    public class ComboDataViewModel
    {
        /// <summary>
        /// Gets or sets the value of the <see cref="ComboDataViewModel"/> Key.
        /// </summary>
        public int Key { get; set; }

        /// <summary>
        /// Gets or sets the value of the <see cref="ComboDataViewModel"/> Value.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// The constructor does not set this, so it stays 0 unless assigned.
        /// </summary>
        public int CascadeKey { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComboDataViewModel"/> class.
        /// </summary>
        /// <param name="a_Key">The Key to set.</param>
        /// <param name="a_Value">The name to set.</param>
        public ComboDataViewModel(int a_Key, string a_Value)
        {
            this.Key = a_Key;
            this.Value = a_Value;
        }
    }
}
