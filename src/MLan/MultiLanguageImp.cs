/*
 * Wires the language info and content parts together and publishes itself as the static
 * MultiLanguageOp instance. Content must be built before info, because info's OnInit calls back
 * into OnLanguageChanged, which uses contentImp. The singleton is set only after both are ready,
 * and it is cleared first on release.
 */
using UnityEngine;
namespace MLan
{
    public class MultiLanguageImp : MultiLanguageOp
    {
        // 语言配置类型 支持的语言 / 输文本对应关系
        private LanguageInfoImp infoImp;
        private LanguageContentImp contentImp;
        // 切换语言时 自动调用这个回调方法。
        private void OnLanguageChanged(int languageId) 
        {
            contentImp.OnLanguageChanged(languageId);
        }
        // 语言控制类的初始化
        private void OnOpInit() 
        {
            _languageInfo = infoImp;
            _languageContent = contentImp;
            // simplesingleton - 对单例赋值
            MultiLanguageOp._inst = this;
        }
        // 控制类的释放
        private void OnOpRelease() 
        {
            MultiLanguageOp._inst = null;
            _languageContent = null;
            _languageInfo = null;
        }

        /**
        * @param ui - 多语言控制组件
        */
        public void OnInit(MultiLanguageCtrlUI ui)
        {
            // Content初始化 -- 包含将字典保存 & 获得init
            contentImp = new LanguageContentImp();
            contentImp.OnInit(ui);
            // languageInfo初始化
            // 获取多语言配置信息
            infoImp = new LanguageInfoImp();
            // Runs ChangeCurrentLanguage with the system language, which reaches contentImp
            // through OnLanguageChanged; if that id has no XML data, lookups rely on the English
            // default set next.
            infoImp.OnInit(ui, OnLanguageChanged);
            // 设置默认的语言为英语
            contentImp.SetDefaultLanguage((int)SystemLanguage.English);

            /**
             * 将infoImp和contentImp赋值给当前类对应的引用变量
            */
            OnOpInit();
        }
        /**
         * @brief 释放和当前操作有关的内容
         */
        public void OnRelease() 
        {
            // The singleton is cleared before the parts are released, so Inst never gives callers
            // released objects.
            OnOpRelease();
            infoImp.OnRelease();
            contentImp.OnRelease();
        }
    }
}
