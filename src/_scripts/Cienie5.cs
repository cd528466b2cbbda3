/*
 * Shadow of toy5: Awake publishes instance, and zmien5 swaps in the toy once.
 */
using UnityEngine;

public class Cienie5 : Cienie {
	public static Cienie5 instance;

	void Awake () {
		instance = this;
	}

	public void zmien5 () {
		zmien ();
	}
}
