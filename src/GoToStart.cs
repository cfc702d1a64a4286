/*
 * Loads the scene at build index 1 whenever this component is enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoToStart : MonoBehaviour
{
    private void OnEnable()
    {
        SceneManager.LoadScene(1);
    }
}
