// RG.SFormatter.cs
//
// Provides functions for formatting strings.

using System;

namespace RG.Basics
{
/// <summary>
/// SFormatter keeps no state. Its three conversions are static and build each result from a fixed
/// chain of String.Replace calls, so the output depends on the input alone and the order of the
/// lines is part of the logic. RsltXMLNode calls encodeHTML before storing text or attribute
/// values, and decodeHTML when its FromHtml members read them back. The public constructor creates
/// an instance with nothing in it.
/// </summary>
public class SFormatter
{
  
  //****************************************************************
  // Constructors:
  //****************************************************************

  /// <summary>
  /// Standard constructor of this class.
  /// </summary>
  public SFormatter()
  {
  }
  
  
  //****************************************************************
  // Methods:
  //****************************************************************

  /// <summary>
  /// Replaces all escape sequences of the form "&<keyword>" by the corresponding ISO Latin 1 character
  /// codes.
  /// </summary>
  /// <param name="p_Str">String that is to be examined.</param>
  /// <returns>New string with replacements.</returns>
  public static string decodeHTML(string p_Str)
  {
    // A null argument throws NullReferenceException on the first Replace; an empty string comes
    // back unchanged.
    string  lstr = p_Str;
    
    // Each Replace scans the whole string again, so the cost grows with the number of entities
    // times the string length.
    lstr = lstr.Replace("&nbsp;"  ,  " ");
    // Matching is ordinal and case-sensitive. "&Eacute;" and "&eacute;" give different letters,
    // while "&EACUTE;", an entity without its semicolon such as "&eacute", and numeric references
    // such as "&#233;" are left untouched. encodeHTML never emits "&nbsp;", because it has no
    // entry for U+00A0.
    lstr = lstr.Replace("&iexcl;" ,  "\u00A1");
    lstr = lstr.Replace("&cent;"  ,  "\u00A2");
    lstr = lstr.Replace("&pound;" ,  "\u00A3");
    lstr = lstr.Replace("&curren;",  "\u00A4");
    lstr = lstr.Replace("&yen;"   ,  "\u00A5");
    lstr = lstr.Replace("&brvbar;",  "\u00A6");
    lstr = lstr.Replace("&sect;"  ,  "\u00A7");
    lstr = lstr.Replace("&uml;"   ,  "\u00A8");
    lstr = lstr.Replace("&copy;"  ,  "\u00A9");
    lstr = lstr.Replace("&ordf;"  ,  "\u00AA");
    lstr = lstr.Replace("&laquo;" ,  "\u00AB");
    lstr = lstr.Replace("&not;"   ,  "\u00AC");
    lstr = lstr.Replace("&shy;"   ,  "\u00AD");
    lstr = lstr.Replace("&reg;"   ,  "\u00AE");
    lstr = lstr.Replace("&macr;"  ,  "\u00AF");
    // Entities for ASCII characters other than &gt;, &lt; and &amp;, for example &quot; or &apos;,
    // are not in this table and stay in the text as written.
    lstr = lstr.Replace("&deg;"   ,  "\u00B0");
    lstr = lstr.Replace("&plusmn;",  "\u00B1");
    lstr = lstr.Replace("&sup2;"  ,  "\u00B2");
    lstr = lstr.Replace("&sup3;"  ,  "\u00B3");
    lstr = lstr.Replace("&acute;" ,  "\u00B4");
    lstr = lstr.Replace("&micro;" ,  "\u00B5");
    lstr = lstr.Replace("&para;"  ,  "\u00B6");
    lstr = lstr.Replace("&middot;",  "\u00B7");
    lstr = lstr.Replace("&cedil;" ,  "\u00B8");
    lstr = lstr.Replace("&sup1;"  ,  "\u00B9");
    lstr = lstr.Replace("&ordm;"  ,  "\u00BA");
    lstr = lstr.Replace("&raquo;" ,  "\u00BB");
    lstr = lstr.Replace("&frac14;",  "\u00BC");
    lstr = lstr.Replace("&frac12;",  "\u00BD");
    lstr = lstr.Replace("&frac34;",  "\u00BE");
    lstr = lstr.Replace("&iquest;",  "\u00BF");
    // Upper- and lower-case letters form two parallel blocks whose entity names differ only in
    // case, so each capital and its small letter are decoded by separate lines.
    lstr = lstr.Replace("&Agrave;",  "\u00C0");
    lstr = lstr.Replace("&Aacute;",  "\u00C1");
    lstr = lstr.Replace("&Acirc;" ,  "\u00C2");
    lstr = lstr.Replace("&Atilde;",  "\u00C3");
    lstr = lstr.Replace("&Auml;"  ,  "\u00C4");
    lstr = lstr.Replace("&Aring;" ,  "\u00C5");
    lstr = lstr.Replace("&AElig;" ,  "\u00C6");
    lstr = lstr.Replace("&Ccedil;",  "\u00C7");
    lstr = lstr.Replace("&Egrave;",  "\u00C8");
    lstr = lstr.Replace("&Eacute;",  "\u00C9");
    lstr = lstr.Replace("&Ecirc;" ,  "\u00CA");
    lstr = lstr.Replace("&Euml;"  ,  "\u00CB");
    lstr = lstr.Replace("&Igrave;",  "\u00CC");
    lstr = lstr.Replace("&Iacute;",  "\u00CD");
    lstr = lstr.Replace("&Icirc;" ,  "\u00CE");
    lstr = lstr.Replace("&Iuml;"  ,  "\u00CF");
    lstr = lstr.Replace("&ETH;"   ,  "\u00D0");
    lstr = lstr.Replace("&Ntilde;",  "\u00D1");
    lstr = lstr.Replace("&Ograve;",  "\u00D2");
    lstr = lstr.Replace("&Oacute;",  "\u00D3");
    lstr = lstr.Replace("&Ocirc;" ,  "\u00D4");
    lstr = lstr.Replace("&Otilde;",  "\u00D5");
    lstr = lstr.Replace("&Ouml;"  ,  "\u00D6");
    lstr = lstr.Replace("&times;" ,  "\u00D7");
    lstr = lstr.Replace("&Oslash;",  "\u00D8");
    lstr = lstr.Replace("&Ugrave;",  "\u00D9");
    lstr = lstr.Replace("&Uacute;",  "\u00DA");
    lstr = lstr.Replace("&Ucirc;" ,  "\u00DB");
    lstr = lstr.Replace("&Uuml;"  ,  "\u00DC");
    lstr = lstr.Replace("&Yacute;",  "\u00DD");
    lstr = lstr.Replace("&THORN;" ,  "\u00DE");
    lstr = lstr.Replace("&szlig;" ,  "\u00DF");
    // No replacement in the table outputs '&'; each outputs a single character that cannot be part
    // of an entity name. So no line can create an entity for a later line to decode, and only the
    // final &amp; line introduces new ampersands.
    lstr = lstr.Replace("&agrave;",  "\u00E0");
    lstr = lstr.Replace("&aacute;",  "\u00E1");
    lstr = lstr.Replace("&acirc;" ,  "\u00E2");
    lstr = lstr.Replace("&atilde;",  "\u00E3");
    lstr = lstr.Replace("&auml;"  ,  "\u00E4");
    lstr = lstr.Replace("&aring;" ,  "\u00E5");
    lstr = lstr.Replace("&aelig;" ,  "\u00E6");
    lstr = lstr.Replace("&ccedil;",  "\u00E7");
    lstr = lstr.Replace("&egrave;",  "\u00E8");
    lstr = lstr.Replace("&eacute;",  "\u00E9");
    lstr = lstr.Replace("&ecirc;" ,  "\u00EA");
    lstr = lstr.Replace("&euml;"  ,  "\u00EB");
    lstr = lstr.Replace("&igrave;",  "\u00EC");
    lstr = lstr.Replace("&iacute;",  "\u00ED");
    lstr = lstr.Replace("&icirc;" ,  "\u00EE");
    lstr = lstr.Replace("&iuml;"  ,  "\u00EF");
    lstr = lstr.Replace("&eth;"   ,  "\u00F0");
    lstr = lstr.Replace("&ntilde;",  "\u00F1");
    lstr = lstr.Replace("&ograve;",  "\u00F2");
    lstr = lstr.Replace("&oacute;",  "\u00F3");
    lstr = lstr.Replace("&ocirc;" ,  "\u00F4");
    lstr = lstr.Replace("&otilde;",  "\u00F5");
    lstr = lstr.Replace("&ouml;"  ,  "\u00F6");
    lstr = lstr.Replace("&divide;",  "\u00F7");
    lstr = lstr.Replace("&oslash;",  "\u00F8");
    lstr = lstr.Replace("&ugrave;",  "\u00F9");
    lstr = lstr.Replace("&uacute;",  "\u00FA");
    lstr = lstr.Replace("&ucirc;" ,  "\u00FB");
    lstr = lstr.Replace("&uuml;"  ,  "\u00FC");
    lstr = lstr.Replace("&yacute;",  "\u00FD");
    lstr = lstr.Replace("&thorn;" ,  "\u00FE");
    lstr = lstr.Replace("&yuml;"  ,  "\u00FF");
    // The entries from here on produce characters above U+00FF: dashes, curly quotes, daggers,
    // ellipsis, per mille and single angle quotes. encodeHTML turns the same fourteen characters
    // back into these entities, so the two tables match.
    lstr = lstr.Replace("&ndash;" ,  "\u2013");
    lstr = lstr.Replace("&mdash;" ,  "\u2014");
    lstr = lstr.Replace("&lsquo;" ,  "\u2018");
    lstr = lstr.Replace("&rsquo;" ,  "\u2019");
    lstr = lstr.Replace("&sbquo;" ,  "\u201A");
    lstr = lstr.Replace("&ldquo;" ,  "\u201C");
    lstr = lstr.Replace("&rdquo;" ,  "\u201D");
    lstr = lstr.Replace("&bdquo;" ,  "\u201E");
    lstr = lstr.Replace("&dagger;",  "\u2020");
    lstr = lstr.Replace("&Dagger;",  "\u2021");
    lstr = lstr.Replace("&hellip;",  "\u2026");
    lstr = lstr.Replace("&permil;",  "\u2030");
    lstr = lstr.Replace("&lsaquo;",  "\u2039");
    lstr = lstr.Replace("&rsaquo;",  "\u203A");
    // The &gt; and &lt; replacements must come before &amp;, so that text such as "&amp;lt;"
    // decodes to "&lt;" and not on to "<".
    lstr = lstr.Replace("&gt;",      ">");
    // Neither '<' nor '>' appears in any entity name, so decoding them after all the named letters
    // cannot change how those letters were decoded.
    lstr = lstr.Replace("&lt;",      "<");
    // &amp; must be decoded last. Moving it earlier would turn "&amp;eacute;" into "&eacute;" and
    // then a later line would turn that into the accented letter, decoding twice.
    lstr = lstr.Replace("&amp;",     "&");
    
    // Example: encodeHTML("a<é") returns "a&lt;&eacute;", and this method turns that back into
    // "a<é". An unknown entity such as "&foo;" comes through unchanged, and "&amp;foo;" becomes
    // "&foo;".
    return lstr;
  }


