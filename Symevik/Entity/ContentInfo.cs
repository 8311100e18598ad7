using System;

namespace Symevik.Entity
{
    /// <summary>The columns every content model shares.</summary>
    [Serializable]
    public class ContentInfo : ShortContent
    {
        /// <summary>Ancestor category ids ("0,5"), so lists of a category include the content of its subcategories.</summary>
        public string ParentPath { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        /// <summary>HTML-encoded body; articles keep their pages as [title=i]..[/title][page=i]..[/page].</summary>
        public string Message { get; set; } = string.Empty;
        public string SourceUrl { get; set; } = string.Empty;
        public string SourceWeb { get; set; } = string.Empty;
        public int AllowReply { get; set; }
        public int Favorites { get; set; }
        public int Replies { get; set; }
        public string GroupsView { get; set; } = string.Empty;
        public string MetaKey { get; set; } = string.Empty;
        public string MetaDesc { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;
        public string Style { get; set; } = string.Empty;
        public string Template { get; set; } = string.Empty;
    }
}
