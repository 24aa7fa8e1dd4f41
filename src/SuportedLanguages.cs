/*
 * Language codes for SetCurrentLanguage; EN is 0 and PT is last at 9.
 */
using UnityEngine;

public enum SuportedLanguages
  {
    EN,
    FR,
    ES,
    DE,
    IT,
    RU,
    JP,
    KR,
    CN,
    PT,
  }
