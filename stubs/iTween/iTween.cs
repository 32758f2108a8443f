// Replacement for the iTween plug-in: a move ends at once.
using System.Collections;
using UnityEngine;

public class iTween
{
	public enum EaseType
	{
		easeOutBack
	}

	// Moves end when they start, so no tween is left to stop
	public static void Stop(GameObject target)
	{
	}

	// Sets the end "position" now, as the local position (the one caller passes "islocal" true)
	public static void MoveTo(GameObject target, Hashtable args)
	{
		target.transform.localPosition = (Vector3)args["position"];
	}

	// Key/value pairs in turn
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}
}
