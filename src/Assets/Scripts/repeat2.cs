using UnityEngine;

public class repeat2 : MonoBehaviour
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
        // Reading .material makes a per-object copy, so only this object turns yellow.
        GetComponent<Renderer>().material.color = Color.yellow;
        UnityEngine.SceneManagement.SceneManager.LoadScene("2048_kids");
    }
}
