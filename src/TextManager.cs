using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// Game texts by id and language, read from an XML text asset, and fitted into TextMesh objects.
/// </summary>
public class TextManager : IMultilanguage
{
    public static SuportedLanguages currentLanguage;

    // id -> language element name (EN, CN...) -> text
    Dictionary<string, Dictionary<string, string>> texts = new Dictionary<string, Dictionary<string, string>>();

    public void SetCurrentLanguage(SuportedLanguages currentLang)
    {
        currentLanguage = currentLang;
    }

    /// <summary>
    /// Reads a table of the form &lt;texts&gt;&lt;text id="play_id"&gt;&lt;EN&gt;Play&lt;/EN&gt;&lt;CN&gt;...&lt;/CN&gt;&lt;/text&gt;...&lt;/texts&gt;.
    /// </summary>
    public void ReadXML(string xmlName = "GameTextXML")
    {
        TextAsset asset = Resources.Load(xmlName) as TextAsset;
        XmlDocument document = new XmlDocument();
        document.LoadXml(asset.text);

        texts.Clear();
        foreach (XmlElement text in document.DocumentElement.SelectNodes("text"))
        {
            Dictionary<string, string> languages = new Dictionary<string, string>();
            foreach (XmlNode language in text.ChildNodes)
            {
                if (language is XmlElement)
                {
                    languages[language.Name] = language.InnerText;
                }
            }
            texts[text.GetAttribute("id")] = languages;
        }
    }

    /// <summary>
    /// The text in the current language, else in English; an unknown id gives the id itself.
    /// </summary>
    public string GetText(string stringId)
    {
        Dictionary<string, string> languages;
        string text;
        if (!texts.TryGetValue(stringId, out languages))
        {
            return stringId;
        }
        if (languages.TryGetValue(currentLanguage.ToString(), out text) || languages.TryGetValue("EN", out text))
        {
            return text;
        }
        return stringId;
    }

    public void GetTextWithoutFormating(string stringId, TextMesh mesh)
    {
        mesh.text = GetText(stringId);
    }

    public void GetTextToMatchWidth(string stringId, TextMesh mesh, float width)
    {
        mesh.text = string.Join("\n", FitLines(GetText(stringId), mesh, width));
    }

    /// <summary>
    /// Fits the text into the width of the mesh's collider; without a collider the text is set as it is.
    /// </summary>
    public void GetTextToMatchCollider(string stringId, TextMesh mesh)
    {
        if (mesh.collider == null)
        {
            GetTextWithoutFormating(stringId, mesh);
            return;
        }
        GetTextToMatchWidth(stringId, mesh, mesh.collider.bounds.size.x);
    }

    /// <summary>
    /// The lines that fit the mesh's collider, for the typewriter to print; the mesh is left empty.
    /// </summary>
    public List<string> GetTextToMatchColliderTypeWriter(string stringId, TextMesh mesh)
    {
        List<string> lines;
        if (mesh.collider == null)
        {
            lines = new List<string> { GetText(stringId) };
        }
        else
        {
            lines = FitLines(GetText(stringId), mesh, mesh.collider.bounds.size.x);
        }
        mesh.text = string.Empty;
        return lines;
    }

    /// <summary>
    /// Splits the text into lines no wider than width on that mesh. Words stay whole; a word too
    /// wide for a line of its own (Chinese text has no spaces) is broken between characters.
    /// </summary>
    List<string> FitLines(string text, TextMesh mesh, float width)
    {
        List<string> lines = new List<string>();
        foreach (string paragraph in text.Split('\n'))
        {
            string line = string.Empty;
            foreach (string word in paragraph.Split(' '))
            {
                string candidate = line.Length == 0 ? word : line + " " + word;
                if (Measure(candidate, mesh) <= width)
                {
                    line = candidate;
                    continue;
                }
                if (line.Length > 0)
                {
                    lines.Add(line);
                    line = string.Empty;
                }
                foreach (char character in word)
                {
                    if (line.Length > 0 && Measure(line + character, mesh) > width)
                    {
                        lines.Add(line);
                        line = string.Empty;
                    }
                    line += character;
                }
            }
            lines.Add(line);
        }
        return lines;
    }

    float Measure(string candidate, TextMesh mesh)
    {
        mesh.text = candidate;
        return mesh.renderer.bounds.size.x;
    }
}
