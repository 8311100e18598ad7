using System;

namespace Symevik.Entity
{
    /// <summary>The list columns of a category, for selection lists and the category grids (rows in tree order).</summary>
    [Serializable]
    public class ShortCategory
    {
        public int CategoryId { get; set; }
        public string CategoryName { get; set; } = string.Empty;
        public string ShortName { get; set; } = string.Empty;
        public int ParentId { get; set; }
        public string ParentPath { get; set; } = string.Empty;
        public int Depth { get; set; }
        public int SubCount { get; set; }
        public string Children { get; set; } = string.Empty;
        public int CType { get; set; }
        public int ModelId { get; set; }
        public string StaticPath { get; set; } = string.Empty;
        public string LinkUrl { get; set; } = string.Empty;
        public int SortId { get; set; }
        public bool Disabled { get; set; }
    }
}
