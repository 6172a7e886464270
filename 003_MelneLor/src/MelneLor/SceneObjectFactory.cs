using UnityEngine;

namespace MelneLor
{
    /// <summary>
    /// Makes the scene objects the visible mode draws: a 3D object of a kind, a square's flag, an
    /// attack-range marker, a soldier or hero model from its mesh and texture packs. Each starts
    /// under the drawn battlefield's root, named after what it shows.
    /// </summary>
    static class SceneObjectFactory
    {
        static GameObject Make(string name)
        {
            GameObject o = new GameObject(name);
            o.transform.parent = Root.transform;
            return o;
        }

        static GameObject s_Root;

        static GameObject Root
        {
            get
            {
                if (s_Root == null) s_Root = new GameObject("BattlefieldDraw");
                return s_Root;
            }
        }

        public static GameObject CreateObj3D(Obj3DType objType)
        {
            return Make("Obj3D_" + objType);
        }

        public static GameObject CreateFlag(byte flogColorIndex)
        {
            GameObject o = Make("Flag_" + flogColorIndex);
            o.AddComponent<MeshRenderer>();
            return o;
        }

        public static GameObject CreateAttackRange(XingzhuangEnum tp, byte changOrRadius, byte kuan, float offsetx, float offsetz, byte styleID)
        {
            GameObject o = Make("Range_" + tp + "_" + styleID);
            // The marker's size is the shape's length (or radius) by its width, offset from its owner.
            o.transform.localScale = new Vector3(changOrRadius, 1f, kuan == 0 ? changOrRadius : kuan);
            GameObject shape = new GameObject("shape");
            shape.transform.parent = o.transform;
            shape.transform.localPosition = new Vector3(offsetx, 0f, offsetz);
            shape.AddComponent<MeshRenderer>();
            return o;
        }

        public static GameObject CreateModel(AvatarMaterialType cmType, bool colorMat, byte flogColorIndex, string meshPackName, string texturePackName, bool isHero)
        {
            GameObject o = Make((isHero ? "Hero_" : "Soldier_") + meshPackName);
            MARender render = o.AddComponent<MARender>();
            render.MeshPackName = meshPackName;
            render.TexturePackName = texturePackName;
            // The renderer MARender requires, with the model's own material, which its drawer fades and brightens.
            o.GetComponent<MeshRenderer>().sharedMaterial = new Material((Shader)null);
            return o;
        }
    }
}
