using UnityEngine;

public class repeat : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown()
    {
        // Needs a collider on this object, and "menu" must be in the build's scene list.
        UnityEngine.SceneManagement.SceneManager.LoadScene("menu");

    }
}
