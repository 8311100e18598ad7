using System;

namespace Symevik.Entity
{
    /// <summary>A named group of areas: a row of [Symevik_AreaGroup].</summary>
    [Serializable]
    public class AreaGroupInfo
    {
        public int GroupId { get; set; }
        public string GroupName { get; set; } = string.Empty;
    }
}
