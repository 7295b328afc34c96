/// <summary>
/// The current language. Texts keep their words in the order of langs.
/// </summary>
public static class LangScr {
    static string[] langs = { "English", "Russian" };
    public static int now;

    // A language with no words becomes English.
    public static void setLang(string name) {
        now = System.Array.IndexOf(langs, name);
        if (now < 0) {
            now = 0;
        }
    }

    public static void nextLang() {
        now = (now + 1) % langs.Length;
    }

    public static string getLang() {
        return langs[now];
    }
}
