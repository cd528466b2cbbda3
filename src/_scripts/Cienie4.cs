/*
 * Shadow of toy4: Awake publishes instance, and zmien4 swaps in the toy once.
 */
using UnityEngine;

public class Cienie4 : Cienie {
	public static Cienie4 instance;

	void Awake () {
		instance = this;
	}

	public void zmien4 () {
		zmien ();
	}
}
