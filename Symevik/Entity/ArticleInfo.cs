using System;

namespace Symevik.Entity
{
    /// <summary>A news article (ModelId 1) or an article-shaped recharge item (90, 93).</summary>
    [Serializable]
    public class ArticleInfo : ContentInfo
    {
        public string Author { get; set; } = string.Empty;
        public string AuthorEmail { get; set; } = string.Empty;
        public string FullTitle { get; set; } = string.Empty;
        public int ReadPoints { get; set; }
    }
}
