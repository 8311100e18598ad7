/*
 * Describes one uploaded file as a serializable record. CntId and CategoryId link it to its owning
 * item, and UserId and UpIp record who uploaded it.
 */
using System;

namespace Symevik.Entity
{
    /// <summary>An uploaded file ([Symevik_Attachment]) belonging to a content or goods item (CntId).</summary>
    [Serializable]
    public class AttachmentInfo
    {
        public int AId { get; set; }
        public int CntId { get; set; }
        public int CategoryId { get; set; }
        public int UserId { get; set; }
        public string Module { get; set; } = string.Empty;
        public string Field { get; set; } = string.Empty;
        public string FileName { get; set; } = string.Empty;
        public string FilePath { get; set; } = string.Empty;
        public string FileExt { get; set; } = string.Empty;
        public string FileType { get; set; } = string.Empty;
        /// <summary>
        /// This is a long, so file sizes above the int range still fit.
        /// </summary>
        public long FileSize { get; set; }
        public bool IsImage { get; set; }
        public bool IsThumb { get; set; }
        public string Description { get; set; } = string.Empty;
        public int Downloads { get; set; }
        public int SortId { get; set; }
        public string UpIp { get; set; } = string.Empty;
        /// <summary>
        /// The upload time is a DateTime, unlike the string times of the review and journal
        /// records.
        /// </summary>
        public DateTime AddTime { get; set; }
    }
}
