// Replacement for the localization package's Language class (not to be had here): Get(key),
// CurrentLanguage() and SwitchLanguage(code) over Resources/Languages/<CODE>.xml beside the build
// output, <entries><entry name="Key">text</entry>...</entries>. Starts in EN; an unknown code
// leaves the language as it is; a key the file lacks gives the key itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

public static class Language
{
    private static string current;
    private static Dictionary<string, string> entries = new Dictionary<string, string>();

    static Language()
    {
        SwitchLanguage("EN");
    }

    public static string Get(string key) => entries.TryGetValue(key, out var text) ? text : key;

    public static string CurrentLanguage() => current;

    public static void SwitchLanguage(string code)
    {
        var path = Path.Combine(AppContext.BaseDirectory, "Resources", "Languages", code + ".xml");
        if (!File.Exists(path)) return;
        var document = new XmlDocument();
        document.Load(path);
        var loaded = new Dictionary<string, string>();
        foreach (XmlElement entry in document.GetElementsByTagName("entry")) loaded[entry.GetAttribute("name")] = entry.InnerXml.UnescapeXML();
        entries = loaded;
        current = code;
    }
}