  /// <summary>
  /// Replaces ISO Latin 1 characters by their corresponding HTML-escape-sequences.
  /// </summary>
  /// <param name="p_Str">String that is to be examined.</param>
  /// <returns>New string with replacements.</returns>
  public static string encodeHTML(string p_Str)
  {
    // A null argument throws on the first Replace.
    string lstr = p_Str;      
    
    // '&' must go first. Every later line inserts an entity that starts with '&', and if this line
    // ran after them it would escape those too, so "é" would end up as "&amp;eacute;". Running it
    // first also turns a literal "&eacute;" in the input into "&amp;eacute;", which decodeHTML
    // restores as typed.
    lstr = lstr.Replace("&",      "&amp;");
    // Only &, > and < are escaped among the markup characters. Quotes are left as they are, even
    // when the result is used as an attribute value.
    lstr = lstr.Replace(">",      "&gt;");
    // After this line the string holds no raw '<' or '>', and every '&' in it starts an entity.
    lstr = lstr.Replace("<",      "&lt;");
    // Each line from here searches for one character outside ASCII and inserts an ASCII entity. No
    // replacement can be matched by a later one, so the order inside this table has no effect on
    // the result.
    lstr = lstr.Replace("\u00A1", "&iexcl;");
    lstr = lstr.Replace("\u00A2", "&cent;");
    lstr = lstr.Replace("\u00A3", "&pound;");
    lstr = lstr.Replace("\u00A4", "&curren;");
    lstr = lstr.Replace("\u00A5", "&yen;");
    lstr = lstr.Replace("\u00A6", "&brvbar;");
    lstr = lstr.Replace("\u00A7", "&sect;");
    lstr = lstr.Replace("\u00A8", "&uml;");
    lstr = lstr.Replace("\u00A9", "&copy;");
    lstr = lstr.Replace("\u00AA", "&ordf;");
    lstr = lstr.Replace("\u00AB", "&laquo;");
    lstr = lstr.Replace("\u00AC", "&not;");
    lstr = lstr.Replace("\u00AD", "&shy;");
    lstr = lstr.Replace("\u00AE", "&reg;");
    lstr = lstr.Replace("\u00AF", "&macr;");
    lstr = lstr.Replace("\u00B0", "&deg;");
    lstr = lstr.Replace("\u00B1", "&plusmn;");
    lstr = lstr.Replace("\u00B2", "&sup2;");
    lstr = lstr.Replace("\u00B3", "&sup3;");
    lstr = lstr.Replace("\u00B4", "&acute;");
    lstr = lstr.Replace("\u00B5", "&micro;");
    lstr = lstr.Replace("\u00B6", "&para;");
    lstr = lstr.Replace("\u00B7", "&middot;");
    lstr = lstr.Replace("\u00B8", "&cedil;");
    lstr = lstr.Replace("\u00B9", "&sup1;");
    lstr = lstr.Replace("\u00BA", "&ordm;");
    lstr = lstr.Replace("\u00BB", "&raquo;");
    lstr = lstr.Replace("\u00BC", "&frac14;");
    lstr = lstr.Replace("\u00BD", "&frac12;");
    lstr = lstr.Replace("\u00BE", "&frac34;");
    lstr = lstr.Replace("\u00BF", "&iquest;");
    lstr = lstr.Replace("\u00C0", "&Agrave;");
    lstr = lstr.Replace("\u00C1", "&Aacute;");
    lstr = lstr.Replace("\u00C2", "&Acirc;");
    lstr = lstr.Replace("\u00C3", "&Atilde;");
    lstr = lstr.Replace("\u00C4", "&Auml;");
    lstr = lstr.Replace("\u00C5", "&Aring;");
    lstr = lstr.Replace("\u00C6", "&AElig;");
    lstr = lstr.Replace("\u00C7", "&Ccedil;");
    lstr = lstr.Replace("\u00C8", "&Egrave;");
    lstr = lstr.Replace("\u00C9", "&Eacute;");
    lstr = lstr.Replace("\u00CA", "&Ecirc;");
    lstr = lstr.Replace("\u00CB", "&Euml;");
    lstr = lstr.Replace("\u00CC", "&Igrave;");
    lstr = lstr.Replace("\u00CD", "&Iacute;");
    lstr = lstr.Replace("\u00CE", "&Icirc;");
    lstr = lstr.Replace("\u00CF", "&Iuml;");
    lstr = lstr.Replace("\u00D0", "&ETH;");
    lstr = lstr.Replace("\u00D1", "&Ntilde;");
    lstr = lstr.Replace("\u00D2", "&Ograve;");
    lstr = lstr.Replace("\u00D3", "&Oacute;");
    lstr = lstr.Replace("\u00D4", "&Ocirc;");
    lstr = lstr.Replace("\u00D5", "&Otilde;");
    lstr = lstr.Replace("\u00D6", "&Ouml;");
    lstr = lstr.Replace("\u00D7", "&times;");
    lstr = lstr.Replace("\u00D8", "&Oslash;");
    lstr = lstr.Replace("\u00D9", "&Ugrave;");
    lstr = lstr.Replace("\u00DA", "&Uacute;");
    lstr = lstr.Replace("\u00DB", "&Ucirc;");
    lstr = lstr.Replace("\u00DC", "&Uuml;");
    lstr = lstr.Replace("\u00DD", "&Yacute;");
    lstr = lstr.Replace("\u00DE", "&THORN;");
    lstr = lstr.Replace("\u00DF", "&szlig;");
    lstr = lstr.Replace("\u00E0", "&agrave;");
    lstr = lstr.Replace("\u00E1", "&aacute;");
    lstr = lstr.Replace("\u00E2", "&acirc;");
    lstr = lstr.Replace("\u00E3", "&atilde;");
    lstr = lstr.Replace("\u00E4", "&auml;");
    lstr = lstr.Replace("\u00E5", "&aring;");
    lstr = lstr.Replace("\u00E6", "&aelig;");
    lstr = lstr.Replace("\u00E7", "&ccedil;");
    lstr = lstr.Replace("\u00E8", "&egrave;");
    lstr = lstr.Replace("\u00E9", "&eacute;");
    lstr = lstr.Replace("\u00EA", "&ecirc;");
    lstr = lstr.Replace("\u00EB", "&euml;");
    lstr = lstr.Replace("\u00EC", "&igrave;");
    lstr = lstr.Replace("\u00ED", "&iacute;");
    lstr = lstr.Replace("\u00EE", "&icirc;");
    lstr = lstr.Replace("\u00EF", "&iuml;");
    lstr = lstr.Replace("\u00F0", "&eth;");
    lstr = lstr.Replace("\u00F1", "&ntilde;");
    lstr = lstr.Replace("\u00F2", "&ograve;");
    lstr = lstr.Replace("\u00F3", "&oacute;");
    lstr = lstr.Replace("\u00F4", "&ocirc;");
    lstr = lstr.Replace("\u00F5", "&otilde;");
    lstr = lstr.Replace("\u00F6", "&ouml;");
    lstr = lstr.Replace("\u00F7", "&divide;");
    lstr = lstr.Replace("\u00F8", "&oslash;");
    lstr = lstr.Replace("\u00F9", "&ugrave;");
    lstr = lstr.Replace("\u00FA", "&uacute;");
    lstr = lstr.Replace("\u00FB", "&ucirc;");
    lstr = lstr.Replace("\u00FC", "&uuml;");
    lstr = lstr.Replace("\u00FD", "&yacute;");
    lstr = lstr.Replace("\u00FE", "&thorn;");
    lstr = lstr.Replace("\u00FF", "&yuml;");
    // Only these fourteen characters above U+00FF are converted. Any other, such as the euro sign
    // U+20AC, stays a raw character in the result.
    lstr = lstr.Replace("\u2013", "&ndash;");
    lstr = lstr.Replace("\u2014", "&mdash;");
    lstr = lstr.Replace("\u2018", "&lsquo;");
    lstr = lstr.Replace("\u2019", "&rsquo;");
    lstr = lstr.Replace("\u201A", "&sbquo;");
    lstr = lstr.Replace("\u201C", "&ldquo;");
    lstr = lstr.Replace("\u201D", "&rdquo;");
    lstr = lstr.Replace("\u201E", "&bdquo;");
    lstr = lstr.Replace("\u2020", "&dagger;");
    lstr = lstr.Replace("\u2021", "&Dagger;");
    lstr = lstr.Replace("\u2026", "&hellip;");
    lstr = lstr.Replace("\u2030", "&permil;");
    lstr = lstr.Replace("\u2039", "&lsaquo;");
    lstr = lstr.Replace("\u203A", "&rsaquo;");
    
    // Example: "5 > 3 & ½" first becomes "5 > 3 &amp; ½", then "5 &gt; 3 &amp; ½", and finally "5
    // &gt; 3 &amp; &frac12;". The argument itself is not changed, since strings are immutable and
    // each Replace returns a new one.
    return lstr;
  }


