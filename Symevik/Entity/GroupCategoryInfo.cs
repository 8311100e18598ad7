namespace Symevik.Entity
{
    /// <summary>A group purchase category (table GroupCategory).</summary>
    public class GroupCategoryInfo
    {
        public short CategoryId { get; set; }
        public string CategoryName { get; set; }
        public short SortId { get; set; }
    }
}
