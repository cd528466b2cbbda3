/*
 * Clicking this object's collider quits the application; Application.Quit has no effect in the
 * editor.
 */
using UnityEngine;


[global::System.Serializable]
public class yesQuit : MonoBehaviour
{

    public yesQuit() { }
    public virtual void Start() { }

    public virtual void Update() { }

    public virtual void OnMouseDown() { Application.Quit(); }

    public virtual void Main() { }
}
