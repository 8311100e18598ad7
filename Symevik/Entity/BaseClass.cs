using System;

namespace Symevik.Entity
{
    /// <summary>A name/value pair: list items (ItemName shown, ItemValue the key), attached files, print pages.</summary>
    public class BaseClass
    {
        public string ItemName { get; set; }
        public string ItemValue { get; set; }
    }
}
