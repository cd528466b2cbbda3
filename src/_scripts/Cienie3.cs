/*
 * Shadow of toy3: Awake publishes instance, and zmien3 swaps in the toy once.
 */
using UnityEngine;

public class Cienie3 : Cienie {
	public static Cienie3 instance;

	void Awake () {
		instance = this;
	}

	public void zmien3 () {
		zmien ();
	}
}
