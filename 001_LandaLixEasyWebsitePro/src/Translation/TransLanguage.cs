using System.Collections.Generic;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace LandaLix.EasyWebsitePro.Translation
{
    /// <summary>
    /// This class represents a language name.
    /// </summary>
    [SuppressMessage(
        "StyleCop.CSharp.DocumentationRules",
        "SA1600:ElementsMustBeDocumented",
        Justification = "None")]
    public class TransLanguage
    {
        /// <summary>Stores the names of the language in other languages</summary>
        [XmlIgnore]
        private List<TransLangName> transLangNames;

        /// <summary>
        /// the language code for this language in the form XX_YYY
        /// where XX is the language and YYY is the country
        /// </summary>
        private string langCode;

        /// <summary>
        /// Initializes a new instance of the TransLanguage class.
        /// </summary>
        public TransLanguage()
        { 
        }

        /// <summary>
        /// Gets or sets the language code for this langauge in the form XX_YYY
        /// where XX is the language and YYY is the country
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string LangCode
        {
            // Serialized as an attribute of the TransLanguage element, and a null code is omitted
            // from the XML.
            get { return this.langCode; }
            set { this.langCode = value; }
        }

        /// <summary>
        /// Gets or sets the names of the language in other languages
        /// </summary>
        [System.Xml.Serialization.XmlElement("TransLangName")]
        public List<TransLangName> TransLangNames { get => this.transLangNames;
            // Each entry is written as a TransLangName element directly under this element, with
            // no wrapper element. The list starts null, so an instance built in code has none
            // until one is assigned.
            set
            {
              this.transLangNames = value;
            }
        }
    }
}
