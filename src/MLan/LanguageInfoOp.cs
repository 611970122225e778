/*
 * Base class that keeps the current language id and exposes the supported languages, listed by the
 * subclass, as id/title pairs.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MLan
{
    /**
    * 维护支持的语言的操作基类，实现切换当前的语体功能
    */
    public abstract class LanguageInfoOp
    {
        public class InfoNode
        {
            public int languageId;
            public string title;
        }
        protected int _currentLanguage;
        public int currentLanguage
        {
            get 
            {
                return _currentLanguage;
            }
        }
        public virtual void ChangeCurrentLanguage(int languageId) 
        {
            // Only records the id; subclasses add side effects after calling this.
            _currentLanguage = languageId;
        }
        public abstract List<InfoNode> GetSupportLanguageInfo();
    }
}
