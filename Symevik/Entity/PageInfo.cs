using System;

namespace Symevik.Entity
{
    /// <summary>One page of a paged article body (PageIndex counts from 0); title and content stay HTML-encoded.</summary>
    [Serializable]
    public class PageInfo
    {
        public int CntId { get; set; }
        public int PageIndex { get; set; }
        public string PageTitle { get; set; } = string.Empty;
        public string PageContent { get; set; } = string.Empty;
    }
}
