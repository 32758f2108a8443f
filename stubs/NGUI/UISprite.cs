// Replacement for the NGUI plug-in's sprites: they draw nothing,
// they only report their type.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public enum Type
	{
		Simple,
		Sliced,
		Tiled,
		Filled
	}

	public virtual Type type
	{
		get { return Type.Simple; }
	}
}

public class UISlicedSprite : UISprite
{
}
