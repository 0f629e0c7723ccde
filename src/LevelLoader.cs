/*
 * Wraps Application.LoadLevel so callers can load a scene by name or by build index.
 */
using UnityEngine;

public class LevelLoader : MonoBehaviour 
{
    public void LoadLevel(string levelName)
    {
        Application.LoadLevel(levelName);
    }

    public void LoadLevel(int levelNumber)
    {
        Application.LoadLevel(levelNumber);
    }
}
