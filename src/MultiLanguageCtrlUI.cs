/*
 * Unity component holding the three XML assets and the supported-language table; Awake builds the
 * multi-language system, so MultiLanguageOp.Inst can be used from other scripts' Start or Update.
 */
using MLan; // statement查找xml
using UnityEngine;

public class MultiLanguageCtrlUI : MonoBehaviour
{
    // 多语言xml文件
    public TextAsset statementXml;
    public TextAsset textureXml;
    public TextAsset spriteXml;
    // 生成了引用
    private MultiLanguageImp multiLanguageImp;
    /// <summary>
    /// Indexed by SystemLanguage value; it is hidden from the inspector but still public, so it is
    /// serialized with the component.
    /// </summary>
    [HideInInspector]
    public bool[] supportLanguageTable = new bool[MultiLanguageOp.cSupportLanguageCount];
    void Awake()
    {
        OnInit();
    }
    void OnDestroy()
    {
        OnRelease();
    }
    public void OnInit()
    {
        multiLanguageImp = new MultiLanguageImp();
        multiLanguageImp.OnInit(this);
    }
    public void OnRelease() 
    {
        multiLanguageImp.OnRelease();
    }
    private void DebugPrintSupportLanguages() 
    {
        for (int i = 0; i < supportLanguageTable.Length; i++)
        {
            if (supportLanguageTable[i])
            {
                SystemLanguage systemLanguage = (SystemLanguage)i;
                Debug.Log("support: " + systemLanguage.ToString());
            }
        }
    }
}
