/*
 * Reloads the current scene by build index when reloadScene is called.
 */
using UnityEngine;

public class reload : MonoBehaviour {

    void Start () {

    }

    void Update () {

    }

    public void reloadScene() {
        Application.LoadLevel(Application.loadedLevel);
    }
}
