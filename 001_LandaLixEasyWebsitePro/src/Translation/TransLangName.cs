using System.Xml.Serialization;

namespace LandaLix.EasyWebsitePro.Translation
{
    /// <summary>
    /// The name of a language in the language LangCode.
    /// </summary>
    public class TransLangName
    {
        [XmlAttribute]
        public string LangCode { get; set; }

        [XmlAttribute]
        public string Name { get; set; }
    }
}
