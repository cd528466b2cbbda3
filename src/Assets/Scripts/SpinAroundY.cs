/*
 * Rotates the object about X, with Y held at 45, every frame.
 */
using UnityEngine;


[global::System.Serializable]
public partial class SpinAroundY : MonoBehaviour
{
    public float destAngle, curAngle, speed;

    public SpinAroundY() { destAngle = 359; }
    public virtual void Start() { speed = 1; }

    public virtual void Update()
    {
        destAngle = destAngle + .5f;
        // The factor reaches 1 at ten seconds of game time; Lerp clamps it, so curAngle then
        // equals destAngle.
        curAngle = Mathf.Lerp(curAngle, destAngle, .1f * Time.time);
        transform.eulerAngles = new Vector3(curAngle, 45, 0);
    }

    public virtual void Main() { }
}
