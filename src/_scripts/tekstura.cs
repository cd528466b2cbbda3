/*
 * Swaps the sprite on this object when a trigger fires and spawns a copy of the flara prefab at
 * its position. In build scene 3 it watches the text of its first child TextMesh. For each value
 * from 4 to 2048 it switches to the matching toy sprite and calls the matching Cienie singleton.
 * In every scene it also compares the SpriteRenderer colour with a set of configured colours and
 * switches to the matching circle sprite. Counters a1 to a10 and the startAnimation flags make
 * each of these triggers fire at most once per component instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class tekstura : MonoBehaviour {
	/// <summary>
	/// One flag per colour check. Start sets each flag to true and its check clears it after
	/// firing, so each colour swap happens at most once.
	/// </summary>
	bool startAnimation1,startAnimation2,startAnimation3,startAnimation4,startAnimation5,startAnimation6,startAnimation7,startAnimation8,startAnimation9,startAnimation10,startAnimation11,startAnimation12;
	public Sprite BlackCircle;
	public Sprite RedCircle;
	public Sprite GreenCircle;
	public Sprite YellowCircle;
	public Sprite PinkCircle;
	public Sprite PurpleCircle;
	public Sprite DarkGreenCircle;
	public Sprite OrangeCircle;
	public Sprite DarkBlueCircle;
	public Sprite KatthaiCircle;
	public Sprite Black2Circle;
	public Sprite WhiteCircle;
	public bool pierwszaFlara;
	public Sprite toy1;
	public Sprite toy2;
	public Sprite toy3;
	public Sprite toy4;
	public Sprite toy5;
	public Sprite toy6;
	public Sprite toy7;
	public Sprite toy8;
	public Sprite toy9;
	public Sprite toy10;
	public Sprite toy11;
	public Color czerwony;
	public Color32 niebieski;
	public Color Green;
	public Color Yellow;
	public Color32 Pink;
	public  Color Purple;
	public Color DarkGreen;
	public Color Orange;
	public Color DarkBlue;
	public  Color Katthai;
	public  Color czarny;
	public Color biel;
	public Color bialy;
	private SpriteRenderer spriteRenderer;
	public GameObject flara;
	public GameObject toy1Kolor;
	/// <summary>
	/// CreateObject overwrites these with this object's position on every call, so values entered
	/// here do not last.
	/// </summary>
	public float x,y,z;
	/// <summary>
	/// Guards for the number-text triggers. Each becomes 1 after its trigger fires, so its == 0
	/// test fails on every later frame.
	/// </summary>
	int a1,a2,a3,a4,a5,a6,a7,a8,a9,a10,a11;
	// Use this for initialization
	void Start () {
		
		a1 = 0;
		a2 = 0;
		a3 = 0;
		a4 = 0;
		a5 = 0;
		a6 = 0;
		a7 = 0;
		a8 = 0;
		a9 = 0;
		a10 = 0;
		startAnimation1 = true;
		startAnimation2 = true;
		startAnimation3 = true;
		startAnimation4= true;
		startAnimation5= true;
		startAnimation6 = true;
		startAnimation7 = true;
		startAnimation8 = true;
		startAnimation9 = true;
		startAnimation10 = true;
		startAnimation11 = true;
		startAnimation12 = true;

	}
	
	// Update is called once per frame
	void Update () {
		// Requires a first child that carries a TextMesh. Its text is compared as an exact string,
		// so "4" matches but " 4" or "4.0" does not.
		if (SceneManager.GetActiveScene ().buildIndex == 3) {
			// The "2" case has no counter. It reassigns toy1 on every frame the text reads "2" and
			// spawns no flara.
			if (transform.GetChild (0).GetComponent<TextMesh> ().text == "2")
				gameObject.GetComponent<SpriteRenderer> ().sprite = toy1;
			// Example: the text changes from "2" to "4". In that frame this block sets toy2,
			// spawns one flara, calls zmien2 and raises a1 to 1. Later frames that still show "4"
			// skip the block.
			if (a1 == 0 && transform.GetChild (0).GetComponent<TextMesh> ().text == "4") {
				gameObject.GetComponent<SpriteRenderer> ().sprite = toy2;
				CreateObject (flara);
				Cienie2.instance.zmien2 ();
				a1 += 1;
			}
			if (a2 == 0 && transform.GetChild (0).GetComponent<TextMesh> ().text == "8") {
				gameObject.GetComponent<SpriteRenderer> ().sprite = toy3;
				CreateObject (flara);
				Cienie3.instance.zmien3 ();
				a2 += 1;
			}
			if (a3 == 0 && transform.GetChild (0).GetComponent<TextMesh> ().text == "16") {
				gameObject.GetComponent<SpriteRenderer> ().sprite = toy4;
				CreateObject (flara);
				Cienie4.instance.zmien4 ();
				a3 += 1;
			}
			if (a4 == 0 && transform.GetChild (0).GetComponent<TextMesh> ().text == "32") {
				gameObject.GetComponent<SpriteRenderer> ().sprite = toy5;
				CreateObject (flara);
				Cienie5.instance.zmien5 ();
				a4 += 1;
			}
			if (a5 == 0 && transform.GetChild (0).GetComponent<TextMesh> ().text == "64") {
				gameObject.GetComponent<SpriteRenderer> ().sprite = toy6;
				CreateObject (flara);
				Cienie6.instance.zmien6 ();
				a5 += 1;
			}
			if (a6 == 0 && transform.GetChild (0).GetComponent<TextMesh> ().text == "128") {
				gameObject.GetComponent<SpriteRenderer> ().sprite = toy7;
				CreateObject (flara);
				Cienie7.instance.zmien7 ();
				a6 += 1;
			}
			if (a7 == 0 && transform.GetChild (0).GetComponent<TextMesh> ().text == "256") {
				gameObject.GetComponent<SpriteRenderer> ().sprite = toy8;
				CreateObject (flara);
				Cienie8.instance.zmien8 ();
				a7 += 1;
			}
			if (a8 == 0 && transform.GetChild (0).GetComponent<TextMesh> ().text == "512") {
				gameObject.GetComponent<SpriteRenderer> ().sprite = toy9;
				CreateObject (flara);
				Cienie9.instance.zmien9 ();
				a8 += 1;
			}
			if (a9 == 0 && transform.GetChild (0).GetComponent<TextMesh> ().text == "1024") {
				gameObject.GetComponent<SpriteRenderer> ().sprite = toy10;
				CreateObject (flara);
				Cienie10.instance.zmien10 ();
				a9 += 1;
			}
			if (a10 == 0 && transform.GetChild (0).GetComponent<TextMesh> ().text == "2048") {
				gameObject.GetComponent<SpriteRenderer> ().sprite = toy11;
				CreateObject (flara);
				Cienie11.instance.zmien11 ();
				a10 += 1;
			}
		}
		// The colour checks run after the number checks in the same frame and in every scene. The
		// red case only swaps the sprite and, unlike the others, spawns no flara.
		if (startAnimation1 && gameObject.GetComponent<SpriteRenderer>().color==czerwony) {
			
			gameObject.GetComponent<SpriteRenderer> ().sprite = RedCircle;
			
		
			startAnimation1 = false;

		}

		// niebieski and Pink are Color32 and are converted implicitly to Color for this
		// comparison. Unity's Color equality tolerates tiny float differences.
		if (startAnimation2 && gameObject.GetComponent<SpriteRenderer>().color==niebieski) {
		
			gameObject.GetComponent<SpriteRenderer> ().sprite = BlackCircle;
				CreateObject (flara);


			startAnimation2 = false;



			}



		if (startAnimation3 && gameObject.GetComponent<SpriteRenderer>().color==Green) {
			
			gameObject.GetComponent<SpriteRenderer> ().sprite = GreenCircle;
				CreateObject (flara);


			startAnimation3 = false;



		}
		if (startAnimation4 && gameObject.GetComponent<SpriteRenderer>().color==Yellow) {
			
			gameObject.GetComponent<SpriteRenderer> ().sprite = YellowCircle;
				CreateObject (flara);



			startAnimation4 = false;



		}
		if (startAnimation5 && gameObject.GetComponent<SpriteRenderer>().color==Pink) {
		
			gameObject.GetComponent<SpriteRenderer> ().sprite = PinkCircle;
				CreateObject (flara);



			startAnimation5 = false;



		}
		if (startAnimation6 && gameObject.GetComponent<SpriteRenderer>().color==Purple) {
		
			gameObject.GetComponent<SpriteRenderer> ().sprite = PurpleCircle;
				CreateObject (flara);



			startAnimation6 = false;



		}
		if (startAnimation7 && gameObject.GetComponent<SpriteRenderer>().color==DarkGreen) {
		
			gameObject.GetComponent<SpriteRenderer> ().sprite = DarkGreenCircle;
				CreateObject (flara);



			startAnimation7 = false;



		}
		if (startAnimation8 && gameObject.GetComponent<SpriteRenderer>().color==Orange) {
			
			gameObject.GetComponent<SpriteRenderer> ().sprite = OrangeCircle;
				CreateObject (flara);



			startAnimation8 = false;



		}
		if (startAnimation9 && gameObject.GetComponent<SpriteRenderer>().color==DarkBlue) {
			
			gameObject.GetComponent<SpriteRenderer> ().sprite = DarkBlueCircle;
				CreateObject (flara);



			startAnimation9 = false;



		}
		if (startAnimation10 && gameObject.GetComponent<SpriteRenderer>().color==Katthai) {
		
			gameObject.GetComponent<SpriteRenderer> ().sprite = KatthaiCircle;
				CreateObject (flara);



			startAnimation10 = false;



		}
		if (startAnimation11 && gameObject.GetComponent<SpriteRenderer>().color==czarny) {
			
			gameObject.GetComponent<SpriteRenderer> ().sprite = Black2Circle;
				CreateObject (flara);



			startAnimation11 = false;



		}
		if (startAnimation12 && gameObject.GetComponent<SpriteRenderer>().color==biel) {
			
			gameObject.GetComponent<SpriteRenderer> ().sprite = WhiteCircle;
				CreateObject (flara);



			startAnimation12 = false;



		}






	}
	/// <summary>
	/// Copies the position into the public x, y and z fields, then instantiates obj there with no
	/// rotation. The new object is not parented or stored.
	/// </summary>
	void CreateObject(GameObject obj)
	{x = transform.position.x;
		y = transform.position.y;
		z = transform.position.z;
		Instantiate (obj, new Vector3 (x,y,z), Quaternion.identity);

	}

}
