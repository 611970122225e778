/*
 * Loads three XML tables (statements, textures, sprites) that share one shape into per-language
 * dictionaries, and answers id lookups with a fallback to a default language. StatementContent
 * reads a languages root whose language children each become a StatementContainer keyed by lan_id,
 * mapping statement id to value. OnInit must run before SetDefaultLanguage and OnLanguageChanged,
 * because those only pick containers already in languageMaps. LanguageContentImp keeps one
 * StatementContent per table and forwards every language switch and default setting to all three,
 * so the tables stay on the same language.
 */
using System.Collections.Generic;
using UnityEngine;
namespace MLan 
{
    public class LanguageXmlUtils
    {
        /** @param attr - 节点属性名
          * 属性不存在时返回空字符串
         */
        public static string GetXmlNodeAttribute(System.Xml.XmlNode xmlNode, string attr) 
        {
            // A missing attribute, or a node with none (a comment), also returns empty, so callers
            // treat missing and empty values the same.
            if (xmlNode.Attributes == null || xmlNode.Attributes[attr] == null)
            {
                return string.Empty;
            }
            return xmlNode.Attributes[attr].Value;
        }
    }
    /**
     * statement ; 内容翻译实现类 （便于xml的查找以及字典表的建立）
    */
    public class StatementContent
    {
        /// <summary>
        /// Holds one language's entries; each id keeps only the first valid value met while
        /// parsing.
        /// </summary>
        private class StatementContainer
        {
            // language节点的lan_id和title
            public int languageId;
            public string languageTitle;

            // statement id 对应的文本
            private Dictionary<int, string> statementMaps = new Dictionary<int, string>(); 

            public StatementContainer(int lan_id, string title)
            {
                statementMaps.Clear();
                languageId = lan_id;
                languageTitle = title;
            }
            // 根据statementId返回对应的string
            public string GetStatement(int statementId)
            {
                // A missing id gives an empty string; since empty values are never stored, empty
                // here always means no entry.
                if (statementMaps.ContainsKey(statementId)) return statementMaps[statementId];
                return string.Empty;
            }
            // 接收节点
            public void ParseFromXmlLanguageNode(System.Xml.XmlNode xmlNode)
            {
                // 获得当前节点的所有子节点
                var listNodes = xmlNode.ChildNodes;
                //遍历每一个子节点，处理每一个statement节点
                foreach (System.Xml.XmlNode node in listNodes)
                {
                    // Every child is passed on, including comments and text nodes; those have no
                    // id/value attributes and are dropped by the empty check, while element names
                    // are not checked, so any element with both attributes is accepted.
                    ParseXmlStatementNode(node);
                }
            }
            // 传节点
            private void ParseXmlStatementNode(System.Xml.XmlNode node)
            {
                // get所有属性名
                string attribute_id = LanguageXmlUtils.GetXmlNodeAttribute(node, "id");
                string attribute_value = LanguageXmlUtils.GetXmlNodeAttribute(node, "value");
                if (attribute_id == string.Empty || attribute_value == string.Empty) return;

                // string转int并赋值function
                int id = -1;
                // A non-numeric or negative id is dropped.
                if (!int.TryParse(attribute_id, out id) || id < 0) return;

                // 判断字典里是否已有同一id
                if (statementMaps.ContainsKey(id)) return;
                // Reached only for a new non-negative id; a later duplicate such as a second
                // id="5" in the same language is skipped without a log, unlike a repeated lan_id.
                statementMaps[id] = attribute_value;
            }
        }
        /// <summary>
        /// Null until OnLanguageChanged finds a matching id; until then GetStatement answers from
        /// the default container alone.
        /// </summary>
        private StatementContainer currentContainer; // 当前语言的整个内容
        private StatementContainer defaultContainer; // 默认语言的整个内容
        // 保存的是每种语言id对应的内容
        // 作用：用来处理同一个Statementid，每种语言环境下可以得到对应的翻译（Get_Statement）
        private Dictionary<int, StatementContainer> languageMaps = new Dictionary<int, StatementContainer>();
        /// <summary>
        /// Example: if the current container lacks id 7, it returns empty, and the default
        /// container's value for 7 is returned instead; if neither has it, the result stays empty.
        /// </summary>
        public string GetStatement(int statementId) {
            // 1.尝试获取当前环境下的翻译
            string str = string.Empty;
            if (currentContainer != null)
            {
                str = currentContainer.GetStatement(statementId);
            }
            // 2.如果当前环境无翻译时去获取默认语言环境下的翻译
            if (str == string.Empty && defaultContainer != null)
            {
                str = defaultContainer.GetStatement(statementId);
            }
            // 3.如果默认语言环境也没有翻译，则返回空
            return str;
        }
        public void SetDefaultLanguage(int defaultLanguageId) 
        {
            // An unknown id only logs, and the previously chosen default stays in use.
            if (!languageMaps.ContainsKey(defaultLanguageId))
            {
                Debug.LogError("StatementContent DefaultLanguage No Exits, defaultLanguageId: " + defaultLanguageId);
                return;
            }
            defaultContainer = languageMaps[defaultLanguageId];
        }
        public void OnLanguageChanged(int languageId) 
        {
            if (!languageMaps.ContainsKey(languageId)) 
            {
                Debug.LogError("StatementContent languageId No Exits, languageId: " + languageId);
                return;
            }
            currentContainer = languageMaps[languageId];
        }
        public void OnInit(TextAsset asset) 
        {
            // Clearing first lets OnInit run again with another asset without keeping old
            // languages; the already chosen current and default containers are not reset here.
            languageMaps.Clear();
            ReadFromXml(asset);
        }

