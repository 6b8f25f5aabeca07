/*
 * Adds a string extension that turns the five predefined XML entities back into their characters.
 */
using UnityEngine;
using System.Xml.Serialization;

public static class StringExtensions {
    public static string UnescapeXML(this string s) {
        // Null or empty input comes back unchanged; for example "&lt;b&gt;" becomes "<b>".
        if (string.IsNullOrEmpty(s))
        { return s; }
        string returnString = s;
        returnString = returnString.Replace("&apos;", "'");
        returnString = returnString.Replace("&quot;", "\"");
        returnString = returnString.Replace("&gt;", ">");
        returnString = returnString.Replace("&lt;", "<");
        // &amp; goes last so "&amp;lt;" yields "&lt;", not "<".
        returnString = returnString.Replace("&amp;", "&");
        return returnString;
    }
}
