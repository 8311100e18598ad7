using System;

namespace Symevik.Entity
{
    /// <summary>
    /// A site template: the folder src/templates/&lt;Folder&gt;/ described by its about.config, and, once stored, its row in
    /// [Symevik_Template] (Id &gt; 0). IsDefault 1 marks the template in use.
    /// </summary>
    [Serializable]
    public class TemplateInfo
    {
        public int Id { get; set; }
        public string Name { get; set; } = string.Empty;
        public string Folder { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string Copyright { get; set; } = string.Empty;
        public int IsDefault { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
