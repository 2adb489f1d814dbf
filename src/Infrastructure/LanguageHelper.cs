using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace JALRERIX.Infrastructure
{
    /// <summary>
    /// 界面语言
    /// </summary>
    public enum Language
    {
        CN,
        EN,
        TW,
        DE,
    }

    /// <summary>
    /// 多语言帮助类: turns display keys into the current language's text, read from
    /// Language/{Language}.xml beside the library (&lt;Item Key="..." Value="..." /&gt;).
    /// </summary>
    public static class LanguageHelper
    {
        private static Language _language;

        // Loaded when first needed; dropped when the language changes.
        private static Dictionary<string, string> _table;

        public static Language Language
        {
            get { return _language; }
            set
            {
                _language = value;
                _table = null;
            }
        }

        /// <summary>
        /// A key the table lacks, or a language with no table, gives the key itself back.
        /// </summary>
        public static string GetValue(string key)
        {
            if (_table == null)
            {
                _table = loadTable(_language);
            }
            string value;
            return _table.TryGetValue(key, out value) ? value : key;
        }

        private static Dictionary<string, string> loadTable(Language language)
        {
            Dictionary<string, string> table = new Dictionary<string, string>();
            string path = Path.Combine(Path.GetDirectoryName(typeof(LanguageHelper).Assembly.Location), "Language", language + ".xml");
            if (File.Exists(path))
            {
                foreach (XElement item in XDocument.Load(path).Root.Elements("Item"))
                {
                    table[(string)item.Attribute("Key")] = (string)item.Attribute("Value");
                }
            }
            return table;
        }
    }
}
