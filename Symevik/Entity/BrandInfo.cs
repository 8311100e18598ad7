namespace Symevik.Entity
{
    /// <summary>A brand (table Brand); the goods types it belongs to are in table BrandType.</summary>
    public class BrandInfo
    {
        public int BrandId { get; set; }
        public string BrandName { get; set; }
        public string BrandUrl { get; set; }
        public string BrandLogo { get; set; }
        public string BrandDesc { get; set; }
        public string Keywords { get; set; }
        public bool Disabled { get; set; }
        public int SortId { get; set; }
        public int SupplierId { get; set; }
        public int SupplierBrandId { get; set; }
    }
}