        public void OnRelease() {
            languageMaps.Clear();
        }

        private void ReadFromXml(TextAsset asset) 
        {
            // 加载asset.text（TextAsset类型）
            System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
            // With a null resolver, LoadXml does not fetch external DTDs or entities that the
            // asset refers to.
            xmlDocument.XmlResolver = null;
            xmlDocument.LoadXml(asset.text);
            /**
             * 获得languages节点的所有子节点 <language lan_id="10" title="..."> 
             */
            System.Xml.XmlNodeList listNodes = xmlDocument.SelectSingleNode("languages").ChildNodes;
            // 遍历每一个子节点，处理每一个language节点
            foreach (System.Xml.XmlNode xmlNode in listNodes)
            {
                ReadXmlLanguageNode(xmlNode);
            }
        }
        private void ReadXmlLanguageNode(System.Xml.XmlNode xmlNode) 
        {
            // Comments and text nodes carry other names, so only language elements go on.
            if (xmlNode.Name != "language") return;
            //属性 lan_id - 语言id  title - 语言名
            string attribute_lanId = LanguageXmlUtils.GetXmlNodeAttribute(xmlNode, "lan_id");
            string attribute_title = LanguageXmlUtils.GetXmlNodeAttribute(xmlNode, "title");
            // 语言id，语言名都不能为空
            if (attribute_lanId == string.Empty || attribute_title == string.Empty) return;

            // lan_id 转换成int型
            int id = -1;
            // A non-numeric or negative lan_id is dropped.
            if (!int.TryParse(attribute_lanId, out id) || id < 0) return;

            // lan_id是否重复，重复则输出错误并返回
            if (languageMaps.ContainsKey(id))
            {
                // The first language with a given lan_id wins; any later one is logged and ignored
                // as a whole.
                Debug.LogError("Error on LanguageStatementMgr repeat LanID: " + id);
                return;
            }

            // 生成language
            StatementContainer container = new StatementContainer(id, attribute_title);
            // Parsing happens before the container is stored, so languageMaps only ever holds
            // filled containers.
            container.ParseFromXmlLanguageNode(xmlNode);
            languageMaps[id] = container;
        }
    }
    /**
     * 语言内容的实现类**
    */
    public class LanguageContentImp : LanguageContentOp
    {
        /// <summary>
        /// All three tables are null until OnInit, and every method here dereferences them, so
        /// OnInit must come first.
        /// </summary>
        private StatementContent statementContent;
        // texture与sprite的xml格式与statement相同
        private StatementContent textureContent;
        private StatementContent spriteContent;
        /// <summary>
        /// An id missing from one table logs an error for that table and keeps its previous
        /// language, so the tables can end up on different languages.
        /// </summary>
        public void OnLanguageChanged(int languageId) 
        {
            statementContent.OnLanguageChanged(languageId);
            textureContent.OnLanguageChanged(languageId);
            spriteContent.OnLanguageChanged(languageId);
        }

        public void SetDefaultLanguage(int languageId) 
        {
            statementContent.SetDefaultLanguage(languageId);
            textureContent.SetDefaultLanguage(languageId);
            spriteContent.SetDefaultLanguage(languageId);
        }

        public void OnInit(MultiLanguageCtrlUI ui) 
        {
            // 将数据格式处理成dictionary的过程放到这里
            statementContent = new StatementContent();
            statementContent.OnInit(ui.statementXml);
            textureContent = new StatementContent();
            textureContent.OnInit(ui.textureXml);
            spriteContent = new StatementContent();
            spriteContent.OnInit(ui.spriteXml);
        }

        public void OnRelease() 
        {
            statementContent.OnRelease();
            textureContent.OnRelease();
            spriteContent.OnRelease();
        }

        /**
         * @brief 通过statementId获取一段string 
        */
        public override string GetStatement(int statementId) 
        {
            return statementContent.GetStatement(statementId);
        }
        public override string GetTexturePath(int textureId) 
        {
            return textureContent.GetStatement(textureId);
        }
        // sprite的value为 图集路径/sprite名，以最后一个'/'分开
        public override string GetSpriteAtlasPath(int spriteId) 
        {
            string value = spriteContent.GetStatement(spriteId);
            int split = value.LastIndexOf('/');
            // Example: "ui/atlas/icon" gives "ui/atlas"; a value with no '/' (or an empty one)
            // gives an empty path.
            return split < 0 ? string.Empty : value.Substring(0, split);
        }
        public override string GetSpriteName(int spriteId) 
        {
            string value = spriteContent.GetStatement(spriteId);
            // LastIndexOf returns -1 when there is no '/', so the start index becomes 0 and the
            // whole value is the name; "ui/atlas/icon" gives "icon".
            return value.Substring(value.LastIndexOf('/') + 1);
        }
    }
}
