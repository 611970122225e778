/*
 * Keeps a small JSON record of remaining plays and two flags in a file under persistentDataPath.
 * Start writes a default record with startnum only when the file is absent, so a saved count
 * survives between runs. The restart component reads and writes the record through readrealfile
 * and writerealfile. Both methods use UTF-16, so a file written in another encoding would not read
 * back correctly.
 */
using UnityEngine;

public class jsonobj      //json数据
{
    public int playnum;
    public bool share;
    public bool comment;
}
public class playnum : MonoBehaviour
{
    /// <summary>
    /// Gives the play count both for a new file and for the record returned when the file is empty.
    /// </summary>
    public int startnum;
    public int defaultnum;
    public int maxnum;
    public string jfilename;
    // Use this for initialization
    void Start()
    {
        string path = Getjsonpath();        //我保存的文件路径
        jsonobj obj = new jsonobj();        //写入的数据
        obj.playnum = startnum;
        obj.share = false;
        obj.comment = false;
        if (!isexist(path))    //如果不存在就设置数据
        {
            writerealfile(path, obj);
        }
    }
    public string Getjsonpath()
    {
        string fname = jfilename;
        // A serialized string field left blank in the Inspector is empty rather than null.
        if (string.IsNullOrEmpty(fname))
        {
            fname = "json.data";
        }
        return Application.persistentDataPath + "/" + fname;     //我保存的文件路径
    }

    // Update is called once per frame
    void Update()
    {

    }
    //json实际文件
    public bool isexist(string path)     //判断文件是否存在
    {
        return System.IO.File.Exists(path);
    }
    public bool readrealfile(out jsonobj iobj)
    {
        string path = Getjsonpath();
        return readrealfile(path, out iobj);
    }
    public bool readrealfile(string path, out jsonobj iobj)     //读取一个json
    {
        // Reads as UTF-16 to match writerealfile.
        string json = System.IO.File.ReadAllText(path, System.Text.Encoding.Unicode);
        // An empty file yields a default record with startnum and a false result. Readnumtoplay
        // then uses its own finnum instead.
        if (json != null && json.Length > 0)
        {
            iobj = JsonUtility.FromJson<jsonobj>(json);
            return true;
        }
        jsonobj obj = new jsonobj();
        obj.playnum = startnum;
        obj.share = false;
        obj.comment = false;
        iobj = obj;
        return false;
    }
    public void writerealfile(jsonobj iobj)
    {
        string path = Getjsonpath();
        writerealfile(path, iobj);
    }
    public void writerealfile(string path, jsonobj iobj)
    {
        if (!System.IO.File.Exists(path))
        {
            System.IO.File.Create(path).Dispose();       //不存在就创建
        }
        string json = JsonUtility.ToJson(iobj);
        // WriteAllText replaces the whole file, so the record is always written complete.
        System.IO.File.WriteAllText(path, json, System.Text.Encoding.Unicode);
    }
    public bool Checkrealfile()
    {
        string path = Getjsonpath();
        return System.IO.File.Exists(path);
    }
}
