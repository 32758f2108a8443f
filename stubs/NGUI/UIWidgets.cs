// Replacement for the NGUI plug-in's panel, label, button message and UI camera: they hold the
// state the scripts set; nothing is drawn.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

// Where the button's click message goes (the host sends the messages)
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
}

public class UICamera : MonoBehaviour
{
	// The UI's camera: set by the host
	public static Camera mainCamera;
}
