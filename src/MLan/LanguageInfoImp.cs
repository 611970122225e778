/*
 * Builds the list of supported languages from the UI's boolean table and switches the current
 * language, notifying one callback on each switch. OnInit stores the callback before its first
 * ChangeCurrentLanguage call, so the content side is told about the starting system language at
 * once. OnRelease empties the list and drops the callback.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MLan
{
    /**
     * 实现 LanguageInfoOp的成员方法。
     * 描述支持的语言：从配置获取支持的语言版本，将其列表保存下来。
     * 实现语言切换：主要是下面的ChangeCurrentLanguage() 
    */
    public class LanguageInfoImp : LanguageInfoOp
    {
        //委派
        public delegate void LanguageChangedFunc(int languageId);
        private LanguageChangedFunc languageChangedCallback;

        private List<InfoNode> supportLists = new List<InfoNode>();
        private void SupportTableInit(MultiLanguageCtrlUI ui ) 
        {
            for (int i = 0; i < ui.supportLanguageTable.Length; i++)
            {
                if (ui.supportLanguageTable[i])
                {
                    InfoNode node = new InfoNode();
                    // The table index is used directly as the SystemLanguage value, and the title
                    // is that enum member's name.
                    node.languageId = i;
                    node.title = ((SystemLanguage)i).ToString();
                    supportLists.Add(node);
                }
            }
        }

        private int GetSystemLanguage()
        {
            SystemLanguage systemLanguage = Application.systemLanguage;
            // Generic Chinese is mapped to ChineseSimplified, so lookups use the simplified id.
            if (systemLanguage == SystemLanguage.Chinese) 
            {
                systemLanguage = SystemLanguage.ChineseSimplified;
            }
            return (int)systemLanguage;
        }

        public void OnInit(MultiLanguageCtrlUI ui, LanguageChangedFunc fn)
        {
            languageChangedCallback = fn;
            supportLists.Clear();
            SupportTableInit(ui);
            // 使用系统语言作为当前语言
            ChangeCurrentLanguage(GetSystemLanguage());
        }

        public void OnRelease()
        {
            supportLists.Clear();
            languageChangedCallback = null;
        }
        // 获取支持的语言列表
        public override List<InfoNode> GetSupportLanguageInfo()
        {
            return supportLists;
        }
        /// <summary>
        /// Any id is accepted without checking supportLists; the id is stored before the callback
        /// runs, so the callback sees currentLanguage already updated.
        /// </summary>
        public override void ChangeCurrentLanguage(int languageId)
        {
            base.ChangeCurrentLanguage(languageId);
            // 回调不为空时执行
            if (languageChangedCallback != null)
            {
                languageChangedCallback(languageId);
            }
        }
    }
}
