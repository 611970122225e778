using UnityEngine;
using MLan;
public class changelan : MonoBehaviour
{
    // Start is called before the first frame update
    public int lang;
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // Re-applies lang every frame, so the content callback also runs every frame.
        MultiLanguageOp.Inst.languageInfo.ChangeCurrentLanguage(lang);

    }
}
