namespace Symevik.Entity
{
    /// <summary>A link between a goods item and a content item of a model (table AboutGoods), e.g. model 6, works.</summary>
    public class AboutGoodsInfo
    {
        public int Id { get; set; }
        public int GoodsId { get; set; }
        public int GoodsType { get; set; }
        public int CntId { get; set; }
        public int ModelId { get; set; }
    }
}
