/*
 * After first becoming visible, scales toward the scale of "flarka" and spins about Z; it destroys
 * itself at scale 0.28 or when Time.timeScale is 0.
 */
using UnityEngine;


[global::System.Serializable]
public partial class skalowanie : MonoBehaviour
{
    public GameObject targetSkala;
    public bool widoczny;
    public float speed, speed2, destAngle, curAngle;

    public skalowanie() { }
    public virtual void Start() { targetSkala = GameObject.Find("flarka"); }

    public virtual void Update()
    {
        if (widoczny)
        {
            float steps = speed * Time.deltaTime;
            transform.localScale = Vector3.MoveTowards(transform.localScale, targetSkala.transform.localScale, steps);
            
            destAngle += 8;
            // 40 * Time.time exceeds 1 almost at once, so curAngle just follows destAngle, rising
            // 8 degrees per frame.
            curAngle = Mathf.Lerp(curAngle, destAngle, 40 * Time.time);
            transform.eulerAngles = new Vector3(0, 0, curAngle);
        }
        // Vector3 == allows a tiny tolerance, so MoveTowards stopping on 0.28 matches.
        if (transform.localScale == new Vector3(.28f, .28f, .28f))
        {
            Destroy(this.gameObject);
        }
        if (Time.timeScale == 0)
        {
            Destroy(this.gameObject);
        }

    }

    public virtual void OnBecameVisible() { widoczny = true; }

    public virtual void Main() { speed = 1; speed2 = 20; }
}
