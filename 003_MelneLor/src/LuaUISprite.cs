/*
 * Gives Lua-facing static accessors over a UISprite's properties, each taking the sprite as its
 * first argument and holding no state of its own. Several getters and SetSize log an error and
 * return a fallback such as an empty string, zero, white or a zero vector when the sprite is null,
 * while the other methods use the sprite directly.
 */
using UnityEngine;

public class LuaUISprite
{
	public LuaUISprite() 
	{

	}

	public static void SetSpriteName(UISprite sprite,string spriteName)
	{
		sprite.spriteName = spriteName;
	}

	public static void SetAtlas(UISprite sprite,string packName,string atlasName)
	{
		// Looks up the packet by name, then loads "<atlasName>.prefab" from it, so atlasName
		// "Main" loads "Main.prefab". Each of the three failures (no packet, asset not a
		// GameObject, no UIAtlas component) logs and returns, leaving the sprite's current atlas
		// unchanged.
		Packet pk = Packet.GetPacket(packName);

		if(pk == null)
		{
			Debug.LogError("不存在的资源包：" + packName);
			return;
		}

        Object obj = pk.Load(atlasName + ".prefab");

        GameObject go = obj as GameObject;

        if(go == null)
        {
        	Debug.LogError("不存在的图集,未找到资源");
        	return;
        }

		UIAtlas uiAtlas = go.GetComponent<UIAtlas>();

		if(uiAtlas == null)
		{
			Debug.LogError("不存在的图集，未找到组件");
			return;
		}

		sprite.atlas = uiAtlas;
	}

	public static string GetSpriteName(UISprite sprite)
	{
		if(sprite == null)
		{
			Debug.LogError("GetSpriteName sprite == null");
			return string.Empty;
		}

		return sprite.spriteName;
	}

	public static void SetAlpha(UISprite sprite,float alpha)
	{
		sprite.alpha = alpha;
	}

	public static float GetAlpha(UISprite sprite)
	{
		if(sprite == null)
		{
			Debug.LogError("GetAlpha sprite == null");
			return 0.0f;
		}

		return sprite.alpha;
	}

	public static Color GetColor(UISprite sprite)
	{
		if(sprite == null)
		{
			Debug.LogError("GetAlpha sprite == null");
			return Color.white;
		}

		return sprite.color;
	}

	public static void SetColor(UISprite sprite,Color c)
	{
		sprite.color = c;
	}

	public static Vector2 GetSize(UISprite sprite)
	{
		if(sprite == null)
		{
			Debug.LogError("GetSize sprite == null");
			return Vector2.zero;
		}

		// Width and height are ints widened to float, and the new vector goes through
		// MemoryManage.Create before it is returned.
		return MemoryManage.Create(new Vector2(sprite.width,sprite.height));
	}

	public static void SetSize(UISprite sprite,Vector2 size)
	{
		if(sprite == null)
		{
			Debug.LogError("SetSize sprite == null");
			return;
		}

		// Casting truncates toward zero, so a size of (12.7, -3.9) sets dimensions of 12 by -3.
		sprite.SetDimensions((int)size.x,(int)size.y);
	}

	public static void SetDepth(UISprite sprite,int depth)
	{
		sprite.depth = depth;
	}

	public static int GetDepth(UISprite sprite)
	{
		return sprite.depth;
	}

	public static int GetFlip(UISprite sprite)
	{
		return (int)sprite.flip;
	}

	public static void SetFlip(UISprite sprite,int flip)
	{
		// The cast does not check the integer against Flip's members, so any value is stored as
		// given.
		sprite.flip = (UISprite.Flip)flip;
	}

	public static void MakePixelPerfect(UISprite sprite)
	{
		sprite.MakePixelPerfect();
	}

	public static void SetFillAmount(UISprite sprite,float fAmount)
	{
		sprite.fillAmount = fAmount;
	}

	public static float GetFillAmount(UISprite sprite)
	{
		return sprite.fillAmount;
	}

	public static void SetShader(UISprite sprite,string shaderStr)
	{
		// Shader.Find returns null for an unknown name, and then the call changes nothing and logs
		// nothing; the same holds when the sprite has no material.
		Shader shader = Shader.Find(shaderStr);

		if(shader != null && sprite.material != null)
		{
			sprite.material.shader = shader;
		}
	}

	public static void SetShader(UISprite sprite,Shader shader)
	{    
		if(shader != null && sprite.material != null)
		{
			sprite.material.shader = shader;
		}
	}

	public static Shader M_GetShader(UISprite sprite)
	{
		if(sprite != null && sprite.material != null)
		{
			return sprite.material.shader;
		}

		return null;
	}
}
