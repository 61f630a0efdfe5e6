/*
 * Shows a smoothed frame rate in a UI Text and can reload the active scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FPS : MonoBehaviour
{
    private float deltaTime = 0.0f;
    public Text SHOW;
    // Update is called once per frame
    void Update()
    {
        // An exponential average with weight 0.1: from 0.020 s, a 0.030 s frame gives 0.021 s,
        // shown as 1/0.021 ≈ 47.6, rounded to 48.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
        float fps = 1.0f / deltaTime;
        fps = Mathf.Round(fps);
        SHOW.text = string.Empty + fps.ToString();
    }

    public void ReLoadPlay()
    {
        int indexCurrent = SceneManager.GetActiveScene().buildIndex;
        SceneManager.LoadScene(indexCurrent, LoadSceneMode.Single);
        // timeScale carries across scene loads, so it is set back to 1 here to make the reloaded
        // scene run at normal speed.
        Time.timeScale = 1;
    }
}
