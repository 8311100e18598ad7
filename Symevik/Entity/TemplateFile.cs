using System;

namespace Symevik.Entity
{
    /// <summary>A file of a template: src/templates/&lt;Dir&gt;/&lt;Folder&gt;/&lt;FileName&gt; (Folder is the kind: index, list, delivery, ...).</summary>
    [Serializable]
    public class TemplateFile
    {
        public string Dir { get; set; } = string.Empty;
        public string Folder { get; set; } = string.Empty;
        public string FileName { get; set; } = string.Empty;
        public long Size { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
