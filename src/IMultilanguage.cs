/*
 * Localized text lookup. ReadXML loads strings, from GameTextXML by default. The other methods
 * fetch text by id, and can fit it into a TextMesh by width or by collider.
 */
using System.Collections.Generic;
using UnityEngine;

public interface IMultilanguage
{
  void SetCurrentLanguage(SuportedLanguages currentLang);
  void ReadXML(string xmlName = "GameTextXML");
  string GetText(string stringId);
  void GetTextWithoutFormating(string stringId, TextMesh mesh);
  void GetTextToMatchWidth(string stringId, TextMesh mesh, float width);
  void GetTextToMatchCollider(string stringId, TextMesh mesh);
  List<string> GetTextToMatchColliderTypeWriter(string stringId, TextMesh mesh);
}
