using UnityEngine;
using UnityEngine.SceneManagement;




public class senseSpareBalls : MonoBehaviour
{
    public bool gotAball;
    public int level;

    // Start is called before the first frame update
    void Start()
    {
        // The value set in the Inspector is the fallback when no "level" preference has been
        // saved.
        level = PlayerPrefs.GetInt("level", level);    
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "ball1" || other.tag == "ball2" || other.tag == "ball3")
        {
            gotAball = true;
            // The scene load finishes on a later frame, so the failure log on the next line still
            // runs.
            SceneManager.LoadScene(level);
            FacebookManager.LogLevelFailed(level);
        }
    }
}
