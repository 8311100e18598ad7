// Part of the Discuz!NT client kit stand-in (see DiscuzSession.cs): the answer of the forum method
// topics.get, read by src/manager/global/admin_integrate.aspx.cs (ShowTopic).
using System.Xml.Serialization;

namespace Discuz.Toolkit
{
    [XmlRoot("topics_get_response")]
    public class TopicGetResponse
    {
        [XmlElement("title")]
        public string Title { get; set; }

        [XmlElement("last_post_time")]
        public string LastPostTime { get; set; }

        [XmlElement("author")]
        public string Author { get; set; }

        [XmlElement("type_name")]
        public string TypeName { get; set; }

        [XmlArray("posts")]
        [XmlArrayItem("post")]
        public Post[] Posts { get; set; }

        [XmlArray("attachments")]
        [XmlArrayItem("attachment")]
        public AttachmentInfo[] Attachments { get; set; }
    }

    /// <summary>One post of a topic.</summary>
    public class Post
    {
        [XmlElement("pid")]
        public int Pid { get; set; }

        [XmlElement("poster_name")]
        public string PosterName { get; set; }

        [XmlElement("post_date_time")]
        public string PostDateTime { get; set; }

        [XmlElement("message")]
        public string Message { get; set; }
    }

    /// <summary>A file attached to a post.</summary>
    public class AttachmentInfo
    {
        [XmlElement("pid")]
        public int Pid { get; set; }

        [XmlElement("filename")]
        public string Filename { get; set; }
    }
}
