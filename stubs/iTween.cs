// Stand-in for iTween: a move by x lands whole once its time has passed on the clock.
using System;
using System.Collections;
using UnityEngine;

public class iTween {
	public enum EaseType { linear }

	public static Hashtable Hash(params object[] args) {
		var hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveBy(GameObject target, Hashtable args) =>
		Time.At(Convert.ToSingle(args["time"]), () => target.transform.localPosition.x += Convert.ToSingle(args["x"]));
}
