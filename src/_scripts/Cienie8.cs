/*
 * Shadow of toy8: Awake publishes instance, and zmien8 swaps in the toy once.
 */
using UnityEngine;

public class Cienie8 : Cienie {
	public static Cienie8 instance;

	void Awake () {
		instance = this;
	}

	public void zmien8 () {
		zmien ();
	}
}
