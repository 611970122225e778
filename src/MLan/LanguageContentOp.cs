/*
 * Abstract lookup from integer ids to localized text, texture paths, and sprite atlas path and
 * name.
 */
using UnityEngine;

namespace MLan
{
    public abstract class LanguageContentOp
    {
        // @读取指定文本语言 查找字典表对应值的过程
        public abstract string GetStatement(int statementId);
        public abstract string GetTexturePath(int textureId);
        public abstract string GetSpriteAtlasPath(int spriteId);
        public abstract string GetSpriteName(int spriteId);
    }
}
