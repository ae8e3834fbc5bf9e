// Stand-in for the outside grid library: its row-editing feature, with only the members that the site calls.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    public enum GridEditMode
    {
        Row
    }

    /// <summary>
    /// A client-side feature of the grid, named in the client's options.
    /// </summary>
    public abstract class GridFeature
    {
        public abstract string Name { get; }
    }

    /// <summary>
    /// Lets the user edit and add rows, each column as its setting allows.
    /// </summary>
    public class GridUpdating : GridFeature
    {
        public override string Name => "Updating";
        public GridEditMode EditMode { get; set; }
        public bool EnableAddRow { get; set; }
        public List<ColumnUpdatingSetting> ColumnSettings { get; } = new List<ColumnUpdatingSetting>();
    }

    /// <summary>
    /// How one column may be edited; the unset values are left out of the client's options.
    /// </summary>
    public class ColumnUpdatingSetting
    {
        public string ColumnKey { get; set; }
        public bool? ReadOnly { get; set; }
        public bool? Required { get; set; }

        [JsonProperty("editorOptions")]
        public NumericEditorOptions NumericEditorOptions { get; } = new NumericEditorOptions();
    }

    public class NumericEditorOptions
    {
        public bool? ReadOnly { get; set; }
    }
}
