using System;

namespace Symevik.Entity
{
    /// <summary>A focus (slide) picture ([Symevik_FocusAd]); CategoryId / CityId 0 mean it is not limited to one.</summary>
    [Serializable]
    public class FocusAd
    {
        public int FocusId { get; set; }
        public int CategoryId { get; set; }
        public int CityId { get; set; }
        public string Title { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string ImgUrl { get; set; } = string.Empty;
        public string Thumb { get; set; } = string.Empty;
        public string LinkUrl { get; set; } = string.Empty;
        public int SortId { get; set; }
    }
}
