using System;

namespace Symevik.Entity
{
    /// <summary>
    /// A classification node ([Symevik_Class]) of a module ("majshop", "shopsite", ...): ParentId (0 at the top),
    /// ParentPath the ancestor ids ("0", "0,5"), Depth (1 at the top), Children / SubCount / LastIs for the direct children.
    /// </summary>
    [Serializable]
    public class ClassInfo
    {
        public int ClassId { get; set; }
        public string ClassName { get; set; } = string.Empty;
        public string Module { get; set; } = string.Empty;
        public int ParentId { get; set; }
        public string ParentPath { get; set; } = string.Empty;
        public int Depth { get; set; }
        public string Children { get; set; } = string.Empty;
        public int SubCount { get; set; }
        public bool LastIs { get; set; }
        public string Logo { get; set; } = string.Empty;
        public string Message { get; set; } = string.Empty;
        public string Sign { get; set; } = string.Empty;
        public int SortId { get; set; }
    }
}
