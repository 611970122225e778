/*
 * Static access point: Inst, languageInfo and languageContent are null until MultiLanguageImp
 * finishes OnInit, and null again after OnRelease.
 */
using MLan;
// 实例化静态单例的Controller 单例设计模式
/**
 * model - 基类方法 输入 输出 挂钩 （第三方调用 不改动）
*/
public class MultiLanguageOp
{
    public const int cSupportLanguageCount = 0x2A;
    protected static MultiLanguageOp _inst; // 单例
    protected LanguageInfoOp _languageInfo;
    protected LanguageContentOp _languageContent;

    public static MultiLanguageOp Inst
    {
        get { return _inst; }
    }
    public LanguageInfoOp languageInfo
    {
        get { return _languageInfo; }
    }
    public LanguageContentOp languageContent
    {
        get { return _languageContent; }
    }
}
