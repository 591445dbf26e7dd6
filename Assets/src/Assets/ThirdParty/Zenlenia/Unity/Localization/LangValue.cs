using System;
using UnityEngine;

namespace Assets.ThirdParty.Zenlenia.Unity.Localization
{
    /// <summary>
    /// A text in one language.
    /// </summary>
    [Serializable]
    public class LangValue
    {
        public SystemLanguage Language;
        public string Value;
    }
}
