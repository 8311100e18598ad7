namespace Symevik.Entity
{
    /// <summary>
    /// An attribute of a goods type (table Attribute). AttrType 0 is a plain attribute, other values are specifications;
    /// InputType 0 text box, 1 select list, 2 text area; FormatType "nvarchar" (values one a line) or "color"
    /// (&lt;Color&gt;&lt;item value="code"&gt;name&lt;/item&gt;...&lt;/Color&gt;).
    /// </summary>
    public class AttributeInfo
    {
        public short AttrId { get; set; }
        public short TypeId { get; set; }
        public string AttrName { get; set; }
        public byte AttrType { get; set; }
        public string AttrValue { get; set; }
        public string FormatType { get; set; }
        public short GroupId { get; set; }
        public byte InputType { get; set; }
        public byte IsLinked { get; set; }
        public byte SearchIs { get; set; }
        public short SortId { get; set; }
    }
}
