using System;

namespace Symevik.Entity
{
    /// <summary>Words ([Symevik_FilterWords], comma-separated) replaced by ReplaceWords in the text of a module ("track").</summary>
    [Serializable]
    public class FilterWordsInfo
    {
        public int FilterId { get; set; }
        public string FilterWords { get; set; } = string.Empty;
        public string ReplaceWords { get; set; } = string.Empty;
        public string Module { get; set; } = string.Empty;
    }
}
