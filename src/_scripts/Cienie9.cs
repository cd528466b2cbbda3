/*
 * Shadow of toy9: Awake publishes instance, and zmien9 swaps in the toy once.
 */
using UnityEngine;

public class Cienie9 : Cienie {
	public static Cienie9 instance;

	void Awake () {
		instance = this;
	}

	public void zmien9 () {
		zmien ();
	}
}
