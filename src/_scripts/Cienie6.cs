/*
 * Shadow of toy6: Awake publishes instance, and zmien6 swaps in the toy once.
 */
using UnityEngine;

public class Cienie6 : Cienie {
	public static Cienie6 instance;

	void Awake () {
		instance = this;
	}

	public void zmien6 () {
		zmien ();
	}
}
