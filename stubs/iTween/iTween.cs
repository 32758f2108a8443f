// Replacement for the iTween plug-in (outside code that can't be had): a move ends at once.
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

	// Sets the end "position" now: localPosition when "islocal" is true, else the world position
	public static void MoveTo(GameObject target, Hashtable args)
	{
		if (!args.ContainsKey("position"))
		{
			return;
		}
		Vector3 position = (Vector3)args["position"];
		if (args.ContainsKey("islocal") && (bool)args["islocal"])
		{
			target.transform.localPosition = position;
		}
		else
		{
			target.transform.position = position;
		}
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
