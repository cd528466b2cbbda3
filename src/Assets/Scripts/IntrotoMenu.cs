/*
 * Loads the "menu" scene three seconds after this scene starts.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

[global::System.Serializable]
public class IntrotoMenu : MonoBehaviour
{

    public IntrotoMenu() { }
    public virtual void Awake() { }
    public virtual IEnumerator Start()
    {
        // WaitForSeconds uses scaled time, so a timeScale of 0 would stall it.
        Time.timeScale = 1;
        yield return new WaitForSeconds(3f);
        SceneManager.LoadScene("menu");
    }

    public virtual void Update() { }
    public virtual void Main() { }
}
