using System.Collections.Generic;
using UnityEngine;

namespace Language
{
    /// <summary>
    /// UI strings of the current language, read from Resources/Language/<name>: one line per key,
    /// "key<TAB>text". English until a language is set.
    /// </summary>
    public class LanguageService
    {
        private static LanguageService instance;
        public static LanguageService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LanguageService();
                    instance.Language = new LanguageInfo(ShareClass.languestr[0]);
                }
                return instance;
            }
        }

        private LanguageInfo language;
        private Dictionary<string, string> strings = new Dictionary<string, string>();

        public LanguageInfo Language
        {
            get
            {
                return language;
            }
            set
            {
                language = value;
                strings.Clear();
                TextAsset table = Resources.Load<TextAsset>("Language/" + value.Name);
                foreach (string line in table.text.Split('\n'))
                {
                    int tab = line.IndexOf('\t');
                    if (tab > 0)
                    {
                        strings[line.Substring(0, tab)] = line.Substring(tab + 1).TrimEnd('\r');
                    }
                }
            }
        }

        // A missing key gives defaultValue, or the key itself when no default is passed.
        public string GetStringByKey(string key, string defaultValue = null)
        {
            string text;
            if (strings.TryGetValue(key, out text))
            {
                return text;
            }
            return defaultValue == null ? key : defaultValue;
        }
    }
}
