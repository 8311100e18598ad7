using System;

namespace Symevik.Entity
{
    /// <summary>
    /// One node of the area tree (country, province, city): a row of [Symevik_Area].
    /// Top-level areas have ParentId 0 and Depth 1; ParentPath lists the ancestor ids, e.g. "0,3,".
    /// </summary>
    [Serializable]
    public class AreaInfo
    {
        public int Id { get; set; }
        public int ParentId { get; set; }
        public string Name { get; set; } = string.Empty;
        public int Depth { get; set; }
        public int GroupId { get; set; }
        public int SortId { get; set; }
        public string Style { get; set; } = string.Empty;
        public int SubCount { get; set; }
        public string ParentPath { get; set; } = string.Empty;
        public string Children { get; set; } = string.Empty;
        public string StaticPath { get; set; } = string.Empty;
        public string Domain { get; set; } = string.Empty;
        public string Template { get; set; } = string.Empty;
        public int Hits { get; set; }
    }
}
