using UnityEngine;
using UnityEngine.UI;
using MLan;
public class getstring : MonoBehaviour
{
    // Start is called before the first frame update
    public int statementId;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Re-fetched every frame so the text follows language changes; an unknown id shows an
        // empty string.
        this.gameObject.GetComponent<Text>().text = MultiLanguageOp.Inst.languageContent.GetStatement(statementId);
    }
}
