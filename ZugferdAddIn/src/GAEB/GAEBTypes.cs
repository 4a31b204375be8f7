/*
 * Declares the GAEB data kinds, item kinds and format names, plus the parser contract. The
 * GAEBTYPE values equal the number in the file extension; for example, x84 gives 84.
 */
namespace ZugferdAddIn.GAEB;

/// <summary>Datenart der GAEB-Datei (x83, x84, x86).</summary>
public enum GAEBTYPE
{
    NONE = 0,
    ANGEBOTSAUFFORDERUNG = 83,
    ANGEBOTSABGABE = 84,
    AUFTRAGSERTEILUNG = 86
}

public enum GAEBItemType
{
    Normal = 0,
    Grundposition,
    Alternativposition,
    Hinweis
}

public enum GAEBVersion
{
    GAEB90,
    GAEB2000,
    GAEBXML
}

public interface IParserService
{
    /// <summary>
    /// baseDoc and progress are optional; progress, when given, receives integer progress values.
    /// </summary>
    GAEBDocument ParseGAEBFile(string filePath, GAEBDocument? baseDoc = null, IProgress<int>? progress = null);
}

public interface IGAEB90ParserService : IParserService { }

public interface IGAEB2000ParserService : IParserService { }

public interface IGAEBXMLParserService : IParserService { }
