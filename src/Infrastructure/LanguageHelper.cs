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
    /// 多语言帮助类
    /// </summary>
    public static class LanguageHelper
    {
        public static Language Language { get; set; }

        public static string GetValue(string key)
        {
            return key;
        }
    }
}
