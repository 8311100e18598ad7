using System;

namespace Symevik.Entity
{
    /// <summary>
    /// A code template ([Symevik_FocusCode]) that turns focus pictures into a file: BeforeCnt, then RepeaterCnt per picture
    /// ({$title} {$description} {$imageurl} {$thumburl} {$linkurl}) separated by Splitter, then AfterCnt; PageContent is
    /// the snippet that includes the file in a page. PageContent and RepeaterCnt are stored HTML-encoded.
    /// </summary>
    [Serializable]
    public class FocusCodeInfo
    {
        public int CodeId { get; set; }
        public string CodeName { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public int Format { get; set; }
        public string PageContent { get; set; } = string.Empty;
        public string BeforeCnt { get; set; } = string.Empty;
        public string RepeaterCnt { get; set; } = string.Empty;
        public string Splitter { get; set; } = string.Empty;
        public string AfterCnt { get; set; } = string.Empty;
        public int MaxNumber { get; set; }
        public int StatusId { get; set; }
    }
}
