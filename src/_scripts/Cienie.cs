using UnityEngine;

//the shadow of one toy in 2048_kids: the first time that toy is made it turns into the coloured toy
public class Cienie : MonoBehaviour {
	public Sprite kolor;	//the coloured toy
	bool zmieniony;

	/// <summary>
	/// Returns true only on the first call for this shadow. The sprite swap and the sound therefore
	/// happen once, and callers can act on the first reveal alone.
	/// </summary>
	protected bool zmien () {
		if (zmieniony)
			return false;
		zmieniony = true;
		GetComponent<SpriteRenderer> ().sprite = kolor;
		SoundManager.instance.nowyObrazek.Play ();
		return true;
	}
}