  /// <summary>
  /// Encodes url strings.
  /// </summary>
  /// <param name="p_Str">String that is to be examined.</param>
  /// <returns>New string with replacements.</returns>
  public static string encodeURL(string p_Str)
  {
    // Adopted from Microsoft Javascript escape function.
    string lstr = p_Str;      
    
    // '%' must be escaped first. Otherwise the '%' of every escape added below would be escaped
    // again, so "#" would become "%2523".
    lstr = lstr.Replace("%",      "%25");
    // After '%', the order of these single-character lines does not matter. Each inserts only '%',
    // digits and capital hex letters, and no later line searches for any of those, so nothing is
    // escaped twice.
    lstr = lstr.Replace("\"",     "%22");
    lstr = lstr.Replace("#",      "%23");
    // '&' and '=' become %26 and %3D, so a value that holds them no longer splits into extra
    // parameters when it is placed in a URL query string.
    lstr = lstr.Replace("&",      "%26");
    lstr = lstr.Replace("'",      "%27");
    lstr = lstr.Replace("+",      "%2B");
    // '/' and '?' are escaped as well, so passing a whole URL turns its path and query separators
    // into %2F and %3F.
    lstr = lstr.Replace("/",      "%2F");
    lstr = lstr.Replace("<",      "%3C");
    lstr = lstr.Replace("=",      "%3D");
    lstr = lstr.Replace(">",      "%3E");
    lstr = lstr.Replace("?",      "%3F");
    lstr = lstr.Replace("[",      "%5B");
    lstr = lstr.Replace("\\",     "%5C");
    lstr = lstr.Replace("]",      "%5D");
    lstr = lstr.Replace("^",      "%5E");
    lstr = lstr.Replace("{",      "%7B");
    lstr = lstr.Replace("|",      "%7C");
    // Letters, digits, control characters and the ASCII punctuation not listed here are passed
    // through unescaped. That punctuation is '!', '$', '(', ')', '*', ',', '-', '.', ':', ';',
    // '@', '_' and '`'.
    lstr = lstr.Replace("}",      "%7D");
    lstr = lstr.Replace("~",      "%7E");
    // A space becomes '+' only after '+' itself has become "%2B", so a literal plus sign stays
    // distinguishable from an encoded space.
    lstr = lstr.Replace(" ",      "+");
    // From here each character from U+00A0 to U+00FF becomes '%' plus the two hex digits of its
    // own code point, one escape per character. For example "é" (U+00E9) gives "%E9", whereas a
    // UTF-8 based encoder would give "%C3%A9". These escapes therefore decode correctly only as
    // Latin 1 bytes.
    lstr = lstr.Replace("\u00A0", "%A0");
    lstr = lstr.Replace("\u00A1", "%A1");
    lstr = lstr.Replace("\u00A2", "%A2");
    lstr = lstr.Replace("\u00A3", "%A3");
    lstr = lstr.Replace("\u00A4", "%A4");
    lstr = lstr.Replace("\u00A5", "%A5");
    lstr = lstr.Replace("\u00A6", "%A6");
    lstr = lstr.Replace("\u00A7", "%A7");
    lstr = lstr.Replace("\u00A8", "%A8");
    lstr = lstr.Replace("\u00A9", "%A9");
    lstr = lstr.Replace("\u00AA", "%AA");
    lstr = lstr.Replace("\u00AB", "%AB");
    lstr = lstr.Replace("\u00AC", "%AC");
    lstr = lstr.Replace("\u00AD", "%AD");
    lstr = lstr.Replace("\u00AE", "%AE");
    lstr = lstr.Replace("\u00AF", "%AF");
    lstr = lstr.Replace("\u00B0", "%B0");
    lstr = lstr.Replace("\u00B1", "%B1");
    lstr = lstr.Replace("\u00B2", "%B2");
    lstr = lstr.Replace("\u00B3", "%B3");
    lstr = lstr.Replace("\u00B4", "%B4");
    lstr = lstr.Replace("\u00B5", "%B5");
    lstr = lstr.Replace("\u00B6", "%B6");
    lstr = lstr.Replace("\u00B7", "%B7");
    lstr = lstr.Replace("\u00B8", "%B8");
    lstr = lstr.Replace("\u00B9", "%B9");
    lstr = lstr.Replace("\u00BA", "%BA");
    lstr = lstr.Replace("\u00BB", "%BB");
    lstr = lstr.Replace("\u00BC", "%BC");
    lstr = lstr.Replace("\u00BD", "%BD");
    lstr = lstr.Replace("\u00BE", "%BE");
    lstr = lstr.Replace("\u00BF", "%BF");
    // Example: "Café au lait" becomes "Caf%E9+au+lait". The only lines that act on it are the
    // space rule and this block.
    lstr = lstr.Replace("\u00C0", "%C0");
    lstr = lstr.Replace("\u00C1", "%C1");
    lstr = lstr.Replace("\u00C2", "%C2");
    lstr = lstr.Replace("\u00C3", "%C3");
    lstr = lstr.Replace("\u00C4", "%C4");
    lstr = lstr.Replace("\u00C5", "%C5");
    lstr = lstr.Replace("\u00C6", "%C6");
    lstr = lstr.Replace("\u00C7", "%C7");
    lstr = lstr.Replace("\u00C8", "%C8");
    lstr = lstr.Replace("\u00C9", "%C9");
    lstr = lstr.Replace("\u00CA", "%CA");
    lstr = lstr.Replace("\u00CB", "%CB");
    lstr = lstr.Replace("\u00CC", "%CC");
    lstr = lstr.Replace("\u00CD", "%CD");
    lstr = lstr.Replace("\u00CE", "%CE");
    lstr = lstr.Replace("\u00CF", "%CF");
    lstr = lstr.Replace("\u00D0", "%D0");
    lstr = lstr.Replace("\u00D1", "%D1");
    lstr = lstr.Replace("\u00D2", "%D2");
    lstr = lstr.Replace("\u00D3", "%D3");
    lstr = lstr.Replace("\u00D4", "%D4");
    lstr = lstr.Replace("\u00D5", "%D5");
    lstr = lstr.Replace("\u00D6", "%D6");
    lstr = lstr.Replace("\u00D7", "%D7");
    lstr = lstr.Replace("\u00D8", "%D8");
    lstr = lstr.Replace("\u00D9", "%D9");
    lstr = lstr.Replace("\u00DA", "%DA");
    lstr = lstr.Replace("\u00DB", "%DB");
    lstr = lstr.Replace("\u00DC", "%DC");
    lstr = lstr.Replace("\u00DD", "%DD");
    lstr = lstr.Replace("\u00DE", "%DE");
    lstr = lstr.Replace("\u00DF", "%DF");
    lstr = lstr.Replace("\u00E0", "%E0");
    lstr = lstr.Replace("\u00E1", "%E1");
    lstr = lstr.Replace("\u00E2", "%E2");
    lstr = lstr.Replace("\u00E3", "%E3");
    lstr = lstr.Replace("\u00E4", "%E4");
    lstr = lstr.Replace("\u00E5", "%E5");
    lstr = lstr.Replace("\u00E6", "%E6");
    lstr = lstr.Replace("\u00E7", "%E7");
    lstr = lstr.Replace("\u00E8", "%E8");
    lstr = lstr.Replace("\u00E9", "%E9");
    lstr = lstr.Replace("\u00EA", "%EA");
    lstr = lstr.Replace("\u00EB", "%EB");
    lstr = lstr.Replace("\u00EC", "%EC");
    lstr = lstr.Replace("\u00ED", "%ED");
    lstr = lstr.Replace("\u00EE", "%EE");
    lstr = lstr.Replace("\u00EF", "%EF");
    lstr = lstr.Replace("\u00F0", "%F0");
    lstr = lstr.Replace("\u00F1", "%F1");
    lstr = lstr.Replace("\u00F2", "%F2");
    lstr = lstr.Replace("\u00F3", "%F3");
    lstr = lstr.Replace("\u00F4", "%F4");
    lstr = lstr.Replace("\u00F5", "%F5");
    lstr = lstr.Replace("\u00F6", "%F6");
    lstr = lstr.Replace("\u00F7", "%F7");
    lstr = lstr.Replace("\u00F8", "%F8");
    lstr = lstr.Replace("\u00F9", "%F9");
    lstr = lstr.Replace("\u00FA", "%FA");
    lstr = lstr.Replace("\u00FB", "%FB");
    lstr = lstr.Replace("\u00FC", "%FC");
    lstr = lstr.Replace("\u00FD", "%FD");
    lstr = lstr.Replace("\u00FE", "%FE");
    // Characters above U+00FF, including the dashes and quotes handled by encodeHTML, and control
    // characters, pass through unescaped.
    lstr = lstr.Replace("\u00FF", "%FF");
    
    // Example: "a+b c%" first becomes "a+b c%25", then "a%2Bb c%25", and after the space rule
    // "a%2Bb+c%25". A null argument throws on the first Replace, as in the other two methods.
    return lstr;
  }


} // class SFormatter
} // namespace RG.Basics
