/*
 * Shadow of toy11: only the first change calls script_2048's KoniecWygrana.
 */
using UnityEngine;

public class Cienie11 : Cienie {
	public static Cienie11 instance;

	void Awake () {
		instance = this;
	}

	public void zmien11 () {
		if (zmien ())
			script_2048.instance.KoniecWygrana ();
	}
}
