/*
 * Shadow of toy2: Awake publishes instance, and zmien2 swaps in the toy once.
 */
using UnityEngine;

public class Cienie2 : Cienie {
	public static Cienie2 instance;

	void Awake () {
		instance = this;
	}

	public void zmien2 () {
		zmien ();
	}
}
