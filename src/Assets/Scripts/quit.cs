/*
 * Loads the "Quit" scene when Escape is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


[global::System.Serializable]
public class quit : MonoBehaviour
{

    public quit() { }
    public virtual void Start() { }

    public virtual void Update()
    {
        // GetKeyDown fires only on the frame of the press, not while Escape is held.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Quit");
        }
    }

    public virtual void Main() { }
}
