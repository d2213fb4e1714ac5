// Stand-in for the iTween library: MoveTo puts the target at the hash's "y" at once.
using System.Collections;
using UnityEngine;

public class iTween {
	public enum EaseType { easeInBack, easeOutBack }
	public enum LoopType { none }

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable hash) { target.transform.position.y = (float)hash["y"]; }
}
