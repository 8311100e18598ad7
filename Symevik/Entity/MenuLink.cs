using System;

namespace Symevik.Entity
{
    /// <summary>
    /// A link of the front-end navigation, built from a category.
    /// </summary>
    [Serializable]
    public class MenuLink
    {
        public int CategoryId { get; set; }
        public string CategoryName { get; set; } = string.Empty;
        public string ShortName { get; set; } = string.Empty;
        public string Title { get; set; } = string.Empty;
        public string LinkUrl { get; set; } = string.Empty;
        public bool NewWin { get; set; }
    }
}
