/*
 * Shows this object's renderer at start, except in the scene with build index 3, where it is
 * hidden.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


[global::System.Serializable]
public class wylaczCyfry : MonoBehaviour
{

    public wylaczCyfry() { }
    public virtual void Start()
    {
        this.GetComponent<Renderer>().enabled = true;
        if (SceneManager.GetActiveScene().buildIndex == 3)
        {

            this.GetComponent<Renderer>().enabled = false;
        }
    }

    public virtual void Update() { }
    public virtual void Main() { }
}
