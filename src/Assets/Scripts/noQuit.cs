/*
 * Returns to the "menu" scene when this object's collider is clicked; OnMouseDown needs a collider
 * to fire.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


[global::System.Serializable]
public class noQuit : MonoBehaviour
{

    public noQuit() { }
    public virtual void Start() { }

    public virtual void Update() { }

    public virtual void OnMouseDown() { SceneManager.LoadScene("menu"); }

    public virtual void Main() { }
}
