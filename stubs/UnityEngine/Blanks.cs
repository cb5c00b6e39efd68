// Stand-in for what a scene file would hold: a plain replacement, not the engine itself. No scene
// files exist, so a component's serialized references that nothing set are given blank ones: an
// object or component as a child named after the field, blank art and sound named after the field,
// and arrays of blank art and sound long enough for any index the game uses, each named after the
// field and its index ("faces 11"). Engine types and objects are given before Awake; the game's own
// components, where Awake has not set them, right after it.
using System;
using System.Reflection;

namespace UnityEngine
{
    static class Blanks
    {
        const int ArrayLength = 128;

        internal static void Fill(Behaviour owner, bool gameTypes)
        {
            for (Type t = owner.GetType(); t != null && t.Assembly != typeof(Blanks).Assembly; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (IsGameType(f.FieldType) != gameTypes) continue;
                    object value = f.GetValue(owner);
                    if (value != null && !(value is Object && (Object)value == null)) continue;
                    object blank = Make(owner, f.FieldType, f.Name);
                    if (blank != null) f.SetValue(owner, blank);
                }
            }
        }

        static bool IsGameType(Type type)
        {
            return typeof(Component).IsAssignableFrom(type) && type.Assembly != typeof(Blanks).Assembly;
        }

        static object Make(Behaviour owner, Type type, string name)
        {
            if (type.IsArray)
            {
                Type element = type.GetElementType();
                if (element != typeof(Sprite) && element != typeof(AudioClip)) return null;
                Array array = Array.CreateInstance(element, ArrayLength);
                for (int i = 0; i < ArrayLength; i++) array.SetValue(Make(owner, element, name + " " + i), i);
                return array;
            }
            if (type == typeof(Sprite))
            {
                Sprite sprite = Sprite.Create(new Texture2D(0, 0), new Rect(0, 0, 0, 0), new Vector2(0, 0));
                sprite.name = name;
                return sprite;
            }
            if (type == typeof(AudioClip)) return new AudioClip { name = name };
            if (type == typeof(Texture2D)) return new Texture2D(0, 0);
            if (type != typeof(GameObject) && !GameObject.Addable(type)) return null;
            GameObject child = new GameObject(name);
            child.transform.SetParent(owner.transform);
            if (type == typeof(GameObject)) return child;
            return child.AddComponent(type);
        }
    }
}
