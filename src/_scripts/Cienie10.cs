/*
 * Shadow of toy10: Awake publishes instance, and zmien10 swaps in the toy once.
 */
using UnityEngine;

public class Cienie10 : Cienie {
	public static Cienie10 instance;

	void Awake () {
		instance = this;
	}

	public void zmien10 () {
		zmien ();
	}
}
