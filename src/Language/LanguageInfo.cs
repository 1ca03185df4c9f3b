namespace Language
{
    // A UI language, named as in ShareClass.languestr.
    public class LanguageInfo
    {
        public readonly string Name;

        public LanguageInfo(string name)
        {
            Name = name;
        }
    }
}
