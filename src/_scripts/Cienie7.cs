/*
 * Shadow of toy7: Awake publishes instance, and zmien7 swaps in the toy once.
 */
using UnityEngine;

public class Cienie7 : Cienie {
	public static Cienie7 instance;

	void Awake () {
		instance = this;
	}

	public void zmien7 () {
		zmien ();
	}
}
