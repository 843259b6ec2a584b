// Stand-in for Unity's sprite atlases (UnityEngine.U2D.SpriteAtlas): it holds sprites by name.
using System.Collections.Generic;

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        public List<Sprite> sprites = new List<Sprite>();

        /// <summary>
        /// A new sprite of that name, as Unity's atlas returns a copy; null where the atlas lacks it.
        /// </summary>
        public Sprite GetSprite(string name)
        {
            return sprites.Exists(sprite => sprite.name == name) ? new Sprite { name = name } : null;
        }
    }
}
